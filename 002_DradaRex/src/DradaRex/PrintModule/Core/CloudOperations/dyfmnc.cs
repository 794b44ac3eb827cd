using System;

namespace DradaRex.PrintModule.Core.CloudOperations;

internal class dyfmnc : CloudOperation
{
  private readonly CashboxCloudClient _apiClient;

  public dyfmnc(CashboxCloudClient apiClient) => _apiClient = apiClient;

  public bool IsOfflineActive
  {
    get
    {
      if (!OfflineStart.HasValue)
        return false;
      if (OfflineEnd.HasValue)
        return false;
      TimeSpan elapsed = DateTime.Now.Subtract(OfflineStart.Value);
      return elapsed.TotalHours <= 24.0;
    }
  }

  public bool IsOnline
  {
    get
    {
      if (IsOfflineActive)
        return false;
      if (OfflineStart.HasValue)
        return OfflineEnd.HasValue;
      return true;
    }
  }

  public bool IsOfflineExpired
  {
    get
    {
      if (IsOnline)
        return false;
      return OfflineStart.HasValue && DateTime.Now.Subtract(OfflineStart.Value).TotalHours > 24.0;
    }
  }

  public ushort SequenceNumber => (ushort) _apiClient.CurrentState.DocumentNumber;

  public DateTime? OfflineStart => _apiClient.pvcwpe.OfflineStart;

  public DateTime? OfflineEnd => _apiClient.pvcwpe.OfflineEnd;
}
