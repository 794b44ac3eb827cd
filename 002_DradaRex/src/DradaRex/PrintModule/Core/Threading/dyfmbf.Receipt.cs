using System;
using System.Linq;
using System.Net;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Cashes.Operations;
using DradaRex.PrintModule.Core.Common;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Tags;
using DradaRex.ServiceContracts.Request;
using DradaRex.ServiceContracts.Response;

/// <summary>
/// ФР кассы: закрываемый чек регистрируется в облаке (api/check), виды оплат ФР 2–4 — по настройке кассы (PaymentTypesMap).
/// </summary>
internal partial class dyfmbf
{
    protected internal override void RegisterReceipt(CheckOperationBase check)
    {
        var receipt = DeviceState.Receipt;
        var taxes = Tags.GetTags<TaxTypes>().ToDictionary(tax => tax.Number);
        var request = new CheckOperationRequest {
            Token = feobdi.hnlvmw.pvcwpe.Credentials.Token,
            CashboxUniqueNumber = feobdi.qfclmw,
            ExternalCheckNumber = Guid.NewGuid().ToString(),
            OperationType = receipt.OperationType,
            Positions = receipt.Positions.Select(position =>
            {
                TaxTypes tax;
                taxes.TryGetValue(position.TaxGroups.FirstOrDefault(), out tax);
                return new Position {
                    PositionName = position.Text, Count = position.Quantity, Price = position.Price,
                    TaxPercent = tax == null ? (decimal?)null : tax.Rate, TaxType = tax == null ? 0 : 100,
                    Tax = tax == null ? 0 : TaxCalculator.Included(position.Amount, tax.Rate)
                };
            }).ToArray(),
            Payments = check.MoneyItems.Where(payment => payment.Value > 0)
                .Select(payment => new Payment { PaymentType = feobdi.PaymentTypesMap[payment.Type.Number], Sum = payment.Value })
                .ToArray(),
            Change = check.MoneySumDelta,
            Discount = check.MoneySumExchange < 0 ? -check.MoneySumExchange : (decimal?)null,
            Markup = check.MoneySumExchange > 0 ? check.MoneySumExchange : (decimal?)null
        };

        ietgcz<CheckOperationResponse> response;
        try
        {
            response = feobdi.hnlvmw.nkljgj(request);
        }
        catch (WebException e)
        {
            nmdmip.nwbhez("Облако недоступно, чек не зарегистрирован: {0}", e.Message);
            throw new ShtrihCommandException(ResultCode.FiscalStorageRefused);
        }
        if (response.donugd())
        {
            nmdmip.nwbhez("Облако не приняло чек: {0}", string.Join("; ", response.Errors.Select(error => error.Text)));
            throw new ShtrihCommandException(ResultCode.FiscalStorageRefused);
        }

        receipt.CheckNumber = response.Data.CheckNumber;
        DeviceMetrics.ShiftNumber = (ushort)response.Data.ShiftNumber;
        DeviceMetrics.DocumentNumber = (ushort)response.Data.CheckOrderNumber;
        nmdmip.nwbhfb("Чек {0} зарегистрирован: смена {1}, сумма {2}, сдача {3}", response.Data.CheckNumber, response.Data.ShiftNumber, check.Amount, check.MoneySumDelta);
        base.RegisterReceipt(check);
    }
}
