using System;
using System.Linq;
using System.Text.RegularExpressions;

using DradaRex.PrintModule.Core.Shtrih.Drivers;
using DradaRex.PrintModule.Core.Shtrih.CheckData;
using DradaRex.PrintModule.Core.Calculator;
using DradaRex.PrintModule.Core.Shtrih.Enums;

using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptors
{
    [InterceptorAttribute(InterceptorType.Magnum)]
    class MagnumJmtCheckPrintInterceptor : BaseCheckPrintInterceptor
    {
        private enum PrintType
        {
            Start,
            Position,
            Text,
            BarCode,
            PrintLastString,
            ReferenceLink,
            Unknown,
            Service,
            BaseStart
        }

        private enum TransitionType
        {
            Skip,
            V1,
            V2,
            V3,
            V4,
            V5,
            V6
        }

        private const string ADDITIONAL_POSITION_DATA_PATTERN = @"(?<quantity>\d+\.\d+) X (?<price>\d+\.\d+)$";

        readonly NmmmContextedTable<TransitionType, PrintType> _transitionTable;
        OperationTypeEnum _operationType;
        string _beforePositionText = "";

        public MagnumJmtCheckPrintInterceptor(DriverContext driverContext)
            : base(driverContext)
        {
            _transitionTable = new NmmmContextedTable<TransitionType, PrintType>(TransitionType.Skip);

            _transitionTable.AddNext(PrintType.Start, TransitionType.Skip, TransitionType.V1);
            _transitionTable.AddNext(PrintType.Position, TransitionType.Skip, TransitionType.V2);
            _transitionTable.AddNext(PrintType.Position, TransitionType.V2, TransitionType.V3);
            _transitionTable.AddNext(PrintType.Position, TransitionType.V1, TransitionType.V3);
            _transitionTable.AddNext(PrintType.Position, TransitionType.V3, TransitionType.V3);
            _transitionTable.AddNext(PrintType.BarCode, TransitionType.V2, TransitionType.V4);
            _transitionTable.AddNext(PrintType.BarCode, TransitionType.V3, TransitionType.V4);
            _transitionTable.AddNext(PrintType.PrintLastString, TransitionType.V2, TransitionType.V5);
            _transitionTable.AddNext(PrintType.PrintLastString, TransitionType.V4, TransitionType.V5);
            _transitionTable.AddNext(PrintType.PrintLastString, TransitionType.V3, TransitionType.V5);
            _transitionTable.AddNext(PrintType.ReferenceLink, TransitionType.Skip, TransitionType.V6);
        }

        public override void IntecceptDataElement(CheckDataBaseElement dataToSend)
        {
            try
            {
                var current = dataToSend;
                var printType = this.GetPrintType(current);

                switch (printType)
                {
                    case PrintType.BaseStart:
                        this.SendStart((BaseCheckStart)current);
                        return;

                    case PrintType.Text:
                        this._beforePositionText = string.Concat(this._beforePositionText, "", ((CheckPrintText)current).Text);
                        this._beforePositionText = this._beforePositionText.Trim();
                        return;

                    case PrintType.ReferenceLink:
                        this._transitionTable.Reset(TransitionType.Skip);
                        break;

                    case PrintType.Unknown:
                        return;

                    case PrintType.Service:
                        this.SetError(BaseCheckItemError.UnsupportedElement);
                        break;
                }

                var transitionType = this._transitionTable.GetNext(printType);
                switch (transitionType)
                {
                    case TransitionType.V1:
                        _beforePositionText = string.Empty;
                        _operationType = ((CheckStart)current).OperationType;
                        khazarDriverContext.TransactionStuffProvider.StartTransaction();
                        break;

                    case TransitionType.V2:
                    case TransitionType.V3:

                        var item = (CheckPositionJmt)current;

                        if (transitionType == TransitionType.V2)
                        {
                            _beforePositionText = string.Empty;
                            _operationType = item.OperationType;
                            khazarDriverContext.TransactionStuffProvider.StartTransaction();
                        }

                        var item2 = item.Supplier
                            ?? khazarDriverContext.CashRegisterStuffProvider.Suppliers.First(p => p.IsActual == 1);

                        string text = String.Concat(_beforePositionText, "", item.Name).Trim();
                        var quantity = item.Quantity;
                        var price = item.Price;
                        if (Regex.Match(text, ADDITIONAL_POSITION_DATA_PATTERN).Success)
                        {
                            Match match = Regex.Match(text, ADDITIONAL_POSITION_DATA_PATTERN);
                            quantity = match.Groups["quantity"].Value.AsDecimal();
                            price = match.Groups["price"].Value.AsDecimal();
                            text = Regex.Replace(text, ADDITIONAL_POSITION_DATA_PATTERN, "").Trim();
                        }

                        var itemInfo = new ItemInfo
                        {
                            TransactionType = _operationType,
                            Code = item.Code,
                            Count = quantity,
                            Price = price,
                            Supplier = item2,
                            Department = item.Department,
                            Name = text
                        };
                        khazarDriverContext.TransactionStuffProvider.AddItemInfo(itemInfo);

                        _beforePositionText = string.Empty;
                        break;

                    case TransitionType.V4:
                        var transactionItemBarCode = new DradaRex.PrintModule.Core.TransactionItemBarCode
                        {
                            TransactionType = _operationType,
                            Barcode = ((CheckPrintBarCode)current).BarCode,
                            BarcodeType = ((CheckPrintBarCode)current).BarCodeType
                        };

                        khazarDriverContext.TransactionStuffProvider.AddItemBarCode(transactionItemBarCode);
                        break;

                    case TransitionType.V5:
                        var lastString = (CheckPrintLastString)current;
                        var lastStringInfo = new DradaRex.PrintModule.Core.LastStringInfo
                        {
                            TransactionType = _operationType,
                            Code = lastString.Code,
                            Text = lastString.Text,
                            Alignment = lastString.Alignment,
                            Lines = lastString.Lines.ToArray()
                        };
                        khazarDriverContext.TransactionStuffProvider.AddLastString(lastStringInfo);
                        _transitionTable.Reset(TransitionType.Skip);
                        return;

                    case TransitionType.V6:
                        var referenceLink = new DradaRex.PrintModule.Core.ReferenceLinkInfo
                        {
                            TransactionType = _operationType,
                            ReferenceLink = khazarDriverContext.CashRegisterInfo.ReferenceLink
                        };
                        khazarDriverContext.TransactionStuffProvider.AddReferenceLink(referenceLink);
                        _transitionTable.Reset(TransitionType.Skip);
                        return;

                    default:
                        break;
                }

                _transitionTable.MoveNext(printType);
            }
            catch (TransitionTableException ex)
            {
                throw new FiscalizationOperationErrorException(BaseCheckItemError.PrintCheckError,
                    "Ошибка фискализации чека: " + ex.Message);
            }
        }

        private void SendStart(BaseCheckStart dataItem)
        {
            if (dataItem.CheckHeader != null)
            {
                khazarDriverContext.TransactionStuffProvider.AddTransactionHeader(dataItem.CheckHeader);
            }
        }

        private PrintType GetPrintType(CheckDataBaseElement item)
        {
            if (item is CheckStart)
                return PrintType.Start;
            if (item is BaseCheckStart)
                return PrintType.BaseStart;
            if (item is CheckPositionJmt)
                return PrintType.Position;
            if (item is CheckPrintBarCode)
                return PrintType.BarCode;
            if (item is CheckPrintLastString)
                return PrintType.PrintLastString;
            if (item is CheckPrintReferenceLink)
                return PrintType.ReferenceLink;
            if (item is CheckPrintText)
                return PrintType.Text;
            if (item is CheckService)
                return PrintType.Service;
            return PrintType.Unknown;
        }
    }
}
