/*
 * Annuls a money placement item by passing it to the register context and sending a request built
 * from it to the cashbox cloud client. The returned data is kept in Result, and a failed response
 * is thrown through the base error helpers. Rollback is a separate path that works only on
 * register entries and depends on a cashbox flag.
 */
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL.Entities.Registers;

internal class AnnulmentOperation : OperationBase
{
    private readonly CashboxFiscalRegister cashbox;
    private readonly CashboxCloudClient cashboxService;
    private readonly CloudOperationRegisters registerContext;

    public ietgff Result { get; private set; }

    public AnnulmentOperation(CashboxFiscalRegister cashbox, CashboxCloudClient cashboxService, CloudOperationRegisters registerContext)
    {
        this.cashbox = cashbox;
        this.cashboxService = cashboxService;
        this.registerContext = registerContext;
    }

    /// <summary>
    /// Аннулирование
    /// </summary>
    public void Annul(MoneyPlacementItem checkItem)
    {
        // The item is handed to the register context before the request is sent, so this call has
        // already happened even when the service response is an error.
        registerContext.wkdqeh(checkItem);
        var response = cashboxService.nkljgj(CreateRequest(checkItem));
        // When donugd reports true, only the first entry of Errors is thrown, and Result keeps
        // whatever value it held before.
        if (response.donugd())
            ThrowError(response.Errors.First());

        this.Result = response.Data;
    }

    /// <summary>
    /// Откат не обработанного чека
    /// </summary>
    public bool Rollback()
    {
        // Without this cashbox flag, Rollback returns false and leaves every register untouched.
        if (!cashbox.feobdi.hnlvmw.pvcwpe.hrsgtd)
            return false;
        var chequeCommand = registerContext.ynljpz.epkrkx(DocumentSection.aroygb, DocumentRegisterKind.xplpro);
        var sum = registerContext.wkdqeh(chequeCommand).Value;
        // A zero or negative sum leaves the registers as they are, and the method reports false;
        // for example, a sum of 0 returns false.
        if (sum <= decimal.Zero)
            return false;
        // The found cheque entry is given zero first, then the same sum goes to the server
        // money-placement entry and the value 1 to the matching register number.
        registerContext.wkdqeh(registerContext.wkdqeh(chequeCommand), decimal.Zero);
        registerContext.wkdqeh(c => c.wkdqeh(c.ynljpz.epkrkx(DocumentRegisterKind.xplprm, MoneyPlacementTypeEnum.Server)), sum);
        registerContext.wkdqeh(c => c.bqr(c.RegisterNumbers.epkrkx(DocumentRegisterKind.xplprm, MoneyPlacementTypeEnum.Server)), (ushort)1);
        return true;
    }

    private ietgli CreateRequest(MoneyPlacementItem checkItem)
    {
        // Each request gets a fresh external check number, and both the unique number and the
        // token are read from the same cashbox state path.
        var request = new ietgli
        {
            OperationType = checkItem.kjjtil,
            ExternalCheckNumber = this.NewExternalCheckNumber(),
            OfflineDate = checkItem.Date,
            Sum = checkItem.RoundedSum,
            CashboxUniqueNumber = cashbox.feobdi.hnlvmw.pvcwpe.ReportCashboxUniqueNumber
        };
        request.Token = cashbox.feobdi.hnlvmw.pvcwpe.CurrentSessionToken;
        return request;
    }
}
