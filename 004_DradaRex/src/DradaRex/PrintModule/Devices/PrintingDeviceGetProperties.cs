/*
 * Declares three flag holders of the same shape: three named flags followed by five named by
 * position, bit3 through bit7, for eight in all. Each is a plain get/set bag with no logic, and no
 * code here reads a device byte into it. Every flag starts false and keeps whatever the caller
 * last assigned.
 */
namespace DradaRex.PrintModule.Devices
{
    /// <summary>
    /// Flags about the paper counter, paper location and printer process; only these three have
    /// descriptive names.
    /// </summary>
    class PaperSensorStatus
    {
        bool _paperCounterInitialized;
        bool _paperLocationProperlySet;
        bool _printerProcessBusy;
        /// <summary>
        /// The positional fields bit3 to bit7 carry no meaning in this code beyond the index in
        /// their names.
        /// </summary>
        bool _bit3;
        bool _bit4;
        bool _bit5;
        bool _bit6;
        bool _bit7;

        public bool paperCounterInitialized
        {
            get { return _paperCounterInitialized; }
            set { _paperCounterInitialized = value; }
        }

        public bool paperLocationProperlySet
        {
            get { return _paperLocationProperlySet; }
            set { _paperLocationProperlySet = value; }
        }

        public bool printerProcessBusy
        {
            get { return _printerProcessBusy; }
            set { _printerProcessBusy = value; }
        }

        public bool bit3
        {
            get { return _bit3; }
            set { _bit3 = value; }
        }

        public bool bit4
        {
            get { return _bit4; }
            set { _bit4 = value; }
        }

        public bool bit5
        {
            get { return _bit5; }
            set { _bit5 = value; }
        }

        public bool bit6
        {
            get { return _bit6; }
            set { _bit6 = value; }
        }

        public bool bit7
        {
            get { return _bit7; }
            set { _bit7 = value; }
        }
    };

    /// <summary>
    /// Holds three named load and voltage flags plus positional bit3 to bit7; instances share
    /// nothing, so two readings can be kept side by side.
    /// </summary>
    class MotorDriveVoltageStatus
    {
        bool _lowSpeedLoad;
        bool _highSpeedLoad;
        bool _highVoltageUnsupplied;
        bool _bit3;
        bool _bit4;
        bool _bit5;
        bool _bit6;
        bool _bit7;

        public bool lowSpeedLoad
        {
            get { return _lowSpeedLoad; }
            set { _lowSpeedLoad = value; }
        }

        public bool highSpeedLoad
        {
            get { return _highSpeedLoad; }
            set { _highSpeedLoad = value; }
        }

        public bool highVoltageUnsupplied
        {
            get { return _highVoltageUnsupplied; }
            set { _highVoltageUnsupplied = value; }
        }

        public bool bit3
        {
            get { return _bit3; }
            set { _bit3 = value; }
        }

        public bool bit4
        {
            get { return _bit4; }
            set { _bit4 = value; }
        }

        public bool bit5
        {
            get { return _bit5; }
            set { _bit5 = value; }
        }

        public bool bit6
        {
            get { return _bit6; }
            set { _bit6 = value; }
        }

        public bool bit7
        {
            get { return _bit7; }
            set { _bit7 = value; }
        }
    };

    /// <summary>
    /// Despite the name, holds booleans rather than counts: three flags for feeding, partial-cut
    /// and full-cut motor operations, then bit3 to bit7.
    /// </summary>
    class Low_SpeedHistoryCount
    {
        bool _motorOperationForPaperFeeding;
        bool _motorOperationForPartialPaperCut;
        bool _motorOperationForFullPaperCut;
        bool _bit3;
        bool _bit4;
        bool _bit5;
        bool _bit6;
        bool _bit7;

        public bool motorOperationForPaperFeeding
        {
            get { return _motorOperationForPaperFeeding; }
            set { _motorOperationForPaperFeeding = value; }
        }

        public bool motorOperationForPartialPaperCut
        {
            get { return _motorOperationForPartialPaperCut; }
            set { _motorOperationForPartialPaperCut = value; }
        }

        public bool motorOperationForFullPaperCut
        {
            get { return _motorOperationForFullPaperCut; }
            set { _motorOperationForFullPaperCut = value; }
        }

        /// <summary>
        /// As in the other two classes, the positional flags follow the named ones, so a given bit
        /// index in a name lines up across all three types.
        /// </summary>
        public bool bit3
        {
            get { return _bit3; }
            set { _bit3 = value; }
        }

        public bool bit4
        {
            get { return _bit4; }
            set { _bit4 = value; }
        }

        public bool bit5
        {
            get { return _bit5; }
            set { _bit5 = value; }
        }

        public bool bit6
        {
            get { return _bit6; }
            set { _bit6 = value; }
        }

        public bool bit7
        {
            get { return _bit7; }
            set { _bit7 = value; }
        }
    };
}
