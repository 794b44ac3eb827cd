using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.DAL;
using DradaRex.PrintModule.DAL.Entities;
using DradaRex.Constants.Enums;

// ReSharper disable once CheckNamespace
internal class ShiftTracker
{
    private readonly CloudOperationRegisters _cashboxRepository;
    private readonly EmulatorCashboxRepository _reportRepository;
    private readonly Shift _shift;

    public ShiftTracker(CloudOperationRegisters cashboxRepository, EmulatorCashboxRepository reportRepository)
    {
        _cashboxRepository = cashboxRepository;
        _reportRepository = reportRepository;
        _shift = _reportRepository.igsnpg<Shift>().SingleOrDefault()
                    ?? _reportRepository.igsnpg<Shift>(new Shift());
    }

    public int ShiftNumber => _shift.Number;

    public DateTime? ShiftOpenedAt => _shift.OpenedAt;

    public DateTime? ShiftClosedAt => _shift.ClosedAt;
        
    public DateTime? ShiftLastOperationDate => _shift.LastOperationDate;

    public bool ShiftOpened => !_shift.ClosedAt.HasValue;

    public decimal SellAmount => _shift.SellAmount;

    public decimal BuyAmount => _shift.BuyAmount;

    public decimal ReturnSellAmount => _shift.ReturnSellAmount;

    public decimal ReturnBuyAmount => _shift.ReturnBuyAmount;

    public void Validate(ietghy state)
    {
        _shift.Number = 0;
        _shift.OpenedAt = null;
        _shift.ClosedAt = null;

        if (state != null)
        {
            Validate(state.ShiftNumber, state.ShiftOpenedAt, state.ShiftClosedAt);
            Validate(state.XReport.StartNonNullable);

            if (_shift.LastOperationDate != null && _shift.LastOperationDate < state.LastOperationDate)
                UseOperation(state.LastOperationDate);
        }

        _reportRepository.igsnph(_shift);
    }

    public void Validate(int number, DateTime openedAt, DateTime? closedAt)
    {
        _shift.Number = number;
        _shift.OpenedAt = openedAt;
        _shift.ClosedAt = closedAt;
    }

    public void Validate(DateTime date)
    {
        if (_shift.ClosedAt == null && _shift.OpenedAt != null)
        {
            dyfmom.tagtqn(ValueCheck.CheckThat(date.Subtract(_shift.OpenedAt.Value).TotalHours).cdktfy(24d),
                ApiErrorCode.ShiftExpired, dyfmpc.keptlt("", 58830));
        }
        else
        {
            if (_shift.ClosedAt != null)
                dyfmom.tagtqn(ValueCheck.CheckThat(date > _shift.ClosedAt.Value), ApiErrorCode.InvalidDate,
                    dyfmpc.keptlt("", 60900));

            ++_shift.Number;
            _shift.OpenedAt = date;
            _shift.BuyAmount = _cashboxRepository.wkdqeh(_cashboxRepository.ynljpz.epkrky(DocumentRegisterKind.xplprn, OperationTypeEnum.Buy)).Value;
            _shift.SellAmount = _cashboxRepository.wkdqeh(_cashboxRepository.ynljpz.epkrky(DocumentRegisterKind.xplprn, OperationTypeEnum.Sell)).Value;
            _shift.ReturnSellAmount = _cashboxRepository.wkdqeh(_cashboxRepository.ynljpz.epkrky(DocumentRegisterKind.xplprn, OperationTypeEnum.ReturnSell)).Value;
            _shift.ReturnBuyAmount = _cashboxRepository.wkdqeh(_cashboxRepository.ynljpz.epkrky(DocumentRegisterKind.xplprn, OperationTypeEnum.ReturnBuy)).Value;

            _shift.ClosedAt = null;

            AppLog.WriteInfo(dyfmpc.keptlt("", 61036), new object[] { _shift.Number });
        }

        UseOperation(date);
    }

    public void UseOperation(DateTime date)
    {
        _shift.LastOperationDate = date;
        _reportRepository.igsnph(_shift);
    }

    public void Validate(CloudZReportRequest request)
    {
        dyfmom.tagtqn(ValueCheck.CheckThat(_shift.OpenedAt.HasValue), ApiErrorCode.ShiftNotOpened,
            dyfmpc.keptlt("", 63620));
        dyfmom.tagtqn(ValueCheck.CheckCondition(_shift.ClosedAt.HasValue), ApiErrorCode.ShiftAlreadyClosed,
            dyfmpc.keptlt("", 60513));

        dyfmom.tagtqn(ValueCheck.CheckThat(_shift.OpenedAt.GetValueOrDefault() < request.OfflineDate.GetValueOrDefault()),
            ApiErrorCode.InvalidDate, dyfmpc.keptlt("", 61970));

        _shift.ClosedAt = request.OfflineDate;

        UseOperation(request.OfflineDate.Value);
    }

    public void Validate(SumRegister hashState)
    {
        _shift.SellAmount = hashState.Sell;
        _shift.ReturnSellAmount = hashState.ReturnSell;
        _shift.BuyAmount = hashState.Buy;
        _shift.ReturnBuyAmount = hashState.ReturnBuy;

        _reportRepository.igsnph(_shift);
    }
}
