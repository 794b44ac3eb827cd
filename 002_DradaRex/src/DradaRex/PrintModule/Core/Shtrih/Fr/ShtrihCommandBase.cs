/*
 * Answers the register's status request. A command checks the operator, reads the device state
 * into a Status, and builds a GetFrStatusResult, which it packs into the reply bytes. Execute sets
 * the order: BeginRequest, operator lookup, Status.Read, the optional compatibility hook, a filter
 * by PossibleDeviceStates, the CorrectCommonStatusByResult hook, then ToBytes. Status keeps the
 * device it read, so ToResultStatus can later take the other fields from that same device;
 * ToResultStatus therefore needs Read to have run first. Subclasses shape the answer only through
 * the state list and the two virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Fr
{
    /// <summary>
    /// Устройство, у которого команда семейства запросов состояния спрашивает его состояние.
    /// </summary>
    internal abstract class AsyncCommunicationQuery : DeviceContext
    {
    }

    /// <summary>
    /// Общее состояние устройства.
    /// </summary>
    internal enum FrDeviceState
    {
        hasNoCriticalDeviceError,
        needsUpdateFirmware,
        isInExtendedModeOrDataFormatIsDamaged
    }

    /// <summary>
    /// Состояние устройства одним значением.
    /// </summary>
    internal class DeviceStatus
    {
        public FrDeviceState Singles { get; set; }
    }

    /// <summary>
    /// Состояние ФР, о котором спрашивает запрос: читается с устройства перед ответом (<see cref="Read"/>).
    /// </summary>
    internal abstract class Status : ProtocolFrame
    {
        /// <summary>
        /// Read sets this and ToResultStatus uses it. Until Read runs it is null, so calling
        /// ToResultStatus first fails on it.
        /// </summary>
        private ShtrihDevice _device;

        public DeviceStatus TheDeviceStatus { get; private set; }

        public string DeviceName { get; private set; }

        public string DeviceVersion { get; private set; }

        public ushort DeviceVersionNumber { get; private set; }

        public string DeviceOperatorMinVersion { get; private set; }

        public ushort DeviceOperatorMinVersionNumber { get; private set; }

        public DateTime DeviceOperatorMinVersionReleaseDate { get; private set; }

        /// <summary>Читает состояние устройства</summary>
        public void Read(ShtrihDevice device)
        {
            _device = device;
            var metrics = device.DeviceMetrics;
            // Read always reports hasNoCriticalDeviceError, so a command answers only if that
            // value is in its PossibleDeviceStates.
            TheDeviceStatus = new DeviceStatus { Singles = FrDeviceState.hasNoCriticalDeviceError };
            // The name and version text come from the shared resource pair, and the numeric build
            // comes from the device metrics.
            DeviceName = Interceptors.Resources.FrDescription.Item1;
            DeviceVersion = Interceptors.Resources.FrDescription.Item2;
            DeviceVersionNumber = metrics.FirmwareBuild;
            // The operator minimum fields take the same text and build as the device version, and
            // their release date comes from metrics.DeviceFirmwareDate.
            DeviceOperatorMinVersion = Interceptors.Resources.FrDescription.Item2;
            DeviceOperatorMinVersionNumber = metrics.FirmwareBuild;
            DeviceOperatorMinVersionReleaseDate = metrics.DeviceFirmwareDate;
        }

        /// <summary>Ответ на запрос состояния из прочитанного состояния</summary>
        public GetFrStatusResult ToResultStatus()
        {
            // Metrics are read again from the stored device, so document number, mode, shift and
            // the other fields show the device as it is at this call, not at Read. OperatorNumber
            // stays 0 here and Execute fills it in.
            var metrics = _device.DeviceMetrics;
            return new GetFrStatusResult {
                FirmwareVersion = DeviceVersion,
                FirmwareBuild = DeviceVersionNumber,
                FirmwareDate = metrics.DeviceFirmwareDate,
                DocumentNumber = metrics.DocumentNumber,
                Flags = (ushort)metrics,
                Mode = metrics.Mode,
                SubMode = (byte)metrics,
                DateTime = _device.DeviceState.CasheboxManager.StatePOS.CurrentDateTime,
                SerialNumber = metrics.SerialNumber,
                ShiftNumber = metrics.ShiftNumber,
                Inn = metrics.Inn
            };
        }
    }

    /// <summary>
    /// Ответ на запрос состояния ФР (0x11).
    /// </summary>
    internal class GetFrStatusResult
    {
        public byte OperatorNumber { get; set; }
        public string FirmwareVersion { get; set; }
        public ushort FirmwareBuild { get; set; }
        public DateTime FirmwareDate { get; set; }
        public ushort DocumentNumber { get; set; }
        /// <summary>
        /// Sixteen flag bits, which ToBytes writes as two bytes.
        /// </summary>
        public ushort Flags { get; set; }
        public byte Mode { get; set; }
        public byte SubMode { get; set; }
        public DateTime DateTime { get; set; }
        public uint SerialNumber { get; set; }
        public ushort ShiftNumber { get; set; }
        /// <summary>
        /// Only six of its eight bytes reach the reply.
        /// </summary>
        public ulong Inn { get; set; }

        /// <summary>Данные ответа по протоколу: оператор, ПО ФР, документ, флаги, режимы, ПО ФП, дата и время, заводской номер, смена, ИНН</summary>
        public byte[] ToBytes()
        {
            // The version text is padded or cut to exactly two ASCII characters: a missing version
            // becomes two spaces, "A" becomes "A ", and "ABC" becomes "AB".
            var version = Encoding.ASCII.GetBytes((FirmwareVersion ?? "").PadRight(2).Substring(0, 2));
            // Field order and widths make up the reply layout, 46 bytes in all. Version, build and
            // firmware date are written twice, once for the device firmware and once for the
            // fiscal memory firmware.
            var bytes = new List<byte> { OperatorNumber };
            bytes.AddRange(version);
            // BitConverter uses the machine's byte order, which puts the low byte first on
            // little-endian hardware.
            bytes.AddRange(BitConverter.GetBytes(FirmwareBuild));
            bytes.AddRange(Date(FirmwareDate));
            bytes.Add(1);                                       // номер в зале
            bytes.AddRange(BitConverter.GetBytes(DocumentNumber));
            bytes.AddRange(BitConverter.GetBytes(Flags));
            bytes.Add(Mode);
            bytes.Add(SubMode);
            bytes.Add(1);                                       // порт ФР
            bytes.AddRange(version);                            // ПО ФП
            bytes.AddRange(BitConverter.GetBytes(FirmwareBuild));
            bytes.AddRange(Date(FirmwareDate));
            bytes.AddRange(Date(DateTime));
            bytes.AddRange(new[] { (byte)DateTime.Hour, (byte)DateTime.Minute, (byte)DateTime.Second });
            bytes.Add(0);                                       // флаги ФП
            bytes.AddRange(BitConverter.GetBytes(SerialNumber));
            bytes.AddRange(BitConverter.GetBytes(ShiftNumber));
            bytes.AddRange(BitConverter.GetBytes((ushort)0));  // свободных записей ФП
            bytes.Add(0);                                       // перерегистраций
            bytes.Add(0);                                       // оставшихся перерегистраций
            // GetBytes gives eight bytes and Take(6) keeps the first six, which is the low-order
            // part of the number on little-endian hardware.
            bytes.AddRange(BitConverter.GetBytes(Inn).Take(6));
            return bytes.ToArray();
        }

        private static byte[] Date(DateTime date)
        {
            // Day, month and a two-digit year. The year is taken modulo 100, so only its last two
            // digits are sent.
            return new[] { (byte)date.Day, (byte)date.Month, (byte)(date.Year % 100) };
        }
    }

    /// <summary>
    /// Запрос состояния ФР: пароль оператора, чтение состояния устройства, проверка его состояния
    /// (<see cref="PossibleDeviceStates"/>) и совместимости, ответ.
    /// </summary>
    internal abstract class ShtrihCommandBase<TResult> : ShtrihCommand where TResult : GetFrStatusResult
    {
        protected readonly Status _status;
        /// <summary>
        /// Holds the answer between the filter step and CorrectCommonStatusByResult, so an override
        /// can read, change or replace it. Null means the command is not supported in the current
        /// state.
        /// </summary>
        protected GetFrStatusResult _resultStatus;

        protected ShtrihCommandBase(AsyncCommunicationQuery query, Status status)
            : base((ShtrihDevice)query, (ShtrihCommandStruct)status)
        {
            _status = status;
            // Starts empty, so unless a subclass adds states the filter in Execute finds no match
            // and every call ends with CommandNotSupported.
            PossibleDeviceStates = new List<FrDeviceState>();
        }

        /// <summary>Состояния устройства, в которых команда отвечает</summary>
        protected List<FrDeviceState> PossibleDeviceStates { get; private set; }

        public override ShtrihCommandStruct Execute()
        {
            // Device.BeginRequest receives the request before GetInt32 reads any value from it.
            Device.BeginRequest(Request);
            byte? operatorNumber;
            try
            {
                // FindOperator returns null when no operator matches the value read. If it throws
                // ShtrihCommandException instead, that exception's code becomes the reply.
                operatorNumber = Device.FindOperator(Device.GetInt32());
            }
            catch (ShtrihCommandException e)
            {
                return new ShtrihCommandStruct(Request, e.ResultCode);
            }
            if (operatorNumber == null)
                return new ShtrihCommandStruct(Request, ResultCode.InvalidPassword);

            _status.Read(Device);
            // The compatibility hook runs only when the device version number is lower than the
            // required minimum.
            if (_status.DeviceVersionNumber < _status.DeviceOperatorMinVersionNumber)
                ValidateCommonStatusByCompatibility(_status);
            _resultStatus = PossibleDeviceStates.Contains(_status.TheDeviceStatus.Singles) ? _status.ToResultStatus() : null;
            // Runs even when the filter produced null, so an override can supply an answer, or
            // clear one, before the null check below.
            CorrectCommonStatusByResult();
            if (_resultStatus == null)
                return new ShtrihCommandStruct(Request, ResultCode.CommandNotSupported);

            // The operator number is set after the hook, so the reply always carries the operator
            // found at the start.
            _resultStatus.OperatorNumber = operatorNumber.Value;
            return new ShtrihCommandStruct(Request, ResultCode.Ok, _resultStatus.ToBytes());
        }

        /// <summary>Уточняет ответ по состоянию устройства</summary>
        protected virtual void CorrectCommonStatusByResult()
        {
        }

        /// <summary>Вызывается, когда ПО устройства старше, чем нужно команде</summary>
        protected virtual void ValidateCommonStatusByCompatibility(Status status)
        {
        }
    }
}
