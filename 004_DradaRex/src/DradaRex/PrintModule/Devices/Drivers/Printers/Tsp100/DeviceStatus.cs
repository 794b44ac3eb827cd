namespace DradaRex.PrintModule.Devices.Drivers.Printers.Tsp100
{
    /// <summary>
    /// Полное состояние принтера
    /// </summary>
    internal class DeviceStatus
    {
        private readonly PaperStatus __paper_status;
        private readonly UserStatus __user_status;
        private readonly RecoverableErrors __recoverable_errors;
        private readonly UnrecoverableErrors __unrecoverable_errors;

        public DeviceStatus(byte[] response)
        {
            this.__paper_status = new PaperStatus(response[2]);
            this.__user_status = new UserStatus(response[3]);
            this.__recoverable_errors = new RecoverableErrors(response[4]);
            this.__unrecoverable_errors = new UnrecoverableErrors(response[5]);
        }

        public PaperStatus PaperStatus
        {
            get { return this.__paper_status; }
        }

        public UserStatus UserStatus
        {
            get { return this.__user_status; }
        }

        public RecoverableErrors RecoverableErrors
        {
            get { return this.__recoverable_errors; }
        }

        public UnrecoverableErrors UnrecoverableErrors
        {
            get { return this.__unrecoverable_errors; }
        }
    }

    /// <summary>
    /// Состояние бумаги
    /// </summary>
    internal class PaperStatus : StatusByte
    {
        private readonly bool __paper_out;
        private readonly bool __near_paper_end;
        private readonly bool __ticket_present;
        private readonly bool __virtual_paper_end;
        private readonly bool __notch_not_found;

        public PaperStatus(byte value) : base(value)
        {
            this.__paper_out = this.IsBitSet(1);
            this.__near_paper_end = this.IsBitSet(4);
            this.__ticket_present = this.IsBitSet(32);
            this.__virtual_paper_end = this.IsBitSet(64);
            this.__notch_not_found = this.IsBitSet(128);
        }

        public bool PaperOut
        {
            get { return this.__paper_out; }
        }

        public bool NearPaperEnd
        {
            get { return this.__near_paper_end; }
        }

        public bool TicketPresent
        {
            get { return this.__ticket_present; }
        }

        public bool VirtualPaperEnd
        {
            get { return this.__virtual_paper_end; }
        }

        public bool NotchNotFound
        {
            get { return this.__notch_not_found; }
        }
    }

    /// <summary>
    /// Исправимые ошибки принтера
    /// </summary>
    internal class RecoverableErrors : StatusByte
    {
        private readonly bool __head_temperature_error;
        private readonly bool __communication_error;
        private readonly bool __black_mark_error;
        private readonly bool __power_supply_error;
        private readonly bool __parity_error;
        private readonly bool __command_error;
        private readonly bool __paper_jam;
        private readonly bool __presenter_error;

        public RecoverableErrors(byte value) : base(value)
        {
            this.__head_temperature_error = this.IsBitSet(1);
            this.__communication_error = this.IsBitSet(2);
            this.__black_mark_error = this.IsBitSet(4);
            this.__power_supply_error = this.IsBitSet(8);
            this.__parity_error = this.IsBitSet(16);
            this.__command_error = this.IsBitSet(32);
            this.__paper_jam = this.IsBitSet(64);
            this.__presenter_error = this.IsBitSet(128);
        }

        public bool HeadTemperatureError
        {
            get { return this.__head_temperature_error; }
        }

        public bool CommunicationError
        {
            get { return this.__communication_error; }
        }

        public bool BlackMarkError
        {
            get { return this.__black_mark_error; }
        }

        public bool PowerSupplyError
        {
            get { return this.__power_supply_error; }
        }

        public bool ParityError
        {
            get { return this.__parity_error; }
        }

        public bool CommandError
        {
            get { return this.__command_error; }
        }

        public bool PaperJam
        {
            get { return this.__paper_jam; }
        }

        public bool PresenterError
        {
            get { return this.__presenter_error; }
        }
    }
}
