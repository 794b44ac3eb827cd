/*
 * Registers a closed receipt in the cloud before it is printed. RegisterReceipt builds a ticket
 * from the positions and adjustments in DeviceState.Receipt and from the check's payments, then
 * sends it through SellTicket. If sending throws an API or print module exception, or if the
 * response has errors, it logs the problem and throws ShtrihCommandException with
 * FiscalStorageRefused, and nothing after that runs. On success it copies shift and document
 * numbers into the device metrics and records the check number. It then runs base registration,
 * prints the receipt and saves its text for the duplicate, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Cashes.Operations;
using DradaRex.PrintModule.Core.Common;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Tags;
using DradaRex.ServiceContracts.Cashbox.Tickets;

/// <summary>
/// ФР кассы: закрываемый чек уходит в облако через клиент кассы (<see cref="ClientProxyCore.SellTicket(UserTicket)"/>,
/// api/check), виды оплат ФР — по настройке кассы (PaymentTypesMap).
/// </summary>
internal partial class CashboxFiscalRegister
{
    protected internal override void RegisterReceipt(CheckOperationBase check)
    {
        var receipt = DeviceState.Receipt;
        // Tax tags are indexed by number for each call; duplicate numbers make ToDictionary throw.
        var taxes = Tags.GetTags<TaxTypes>().ToDictionary(tax => tax.Number);
        // налог первой налоговой группы ФР, включённый в сумму позиции или скидки/наценки
        List<UserTax> TaxesOf(byte[] groups, decimal amount)
        {
            TaxTypes tax;
            var result = new List<UserTax>();
            if (taxes.TryGetValue(groups.FirstOrDefault(), out tax))
                result.Add(new UserTax { TaxType = (int)TaxTypeEnum.Vat, Percent = tax.Rate, Sum = TaxCalculator.Included(amount, tax.Rate) });
            return result;
        }
        // ExternalCheckNumber gets a new GUID on every call, and Date is local machine time.
        var ticket = new UserTicket {
            CashboxUniqueNumber = feobdi.qfclmw,
            OperationType = receipt.OperationType,
            Date = DateTime.Now,
            ExternalCheckNumber = Guid.NewGuid().ToString(),
            Change = check.MoneySumDelta,
            Positions = receipt.OfType<SaleItem>().Select(position => new UserPosition { Name = position.Text, Count = position.Quantity, Price = position.Price,
                SectionNumber = position.Department, Taxes = TaxesOf(position.TaxGroups, position.Amount) }).ToList(),
            Payments = check.MoneyItems.Where(payment => payment.Value > 0)
                .Select(payment => new UserPayment { PaymentType = feobdi.PaymentTypesMap[payment.Type.Number], Sum = payment.Value })
                .ToList()
        };
        // Zero adjustments are skipped; the sign becomes the modifier type, and tax is computed on
        // the absolute amount.
        ticket.Modifiers.AddRange(receipt.OfType<AdjustmentItem>().Where(modifier => modifier.Amount != 0)
            .Select(modifier => new UserModifier { Name = modifier.Text, Sum = Math.Abs(modifier.Amount), Type = modifier.Amount < 0 ? ModifierTypeEnum.Discount : ModifierTypeEnum.Markup,
                Taxes = TaxesOf(modifier.TaxGroups, Math.Abs(modifier.Amount)) }));
        // A non-zero exchange sum requires check.ModifierType to have a value; otherwise Value
        // throws InvalidOperationException.
        if (check.MoneySumExchange != 0)
            ticket.Modifiers.Add(new UserModifier { Sum = Math.Abs(check.MoneySumExchange), Type = check.ModifierType.Value });

        ApiResponse<TicketResponse> response;
        // Only ApiException and PrintModuleException are turned into the FiscalStorageRefused
        // result; other exceptions pass through unchanged.
        try
        {
            response = feobdi.hnlvmw.Proxy.SellTicket(ticket);
        }
        catch (Exception e) when (e is ApiException || e is PrintModuleException)
        {
            AppLog.WriteWarning("Чек не зарегистрирован: {0}", e.Message);
            throw new ShtrihCommandException(ResultCode.FiscalStorageRefused);
        }
        if (response.HasErrors())
        {
            // Error texts are joined with "; " into a single warning line.
            AppLog.WriteWarning("Облако не приняло чек: {0}", string.Join("; ", response.Errors.Select(error => error.Text)));
            throw new ShtrihCommandException(ResultCode.FiscalStorageRefused);
        }

        // The offline number stands in when the cloud returned no check number.
        var checkNumber = response.Data.CheckNumber ?? response.Data.OfflineNumber;
        // Both numbers are cast to ushort, so values above 65535 do not fit the metrics.
        DeviceMetrics.ShiftNumber = (ushort)response.Data.ShiftNumber;
        DeviceMetrics.DocumentNumber = (ushort)response.Data.CheckOrderNumber;
        DeviceState.CasheboxManager.IterationOperations = new DradaRex.ServiceContracts.Response.CheckOperationResponse { CheckNumber = checkNumber, DateTime = response.Data.DateTime,
            Cashbox = new DradaRex.ServiceContracts.Response.CashboxInfo(feobdi.qfclmw, DeviceState.RegistrationNumber, null, null, null) };
        AppLog.WriteInfo("Чек {0} зарегистрирован: смена {1}, сумма {2}, сдача {3}", checkNumber, response.Data.ShiftNumber, check.Amount, check.MoneySumDelta);
        // Printing happens only after the cloud accepted the ticket and base registration
        // returned; PrintReceipt reads DeviceState.LastReceipt, not the DeviceState.Receipt used
        // above.
        base.RegisterReceipt(check);
        PrintReceipt(check, response.Data);
        // SaveReceipt prints the same receipt again into the text layout and stores the result as
        // DeviceState.LastDocument, so it must follow PrintReceipt.
        SaveReceipt(check, response.Data);
    }
}
