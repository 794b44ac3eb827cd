using System;
using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core
{
  internal class ServiceParameters
  {
    public WorkModeEnum WorkMode { set; get; }
    public int QueueSize { set; get; }
    public bool IsOnline { set; get; }
    public DateTime? ModeChangedDateTime { set; get; }
  }
}
