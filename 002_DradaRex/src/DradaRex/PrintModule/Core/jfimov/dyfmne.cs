using System;
using DradaRex.Constants.Enums;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Core.jfimov;

internal class dyfmne : dyfmmy
{
  private readonly dyfmbf _state;
  private readonly dyfmou _apiClient;
  private readonly dyfmmz _session;
  private readonly dyfmna _registers;

  public ietgie Report { get; private set; }

  public dyfmne(dyfmbf state, dyfmou apiClient, dyfmna registers, dyfmmz session)
  {
    _state = state;
    _apiClient = apiClient;
    _registers = registers;
    _session = session;
  }

  public ietgcy CloseShift()
  {
    if (_session.hxseyf())
      _state.feobdi.igsnph();
    ietgoc request = new ietgoc();
    request.CashboxUniqueNumber = _state.feobdi.hnlvmw.pvcwpe.hrsgtg;
    request.Token = _state.feobdi.hnlvmw.pvcwpe.scitay;
    request.OfflineDate = DateTime.Now;
    request.ExternalCheckNumber = this.jfimov();
    ietgcz<ietgie> response = _apiClient.nkljgj(request);
    if (response.donugd())
      return response;
    response.Data.Type = ReportTypeEnum.ZReport;
    _registers.wkdqeh(response.Data.EndNonNullable.Sell, response.Data.EndNonNullable.Buy, response.Data.EndNonNullable.ReturnSell, response.Data.EndNonNullable.ReturnBuy);
    _registers.wkdqeh(dyfmls.xplprm);
    Report = response.Data;
    return response;
  }

  public ietghj GetCurrentTotals()
  {
    return new ietghj()
    {
      Sell = _apiClient.pvcwpe.gavfvj,
      Buy = _apiClient.pvcwpe.gavfvk,
      ReturnSell = _apiClient.pvcwpe.gavfvl,
      ReturnBuy = _apiClient.pvcwpe.gavfvm
    };
  }
}
