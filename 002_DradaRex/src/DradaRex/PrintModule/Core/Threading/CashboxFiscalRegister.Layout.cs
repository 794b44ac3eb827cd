/*
 * Builds the cashbox receipt layout and feeds it one closed receipt at a time. CreateLayout, run
 * from the constructor, sets up a print session, a content target that writes to the cashbox
 * printer and opens the drawer through OpenDrawer, and check settings read from the first row of
 * table 1. It also subscribes to cancellation, so a cancelled receipt adds a cancel element of
 * type 0x88. PrintReceipt fills the session state from device metrics and the cloud ticket and
 * sets the document header. It then walks DeviceState.LastReceipt, adding product and modifier
 * elements, and ends with a total element that carries the payments.
 */
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Cashes.Operations;
using DradaRex.PrintModule.Core.Common;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Shtrih.Tags;
using DradaRex.ServiceContracts.Cashbox.Tickets;

/// <summary>
/// Раскладка документов ФР на принтере кассы: закрытый чек передаётся раскладке чека (<see cref="CheckTemplateCooker"/>)
/// элементами с кодами команд ФР, которыми он собран (позиции 0x80–0x83, скидки и наценки 0x86, 0x87, закрытие 0x85);
/// аннулированный (0x88) — отметкой аннулирования.
/// </summary>
internal partial class CashboxFiscalRegister
{
    /// <summary>Раскладка чека кассы</summary>
    public CheckTemplateCooker Layout { get; private set; }

    /// <summary>Сеанс кассы для раскладки: сведения кассы и последнего чека</summary>
    public PrintSession LayoutSession { get; private set; }

    private void CreateLayout(PrintingFormatSettings printingFormatSettings)
    {
        // The session is created first because ContentFactory receives it; CreateReportContext and
        // CreateReceiptContext later reuse its State.
        LayoutSession = new PrintSession();
        // The printer is resolved through a lambda at print time, so CashboxPrinter may be null or
        // may have been created after the layout.
        var content = new PrintContent(new CashboxReceiptPrinter(() => CashboxPrinter, OpenDrawer));
        // Table 1 is read lazily; if it has no rows, First throws when the settings are read, not
        // here.
        var settings = new CheckModel(() => ((IEnumerable<FrTableRow>)Tables[1]).First());
        Layout = new CheckTemplateCooker(new ContentFactory(content, settings, LayoutSession), printingFormatSettings ?? new PrintingFormatSettings());
        // The handler reads Layout when the event fires, so during SaveReceipt the cancel element
        // goes to the text layout.
        DeviceState.ReceiptCancelled += () =>
        {
            var cancel = new CancelElement();
            cancel.Header.Type = 0x88;
            Layout.AddElement(cancel);
        };
    }

    private void OpenDrawer(byte pin)
    {
        // Does nothing when there is no control manager, no created devices (emulator printer) or
        // no cash drawer.
        var devices = ControlManager == null ? null : ControlManager.Devices;
        if (devices != null && devices.CashDrawer != null)
            devices.CashDrawer.wftrst(pin);
    }

    /// <summary>Печатает закрытый чек (<see cref="DeviceState.LastReceipt"/>) по ответу облака</summary>
    private void PrintReceipt(CheckOperationBase check, TicketResponse ticket)
    {
        // The shared session state is overwritten for each receipt; report and duplicate contexts
        // see the last values written.
        var state = LayoutSession.State;
        state.ShiftNumber = ticket.ShiftNumber;
        state.Cashbox.SerialNumber = DeviceMetrics.SerialNumber.ToString();
        // D12 zero-pads the number to twelve digits, for example 7701234567 becomes 007701234567.
        state.Cashbox.Xin = DeviceMetrics.Inn.ToString("D12");
        state.Cashbox.RegistrationNumber = state.Cashbox.RegistrationCode = DeviceState.RegistrationNumber;
        // Falls back to the offline number when the cloud returned no check number.
        state.LastCheck.TicketNumber = ticket.CheckNumber ?? ticket.OfflineNumber;
        // OfflineMode is true exactly when CheckNumber is null; Sum is the cash currently held by
        // the register manager.
        Layout.SetDocument(new DocumentModel {
            CheckNumber = ticket.CheckNumber, CheckOrderNumber = ticket.CheckOrderNumber, DateTime = ticket.DateTime,
            OfflineMode = ticket.CheckNumber == null, Sum = DeviceState.CasheboxManager.Cash
        });
        var items = DeviceState.LastReceipt;
        // First throws if the receipt has no transaction start item, and its operation type
        // applies to every element below.
        var operation = items.OfType<TransactionStartItem>().First().OperationType;
        // The element code is 0x80 plus the operation value, for example operation value 2 gives
        // 0x82.
        var code = (ushort)(0x80 + (int)operation);
        // ToDictionary throws if two tax tags share a number.
        var taxes = Tags.GetTags<TaxTypes>().ToDictionary(tax => tax.Number);
        foreach (var item in items)
        {
            var position = item as SaleItem;
            if (position != null)
            {
                // A null item text becomes empty, and the section name is the department number
                // written as text.
                var element = new ProductElement { ItemName = position.Text ?? string.Empty, Quantity = position.Quantity, Price = position.Price, Sum = position.Amount,
                    Section = new SectionModel { Id = position.Department, Name = position.Department.ToString() } };
                element.Header.Type = code;
                TaxTypes tax;
                // Only the first tax group is used; an empty group list yields 0, and the item
                // gets no tax unless a tax tag numbered 0 exists.
                if (taxes.TryGetValue(position.TaxGroups.FirstOrDefault(), out tax))
                    element.Taxes.Add(new TaxModel { Tax = new TaxRateModel { Id = tax.Number, Name = tax.ToString(), Rate = tax.Rate }, TaxValue = tax.Rate,
                        Sum = TaxCalculator.Included(position.Amount, tax.Rate) });
                Layout.AddElement(element);
            }
            var adjustment = item as AdjustmentItem;
            if (adjustment != null && adjustment.Amount != 0)
            {
                // The sign selects the element and code, and the sum is stored positive; for
                // example an amount of -50 gives a discount 0x86 with sum 50.
                ModifierElement element = adjustment.Amount < 0 ? (ModifierElement)new DiscountElement() : new MarkupElement();
                element.Header.Type = (ushort)(adjustment.Amount < 0 ? 0x86 : 0x87);
                element.Name = adjustment.Text ?? string.Empty;
                element.Sum = System.Math.Abs(adjustment.Amount);
                element.ModifierType = adjustment.Amount < 0 ? ModifierTypeEnum.Discount : ModifierTypeEnum.Markup;
                element.OperationType = operation;
                Layout.AddElement(element);
            }
        }
        // ModifierType is left null when there is no exchange sum, so the total shows no modifier.
        var total = new TotalElement { Title = string.Empty, OperationType = operation, SubTotal = check.MoneySumTotal, TotalSum = check.Amount, Change = check.MoneySumDelta,
            ModifierType = check.MoneySumExchange == 0 ? null : check.ModifierType, ModifierPercent = check.ModifierPercent, ModifierSum = check.MoneySumExchange, Sum = check.Amount };
        total.Header.Type = 0x85;
        // Zero payments are skipped, and a payment number missing from PaymentTypesMap throws
        // KeyNotFoundException.
        foreach (var payment in check.MoneyItems.Where(payment => payment.Value > 0))
            total.Payments.Add(new PaymentModel { Type = new PaymentTypeModel { Id = payment.Type.Number, Name = feobdi.PaymentTypesMap[payment.Type.Number].ToString() }, Sum = payment.Value });
        Layout.AddElement(total);
    }
}
