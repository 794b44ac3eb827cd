using System;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL.Entities.Registers;
using DradaRex.PrintModule.Devices;

namespace DradaRex.PrintModule.Core.jfimov;

internal class dyfmnd : dyfmmy
{
  private readonly dyfmou _apiClient;
  private readonly dyfmna _registers;
  private readonly rywmvu _cashboxState;

  public dyfmnd(dyfmou apiClient, dyfmna registers, rywmvu cashboxState)
  {
    _apiClient = apiClient;
    _registers = registers;
    _cashboxState = cashboxState;
  }

  public ietgie Report { get; private set; }

  public void CreateXReport()
  {
    OperationRegister operationRegister = _registers.wkdqeh<OperationRegister>((Func<dyfmna, OperationRegister>) (registers => registers.bqr<OperationRegister>(registers.ynljqb.epkrkx(dyfmlt.aroyge, dyfmls.xplpro))), (ushort) 1);
    ietgob request = new ietgob();
    request.CashboxUniqueNumber = _apiClient.pvcwpe.hrsgtg;
    request.OfflineDate = DateTime.Now;
    request.Token = _apiClient.pvcwpe.scitay;
    request.ExternalCheckNumber = this.jfimov();
    ietgcz<ietgie> response = _apiClient.nkljgj(request);
    if (!response.donugd())
    {
      response.Data.Type = ReportTypeEnum.XReport;
      Report = response.Data;
      return;
    }
    dyfmmy.jfimov(response.Errors.First<ietgdb>().ToString());
  }
}
