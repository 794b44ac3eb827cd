using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL.Entities.Registers;

internal class AnnulmentOperation : OperationBase
{
    private readonly dyfmbf cashbox;
    private readonly dyfmou cashboxService;
    private readonly dyfmna registerContext;

    public ietgff Result { get; private set; }

    public AnnulmentOperation(dyfmbf cashbox, dyfmou cashboxService, dyfmna registerContext)
    {
        this.cashbox = cashbox;
        this.cashboxService = cashboxService;
        this.registerContext = registerContext;
    }

    /// <summary>
    /// Аннулирование
    /// </summary>
    public void Annul(dyfmng checkItem)
    {
        registerContext.wkdqeh(checkItem);
        var response = cashboxService.nkljgj(CreateRequest(checkItem));
        if (response.donugd())
            ThrowError(response.Errors.First());

        this.Result = response.Data;
    }

    /// <summary>
    /// Откат не обработанного чека
    /// </summary>
    public bool Rollback()
    {
        if (!cashbox.feobdi.hnlvmw.pvcwpe.hrsgtd)
            return false;
        var chequeCommand = registerContext.ynljpz.epkrkx(dyfmlt.aroygb, dyfmls.xplpro);
        var sum = registerContext.wkdqeh(chequeCommand).Value;
        if (sum <= decimal.Zero)
            return false;
        registerContext.wkdqeh(registerContext.wkdqeh(chequeCommand), decimal.Zero);
        registerContext.wkdqeh(c => c.wkdqeh(c.ynljpz.epkrkx(dyfmls.xplprm, MoneyPlacementTypeEnum.Server)), sum);
        registerContext.wkdqeh(c => c.bqr(c.ynljqb.epkrkx(dyfmls.xplprm, MoneyPlacementTypeEnum.Server)), (ushort)1);
        return true;
    }

    private ietgli CreateRequest(dyfmng checkItem)
    {
        var request = new ietgli
        {
            OperationType = checkItem.kjjtil,
            ExternalCheckNumber = this.NewExternalCheckNumber(),
            OfflineDate = checkItem.Date,
            Sum = checkItem.RoundedSum,
            CashboxUniqueNumber = cashbox.feobdi.hnlvmw.pvcwpe.hrsgtg
        };
        request.Token = cashbox.feobdi.hnlvmw.pvcwpe.scitay;
        return request;
    }
}
