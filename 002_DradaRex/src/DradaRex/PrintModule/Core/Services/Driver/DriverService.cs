using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Contracts;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.DAL.Models.App;
using DradaRex.PrintModule.DAL.Models.Check;
using DradaRex.ServiceContracts.App.AcceptOfflineOrders;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Services.Driver
{
    internal partial class DriverService
    {
        private readonly CheckService _checkService;
        private readonly Dictionary<byte, PaymentTypeEnum> _printerPayTypeIdToAppPayTypeEnum;
        private readonly ReportView _report;

        public DriverService( Dictionary<byte, PaymentTypeEnum> printerPayTypeIdToAppPayTypeEnum, ReportView report,
            CheckService checkService )
        {
            _printerPayTypeIdToAppPayTypeEnum = printerPayTypeIdToAppPayTypeEnum;
            _report       = report;
            _checkService = checkService;
        }

        public GetCurrentShiftInfo_Ok_Value GetCurrentShiftInfo()
        {
            var answer = new GetCurrentShiftInfo_Ok_Value {CloseOn = DateTime.Now, Type = ReportTypeEnum.X};

            int shiftNumber = (int)_checkService.GetRegister( _checkService.Settings.Find( CommandCodeEnum.ShiftStatus, ReportFiledEnum.Counter ) ).Value;

            return Generate( answer, shiftNumber );
        }
        TContract Generate<TContract>( TContract ans, int reportNumber ) where TContract : GetCurrentShiftInfo_Ok_Value
        {
            ans.ReportOn = DateTime.Now;
            DateTime?                    startOnNullable = _report.StartOnNullable;
            DateTime                     startOn    =
                startOnNullable.HasValue
                    ? startOnNullable.GetValueOrDefault()
                    : ans.ReportOn;
            ans.StartOn = startOn;
            ans.ShiftNumber = _report.ShiftNumber == 0 ? 1 : _report.ShiftNumber;
            ans.ReportNumber     = reportNumber;
            ans.Sections      = GetSections();
            GetCurrentShiftInfo_Ok_Value_Section total = GetCurrentShiftSectionInfo( ans.Sections );
            GetCurrentShiftInfo_Ok_Value_Current current = ApplyModifiers( total, SomeMethod() );
            ans.Taxes  = GetTaxes();
            ans.StartNonNullable = GetStartCurrents();
            ans.Sell   = CreateType( OperationTypeEnum.Sell, current.Sell );
            ans.ReturnSell = CreateType( OperationTypeEnum.ReturnSell, current.ReturnSell );
            ans.Buy    = CreateType( OperationTypeEnum.Buy, current.Buy );
            ans.ReturnBuy = CreateType( OperationTypeEnum.ReturnBuy, current.ReturnBuy );
            ans.MoneyPlacementOperations = GetMoneyPlacements();
            ans.SumInCashbox = GetSumInCashbox();
            ans.Revenue    = Calculate( current );
            ans.EndNonNullable  = GetEndCurrents( current );
            ans.OfflineMode         = true;
            ans.CashboxOfflineMode = true;
            ans.StartOfflineMode = ans.ReportOn;
            ans.Modificators = SomeMethod();
            return ans;
        }

        GetCurrentShiftInfo_Ok_Value_Section[] GetSections()
        {
            var sections = new Dictionary<ReportSection, GetCurrentShiftInfo_Ok_Value_Section>();

            foreach (SectionReport setting in _checkService.SettingsList.OfType<SectionReport>().Where( t => t.FieldKey == ReportFiledEnum.Amount ))
            {
                SectionReport settingCopy = (setting);
                ReportSetting countSetting = _checkService.Settings.Find( settingCopy.FieldKey, settingCopy.Section, settingCopy.OperationType );
                decimal fieldValue = _checkService.GetAmount( settingCopy.FieldKey ).Value;
                ushort val = _checkService.GetCount( countSetting.FieldKey ).Value;

                if ( (fieldValue == 0) && (val == 0) ) continue;
                if (!sections.ContainsKey(settingCopy.Section))
                {
                    sections.Add(settingCopy.Section,
                        new GetCurrentShiftInfo_Ok_Value_Section {Name = GetSectionName( settingCopy.Section )});
                }
                sections[settingCopy.Section].Operations[setting.OperationType] = new SectionReportDAL {Amount = fieldValue, Count = val};
            }

            return sections.Values.ToArray();
        }
        GetCurrentShiftInfo_Ok_Value_Section GetCurrentShiftSectionInfo(GetCurrentShiftInfo_Ok_Value_Section[] sections)
        {
            var ans = new GetCurrentShiftInfo_Ok_Value_Section();
            foreach (GetCurrentShiftInfo_Ok_Value_Section section in sections)
                foreach (KeyValuePair<OperationTypeEnum, SectionReportDAL> t in section.Operations)
                ans.Operations.TryAdd(
                        t.Key, t.Value, r => new SectionReportDAL {Count = r.Count + t.Value.Count, Amount = r.Amount + t.Value.Amount} );
            return ans;
        }
        GetCurrentShiftInfo_Ok_Value_Modificator[] SomeMethod()
        {
            var modifiers = new Dictionary<ModifierTypeEnum, GetCurrentShiftInfo_Ok_Value_Modificator>();

            foreach (ModifierReport setting in _checkService.SettingsList.OfType<ModifierReport>().Where( t => t.FieldKey == ReportFiledEnum.Amount ))
            {
                ModifierReport settingCopy = (setting);
                ReportSetting countSetting = _checkService.Settings.Find( settingCopy.FieldKey, settingCopy.ModifierType, settingCopy.OperationType );
                decimal  fieldValue = _checkService.GetAmount( settingCopy.FieldKey ).Value;
                ushort   val         = _checkService.GetCount( countSetting.FieldKey ).Value;

                if ( (fieldValue == 0) && (val == 0) ) continue;
                if (!modifiers.ContainsKey(settingCopy.ModifierType))
                {
                    modifiers.Add(settingCopy.ModifierType,
                        new GetCurrentShiftInfo_Ok_Value_Modificator {Type = settingCopy.ModifierType});
                }
                modifiers[settingCopy.ModifierType].Operations[setting.OperationType] = new SectionReportDAL {Count = val, Amount = fieldValue};
            }

            return modifiers.Values.ToArray();
        }
        GetCurrentShiftInfo_Ok_Value_Current ApplyModifiers( GetCurrentShiftInfo_Ok_Value_Section section, GetCurrentShiftInfo_Ok_Value_Modificator[] modifiers )
        {
            var current = new GetCurrentShiftInfo_Ok_Value_Current
            {
                Sell       = section.Operations.GetValueOrDefault( OperationTypeEnum.Sell, default(SectionReportDAL) ).Amount,
                Buy        = section.Operations.GetValueOrDefault( OperationTypeEnum.Buy, default(SectionReportDAL) ).Amount,
                ReturnSell = section.Operations.GetValueOrDefault( OperationTypeEnum.ReturnSell, default(SectionReportDAL) ).Amount,
                ReturnBuy  = section.Operations.GetValueOrDefault( OperationTypeEnum.ReturnBuy, default(SectionReportDAL) ).Amount
            };

            foreach (GetCurrentShiftInfo_Ok_Value_Modificator modifier in modifiers)
            {
                int sign = modifier.Type == ModifierTypeEnum.Discount ? -1 : 1;
                current.Sell       = current.Sell + sign * modifier.Operations.GetValueOrDefault( OperationTypeEnum.Sell, default(SectionReportDAL) ).Amount;
                current.Buy        = current.Buy + sign * modifier.Operations.GetValueOrDefault( OperationTypeEnum.Buy, default(SectionReportDAL) ).Amount;
                current.ReturnSell = current.ReturnSell + sign * modifier.Operations.GetValueOrDefault( OperationTypeEnum.ReturnSell, default(SectionReportDAL) ).Amount;
                current.ReturnBuy  = current.ReturnBuy + sign * modifier.Operations.GetValueOrDefault( OperationTypeEnum.ReturnBuy, default(SectionReportDAL) ).Amount;
            }

            return current;
        }
        GetCurrentShiftInfo_Ok_Value_Tax[] GetTaxes()
        {
            var taxes = new Dictionary<Tuple<ReportTaxGroup, OperationTypeEnum>, GetCurrentShiftInfo_Ok_Value_Tax>();

            foreach (TaxReport setting in _checkService.SettingsList.OfType<TaxReport>().Where( t => t.FieldKey == ReportFiledEnum.Amount ))
            {
                TaxReport     settingCopy     = setting;
                ReportSetting turnoverSetting = _checkService.SettingsList.FindPair( settingCopy.FieldKey, settingCopy.TaxGroup, settingCopy.OperationType );
                decimal       amount          = _checkService.GetAmount( settingCopy.FieldKey ).Value;
                decimal       turnover        = _checkService.GetAmount( turnoverSetting.FieldKey ).Value;

                if ( (amount == 0) && (turnover == 0) ) continue;
                Tuple<ReportTaxGroup, OperationTypeEnum> key = Tuple.Create( settingCopy.TaxGroup, settingCopy.OperationType );
                if (!taxes.ContainsKey(key))
                {
                    taxes.Add(key,
                        new GetCurrentShiftInfo_Ok_Value_Tax {Percent = (byte)key.Item1.Percent, OperationType = key.Item2, Type = TaxTypeEnum.Vat});
                }
                GetCurrentShiftInfo_Ok_Value_Tax tax = taxes[key];
                tax.Amount   = tax.Amount + amount;
                tax.Turnover = tax.Turnover + turnover;
            }

            return taxes.Values.ToArray();
        }
        GetCurrentShiftInfo_Ok_Value_Current GetStartCurrents()
        {
            return new GetCurrentShiftInfo_Ok_Value_Current
            {
                Sell = _report.StartSell, Buy = _report.StartBuy, ReturnSell = _report.StartReturnSell, ReturnBuy = _report.StartReturnBuy
            };
        }

        GetCurrentShiftInfo_Ok_Value_Section_Item CreateType( OperationTypeEnum operationTypeEnum, decimal sum )
        {
            GetCurrentShiftInfo_Ok_Value_Section_Item answer = new GetCurrentShiftInfo_Ok_Value_Section_Item {Count = (int)_checkService.GetCount( _checkService.Settings.Find( operationTypeEnum ).FieldKey ).Value, TotalCount = (int)_checkService.GetRegister( _checkService.Settings.Find( operationTypeEnum ) ).Value};
            Dictionary<PaymentTypeEnum, PaymentTypeReportDAL> paymentTypeDictionary = new Dictionary<PaymentTypeEnum, PaymentTypeReportDAL>();

            List<PaymentReport> paymentReports = _checkService.SettingsList.OfType<PaymentReport>()
                .Where( payment => payment.FieldKey == ReportFiledEnum.Amount )
                .Where( payment => payment.OperationType == operationTypeEnum ).ToList();

            foreach (KeyValuePair<byte, PaymentTypeEnum> pair in _printerPayTypeIdToAppPayTypeEnum)
            {
                KeyValuePair<byte, PaymentTypeEnum> pairCopy = (pair);
                decimal tmpSum = _checkService.GetAmount( paymentReports.Single( payment => payment.TypeId == pairCopy.Key ).FieldKey ).Value;
                if ( tmpSum <= 0 ) continue;
                paymentTypeDictionary.TryAdd(pair.Value, new PaymentTypeReportDAL {Type = pair.Value, Sum = tmpSum},
                    dict => dict.Sum += tmpSum );
            }

            answer.PaymentsByTypesApiModel = paymentTypeDictionary.Values.ToArray();
            answer.Taken             = answer.PaymentsByTypesApiModel.Sum( t => t.Sum );
            answer.Change            = answer.Taken - sum;
            return answer;
        }
        Dictionary<MoneyPlacementTypeEnum, GetCurrentShiftInfo_Ok_Value_MoneyPlacementOperation> GetMoneyPlacements()
        {
            var moneyIncomes = new Dictionary<MoneyPlacementTypeEnum, GetCurrentShiftInfo_Ok_Value_MoneyPlacementOperation>();

            foreach (MoneyPlacementReport setting in _checkService.SettingsList.OfType<MoneyPlacementReport>().Where( t => t.FieldKey == ReportFiledEnum.Amount ))
            {
                MoneyPlacementReport settingCopy  = setting;
                ReportSetting        countSetting = _checkService.Settings.Find( settingCopy.FieldKey, settingCopy.MoneyPlacementType );
                decimal              sum          = _checkService.GetAmount( settingCopy.FieldKey ).Value;
                ushort               val          = _checkService.GetCount( countSetting.FieldKey ).Value;
                if (!moneyIncomes.ContainsKey(setting.MoneyPlacementType))
                    moneyIncomes.Add(
                        setting.MoneyPlacementType,
                        new GetCurrentShiftInfo_Ok_Value_MoneyPlacementOperation
                            {TotalCount = (long)_checkService.GetRegister( _checkService.Settings.Find( ReportFiledEnum.Counter, setting.MoneyPlacementType ) ).Value}
                    );
                GetCurrentShiftInfo_Ok_Value_MoneyPlacementOperation obj = moneyIncomes[setting.MoneyPlacementType];
                obj.Amount = obj.Amount + sum;
                obj.Count  = obj.Count  + val;
            }

            return moneyIncomes;
        }
        decimal Calculate(GetCurrentShiftInfo_Ok_Value_Current section)
        {
            return section.Sell - section.Buy + section.ReturnBuy - section.ReturnSell;
        }
        GetCurrentShiftInfo_Ok_Value_Current GetEndCurrents(GetCurrentShiftInfo_Ok_Value_Current current)
        {
            return new GetCurrentShiftInfo_Ok_Value_Current
            {
                Sell = _report.StartSell + current.Sell, Buy = _report.StartBuy + current.Buy, ReturnSell = _report.StartReturnSell + current.ReturnSell, ReturnBuy = _report.StartReturnBuy + current.ReturnBuy
            };
        }
        static string GetSectionName( ReportSection section ) { return string.Format( ("{0}"), section.Name ); }
    }
}
