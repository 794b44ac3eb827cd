/*
 * Closes the shift through the cloud client and records its totals. CloseShift calls igsnph first
 * when the session shift is open, then sends a Z report request numbered with a new GUID. When
 * donugd() is false it passes the four end totals to _registers.wkdqeh, registers xplprm and
 * stores Report. When donugd() is true it returns the response as is, touching no registers and
 * leaving Report unchanged. GetCurrentTotals copies the last report totals held by the client.
 */
using System;
using DradaRex.Constants.Enums;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Core.CloudOperations;

internal class CloudZReportOperation : CloudOperation
{
  private readonly CashboxFiscalRegister _state;
  private readonly CashboxCloudClient _apiClient;
  private readonly ZReportShiftState _session;
  private readonly CloudOperationRegisters _registers;

  public ReportResponse Report { get; private set; }

  public CloudZReportOperation(CashboxFiscalRegister state, CashboxCloudClient apiClient, CloudOperationRegisters registers, ZReportShiftState session)
  {
    _state = state;
    _apiClient = apiClient;
    _registers = registers;
    _session = session;
  }

  public ApiResult CloseShift()
  {
    if (_session.IsRegisterShiftOpen())
      _state.feobdi.igsnph();
    CloudZReportRequest request = new CloudZReportRequest();
    // Unique number and token come from the state's client data, not from _apiClient.
    request.CashboxUniqueNumber = _state.feobdi.hnlvmw.pvcwpe.ReportCashboxUniqueNumber;
    request.Token = _state.feobdi.hnlvmw.pvcwpe.CurrentSessionToken;
    request.OfflineDate = DateTime.Now;
    request.ExternalCheckNumber = this.CloudOperations();
    CloudApiResult<ReportResponse> response = _apiClient.nkljgj(request);
    if (response.donugd())
      return response;
    response.Data.Type = ReportTypeEnum.ZReport;
    _registers.wkdqeh(response.Data.EndNonNullable.Sell, response.Data.EndNonNullable.Buy, response.Data.EndNonNullable.ReturnSell, response.Data.EndNonNullable.ReturnBuy);
    _registers.wkdqeh(DocumentRegisterKind.xplprm);
    Report = response.Data;
    return response;
  }

  public SumRegister GetCurrentTotals()
  {
    return new SumRegister()
    {
      Sell = _apiClient.pvcwpe.LastReportSellTotal,
      Buy = _apiClient.pvcwpe.LastReportBuyTotal,
      ReturnSell = _apiClient.pvcwpe.LastReportReturnSellTotal,
      ReturnBuy = _apiClient.pvcwpe.LastReportReturnBuyTotal
    };
  }
}
