/*
 * Requests an X report from the cloud client and keeps it in Report. CreateXReport first passes a
 * register lookup to _registers.wkdqeh. It then builds the request from the client's pvcwpe data,
 * with a new GUID as the external number. When donugd() is false the response is marked XReport
 * and stored; otherwise the first error's text is thrown as InvalidOperationException.
 */
using System;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL.Entities.Registers;
using DradaRex.PrintModule.Devices;

namespace DradaRex.PrintModule.Core.CloudOperations;

internal class CloudXReportOperation : CloudOperation
{
  private readonly CashboxCloudClient _apiClient;
  private readonly CloudOperationRegisters _registers;
  private readonly EmulatorCashboxRepository _cashboxState;

  public CloudXReportOperation(CashboxCloudClient apiClient, CloudOperationRegisters registers, EmulatorCashboxRepository cashboxState)
  {
    _apiClient = apiClient;
    _registers = registers;
    _cashboxState = cashboxState;
  }

  public ReportResponse Report { get; private set; }

  public void CreateXReport()
  {
    OperationRegister operationRegister = _registers.wkdqeh<OperationRegister>((Func<CloudOperationRegisters, OperationRegister>) (registers => registers.bqr<OperationRegister>(registers.RegisterNumbers.epkrkx(DocumentSection.aroyge, DocumentRegisterKind.xplpro))), (ushort) 1);
    CloudXReportRequest request = new CloudXReportRequest();
    request.CashboxUniqueNumber = _apiClient.pvcwpe.ReportCashboxUniqueNumber;
    // Local clock at request time.
    request.OfflineDate = DateTime.Now;
    request.Token = _apiClient.pvcwpe.CurrentSessionToken;
    request.ExternalCheckNumber = this.CloudOperations();
    CloudApiResult<ReportResponse> response = _apiClient.nkljgj(request);
    if (!response.donugd())
    {
      response.Data.Type = ReportTypeEnum.XReport;
      Report = response.Data;
      return;
    }
    CloudOperation.CloudOperations(response.Errors.First<ErrorItem>().ToString());
  }
}
