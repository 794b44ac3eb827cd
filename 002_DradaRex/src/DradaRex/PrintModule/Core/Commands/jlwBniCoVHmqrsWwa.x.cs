using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.Commands
{
    internal class XReportCommand : DeviceCommandBase
    {
        public override byte Address => 0;
        public override byte Reserved => 0;
        public override byte CommandGroup => 1;
        public override byte CommandCode => 16;
        public override byte DataLength => 4;
        public override byte Flags => 0;
        public override string CommandText => DradaRex.Utils.ByteExtensions.vagdnfApppWyzoqtKUcNH(Constants.Device.XReportCommand);
    }
}
