using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Core.Shtrih.Receipts
{
    [Interceptor(InterceptorType.Privoto)]
    internal class PrivotoReceipts : ShtrihPrinter
    {
        private readonly string positionHeaderRegex;
        private readonly string positionRegex;
        private readonly string vatRegex;
        private readonly StateMachine<LineProcessingState, LineType> _stateMachine;
        private string _buffer;
        private List<PayLineModifier> _modifiers;
        private OperationTypeEnum _receiptType;
        private List<Sale> _sales;
        private List<PayLine> _positions;
        private bool _parseError;

        private enum LineProcessingState
        {
            NOT_PROCESSED,
            RECEIPT_STARTED,
            MESSAGE_LINES,
            POSITION,
            VAT,
            CASH_REGISTER_REQUISITES,
            FIELDS_RECEIPT_FOOTER,
            POSITION_HEADER,
            POSITIONS_TOTAL,
            SKIPPED,
            MODIFIER
        }

        private enum LineType
        {
            NONE,
            START,
            POSITION_HEADER,
            MESSAGE_LINE,
            VAT,
            POSITION,
            CASH_REGISTER_REQUISITES,
            FIELDS_RECEIPT_FOOTER,
            UNSUPPORTED,
            POSITIONS_TOTAL,
            MODIFIER,
            EMBEDDED_DOCUMENT
        }

        public PrivotoReceipts(FiscalPrinter printer) : base(printer)
        {
            positionHeaderRegex = @"^Наименование$";
            positionRegex = @"^(?<quantity>\d+(?:[.,]\d+)?) x (?<price>\d+(?:[.,]\d+)?) = (?<amount>\d+(?:[.,]\d+)?)$";
            vatRegex = @"^НДС (?<rate>\d+(?:[.,]\d+)?)% = (?<vat>\d+(?:[.,]\d+)?)$";
            _stateMachine = new StateMachine<LineProcessingState, LineType>(LineProcessingState.NOT_PROCESSED);
            _stateMachine.TransitionMap(LineType.START,
                LineProcessingState.RECEIPT_STARTED);

            _stateMachine.TransitionMap(LineType.POSITION_HEADER,
                LineProcessingState.POSITION_HEADER);

            _stateMachine.TransitionMap(LineType.MESSAGE_LINE,
                LineProcessingState.POSITION_HEADER,
                LineProcessingState.MESSAGE_LINES);

            _stateMachine.TransitionMap(LineType.MESSAGE_LINE,
                LineProcessingState.MESSAGE_LINES,
                LineProcessingState.MESSAGE_LINES);

            _stateMachine.TransitionMap(LineType.MESSAGE_LINE,
                LineProcessingState.POSITION,
                LineProcessingState.MESSAGE_LINES);

            _stateMachine.TransitionMap(LineType.MESSAGE_LINE,
                LineProcessingState.SKIPPED);

            _stateMachine.TransitionMap(LineType.POSITION,
                LineProcessingState.POSITION);

            _stateMachine.TransitionMap(LineType.VAT,
                LineProcessingState.VAT);

            _stateMachine.TransitionMap(LineType.POSITIONS_TOTAL,
                LineProcessingState.POSITIONS_TOTAL);

            _stateMachine.TransitionMap(LineType.MODIFIER,
                LineProcessingState.MODIFIER);

            _stateMachine.TransitionMap(LineType.FIELDS_RECEIPT_FOOTER,
                LineProcessingState.FIELDS_RECEIPT_FOOTER);

            _stateMachine.TransitionMap(LineType.CASH_REGISTER_REQUISITES,
                LineProcessingState.CASH_REGISTER_REQUISITES);
        }

        public override void ProcessMessage(StubData data)
        {
            try
            {
                var line = FiscalContext.Current.CurrentData;
                var lineType = DefineLineType(line);
                if (lineType == LineType.NONE)
                    return;

                if (lineType == LineType.EMBEDDED_DOCUMENT)
                {
                    ProcessStub((Stub)data);
                    return;
                }

                if (lineType == LineType.UNSUPPORTED)
                    base.ProcessException(KktStatusCode.UNSUPPORTED_OPERATION);

                var message = string.Empty;
                var messageStub = line as MessageStub;
                if (messageStub != null)
                    message = messageStub.MessageLine.Trim();

                switch (_stateMachine.GetState(lineType))
                {
                    case LineProcessingState.RECEIPT_STARTED:
                        _buffer = string.Empty;
                        _positions = new List<PayLine>(60);
                        _modifiers = new List<PayLineModifier>(10);
                        _sales = new List<Sale>(10);
                        _parseError = false;
                        _receiptType = ((ReceiptOpenedStub)line).ReceiptType;
                        FiscalContext.Current.Documents.DeleteAllDocuments();
                        break;

                    case LineProcessingState.MESSAGE_LINES:
                        _buffer += "\n" + message;
                        break;

                    case LineProcessingState.POSITION:
                        var positionData = Regex.Match(message, positionRegex);
                        _positions.Add(new PayLine()
                        {
                            ReceiptType = _receiptType,
                            Department = FiscalContext.Current.GetSettings<DepartmentCollection>().First(),
                            Name = _buffer,
                            Price = DecimalParser.Parse(positionData.Groups["price"].Value),
                            Quantity = DecimalParser.Parse(positionData.Groups["quantity"].Value),
                            Amount = DecimalParser.Parse(positionData.Groups["amount"].Value),
                            Sales = new Sale[0],
                        });
                        _buffer = string.Empty;
                        break;

                    case LineProcessingState.VAT:
                        var vatData = Regex.Match(message, vatRegex);
                        var rate = DecimalParser.Parse(vatData.Groups["rate"].Value);
                        var printedVat = DecimalParser.Parse(vatData.Groups["vat"].Value);
                        var enabledVatRate = FiscalContext.Current.GetSettings<VatRateCollection>().FirstOrDefault(r => r.Rate == rate);

                        if (enabledVatRate == null)
                            ProcessException(KktStatusCode.DEVICE_NOT_READY, Resource.VatRateNotExistsErrorText);
                        var amount = _positions.Sum(p => p.Amount) + _modifiers.Sum(m => m.Type != ModifierTypeEnum.Discount ? m.Amount : -m.Amount) - _sales.Sum(s => s.Amount);
                        var vatSum = CalculateVatSum(amount, enabledVatRate);

                        _sales.Add(new Sale()
                        {
                            VatRate = enabledVatRate,
                            Amount = amount,
                            Vat = vatSum,
                            Refund = vatSum,
                        });
                        if (vatSum != printedVat)
                        {
                            ProcessException(KktStatusCode.DEVICE_NOT_READY, string.Format(Resource.VatCalculationDoesNotMatchPressuresText, printedVat, vatSum));
                        }
                        break;

                    case LineProcessingState.CASH_REGISTER_REQUISITES:
                        var cashRegisterRequisites = new CashRegisterRequisites
                        {
                            ReceiptType = _receiptType,
                            User = FiscalContext.Current.OperationUser,
                        };

                        FiscalContext.Current.Documents.AddDocument(cashRegisterRequisites);
                        return;

                    case LineProcessingState.FIELDS_RECEIPT_FOOTER:
                        var fieldsReceiptFooter = (BankBillStub)line;
                        var sumsByVatRates = _positions.Sum(p => p.Amount) + _modifiers.Sum(m => m.Type != ModifierTypeEnum.Discount ? m.Amount : -m.Amount);
                        if (_parseError)
                            ProcessException(KktStatusCode.ERROR_UNABLE_READ_FIELDS_DOCUMENT, string.Empty);
                        if (sumsByVatRates != fieldsReceiptFooter.Amount)
                        {
                            ProcessException(KktStatusCode.ERROR_UNABLE_READ_FIELDS_DOCUMENT,
                                string.Format(Resource.ReceiptSumAndCalculatedSumDoNotMatchErrorText, sumsByVatRates, fieldsReceiptFooter.Amount));
                        }

                        foreach (var position in _positions)
                            FiscalContext.Current.Documents.AddDocument(position);

                        foreach (var modifier in _modifiers)
                            FiscalContext.Current.Documents.AddDocument(modifier);

                        var closeReceipt = new CloseReceipt
                        {
                            ReceiptType = _receiptType,
                            Amount = fieldsReceiptFooter.Amount,
                            Cashier = fieldsReceiptFooter.Cashier,
                            Payments = fieldsReceiptFooter.Payments.ToArray(),
                            Change = fieldsReceiptFooter.Change,
                            Sales = _sales.ToArray(),
                        };
                        FiscalContext.Current.Documents.AddDocument(closeReceipt);
                        return;

                    case LineProcessingState.POSITIONS_TOTAL:
                        var positionsTotal = (PositionsTotalStub)line;
                        var positionsSum = _positions.Sum(p => p.Amount);
                        if (positionsSum != positionsTotal.Amount)
                        {
                            ProcessException(KktStatusCode.ERROR_UNABLE_READ_FIELDS_DOCUMENT,
                                string.Format("Sum of positions {0} does not match printed sum {1}", positionsSum, positionsTotal.Amount));
                        }
                        break;

                    case LineProcessingState.MODIFIER:
                        var modifierData = (ModifierStub)line;
                        _modifiers.Add(new PayLineModifier
                        {
                            ReceiptType = _receiptType,
                            Type = modifierData.ModifierType,
                            Amount = modifierData.Amount,
                            Value = modifierData.Value,
                            Sales = new Sale[0],
                        });
                        break;
                }
                _stateMachine.ProcessState(lineType);
            }
            catch (StateMachineException ex)
            {
                throw new FiscalPrinterException(KktStatusCode.EXCEPTION, Resource.ReceiptProcessingErrorText + ex.Message);
            }
        }

        private void ProcessStub(Stub stub)
        {
            if (stub.Next != null)
                FiscalContext.Current.Documents.AddDocument(stub.Next);
        }

        protected override void ProcessException(KktStatusCode code)
        {
            _parseError = true;
            base.ProcessException(code);
        }

        protected override void ProcessException(KktStatusCode code, string message)
        {
            _parseError = true;
            base.ProcessException(code, message);
        }

        private LineType DefineLineType(StubData data)
        {
            if (data is ReceiptOpenedStub)
                return LineType.START;

            if (data is Stub)
                return LineType.EMBEDDED_DOCUMENT;

            var stub = data as MessageStub;
            if (stub != null)
            {
                var str = stub.MessageLine.Trim();
                if (Validation.HasValue(positionHeaderRegex) && Regex.IsMatch(str, positionHeaderRegex))
                    return LineType.POSITION_HEADER;
                if (Validation.HasValue(positionRegex) && Regex.IsMatch(str, positionRegex))
                    return LineType.POSITION;
                if (Validation.HasValue(vatRegex) && Regex.IsMatch(str, vatRegex))
                    return LineType.VAT;

                return LineType.MESSAGE_LINE;
            }

            if (data is PositionsTotalStub)
                return LineType.POSITIONS_TOTAL;
            if (data is ModifierStub)
                return LineType.MODIFIER;
            if (data is BankBillStub)
                return LineType.FIELDS_RECEIPT_FOOTER;
            if (data is CashRegisterRequisitesStub)
                return LineType.CASH_REGISTER_REQUISITES;
            if (data is UnsupportedStub)
                return LineType.UNSUPPORTED;

            return LineType.NONE;
        }

        private static decimal CalculateVatSum(decimal amount, VatRate vatRate)
        {
            return Math.Round(amount - amount / (vatRate.Rate / 100m + 1m), 2, MidpointRounding.AwayFromZero);
        }
    }
}
