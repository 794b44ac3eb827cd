namespace DradaRex.PrintModule.Core.Shtrih.Fr.Commands
{
    using System;
    using Devices;
    using Interceptors;
    using DradaRex.PrintModule.Core.Shtrih.Enums;
    using DradaRex.Utils;

    [Command(17, "Запрос состояния ФР", InterceptorType.None, "1.12")]
    internal class GetFrStatusCommand : ShtrihCommandBase<GetFrStatusResult>
    {
        public string OperatorMinVersion { get { return Resources.FrDescription.Item2; } }
        public ushort OperatorMinVersionNumber { get { return 19018; } }
        public DateTime OperatorMinVersionReleaseDate { get { return new DateTime(2020, 2, 13); } }

        public string SysAdminMinVersion { get { return Resources.FrDescription.Item2; } }
        public ushort SysAdminMinVersionNumber { get { return 19018; } }
        public DateTime SysAdminMinVersionReleaseDate { get { return new DateTime(2020, 2, 13); } }

        public byte Code { get { return 0; } }

        public GetFrStatusCommand(AsyncCommunicationQuery query, Status status)
            : base(query, status)
        {
            PossibleDeviceStates.AddItem(FrDeviceState.hasNoCriticalDeviceError);
            PossibleDeviceStates.Remove(FrDeviceState.needsUpdateFirmware);
        }

        protected override void CorrectCommonStatusByResult()
        {
            base.CorrectCommonStatusByResult();
            if (_status.TheDeviceStatus.Singles == FrDeviceState.isInExtendedModeOrDataFormatIsDamaged)
                _resultStatus = _status.ToResultStatus();
        }

        protected override void ValidateCommonStatusByCompatibility(Status status)
        {
            Logger.Warn(string.Format(Resources.MessagesEntries.YourDriverHasAnObsoleteAndItIsInadmissible, _status.DeviceName, _status.DeviceOperatorMinVersion, _status.DeviceOperatorMinVersionNumber, _status.DeviceOperatorMinVersionReleaseDate, _status.DeviceVersion));
        }
    }
}
