/*
 * Describes a reply header as one raw byte followed by four typed blocks, and defines the type
 * used for the third block. HeaderInfo only stores what callers assign; nothing here parses bytes
 * into it. HeaderControlArea_02 pairs a SensorStatus value with thirteen numbered flags.
 */
namespace DradaRex.PrintModule.Devices
{
    /// <summary>
    /// Block numbering is offset from the type names: block 2 holds HeaderControlArea_01, block 3
    /// holds HeaderControlArea_02, and so on up to block 5.
    /// </summary>
    class HeaderInfo
    {
        /// <summary>
        /// The first block is kept as an undecoded byte, unlike the other four, which are typed
        /// objects.
        /// </summary>
        byte _controlAreaBlock1;

        public byte controlAreaBlock1
        {
            get { return _controlAreaBlock1; }
            set { _controlAreaBlock1 = value; }
        }

        HeaderControlArea_01 _controlAreaBlock2;

        public HeaderControlArea_01 controlAreaBlock2
        {
            get { return _controlAreaBlock2; }
            set { _controlAreaBlock2 = value; }
        }

        /// <summary>
        /// HeaderControlArea_02 is a class, so this field is null on a new HeaderInfo until a
        /// caller assigns it.
        /// </summary>
        HeaderControlArea_02 _controlAreaBlock3;

        public HeaderControlArea_02 controlAreaBlock3
        {
            get { return _controlAreaBlock3; }
            set { _controlAreaBlock3 = value; }
        }

        HeaderControlArea_03 _controlAreaBlock4;

        public HeaderControlArea_03 controlAreaBlock4
        {
            get { return _controlAreaBlock4; }
            set { _controlAreaBlock4 = value; }
        }

        HeaderControlArea_04 _controlAreaBlock5;

        public HeaderControlArea_04 controlAreaBlock5
        {
            get { return _controlAreaBlock5; }
            set { _controlAreaBlock5 = value; }
        }
    };

    /// <summary>
    /// Thirteen flags named only by number, flag01 to flag13, plus the paper sensor state; all
    /// flags start false.
    /// </summary>
    class HeaderControlArea_02
    {
        /// <summary>
        /// Typed as SensorStatus rather than bool, unlike every other member of this class.
        /// </summary>
        SensorStatus _paperSensor;
        bool _flag01;
        bool _flag02;
        bool _flag03;
        bool _flag04;
        bool _flag05;
        bool _flag06;
        bool _flag07;
        bool _flag08;
        bool _flag09;
        bool _flag10;
        bool _flag11;
        bool _flag12;
        bool _flag13;

        public SensorStatus paperSensor
        {
            get { return _paperSensor; }
            set { _paperSensor = value; }
        }

        public bool flag01
        {
            get { return _flag01; }
            set { _flag01 = value; }
        }

        public bool flag02
        {
            get { return _flag02; }
            set { _flag02 = value; }
        }

        public bool flag03
        {
            get { return _flag03; }
            set { _flag03 = value; }
        }

        public bool flag04
        {
            get { return _flag04; }
            set { _flag04 = value; }
        }

        public bool flag05
        {
            get { return _flag05; }
            set { _flag05 = value; }
        }

        public bool flag06
        {
            get { return _flag06; }
            set { _flag06 = value; }
        }

        public bool flag07
        {
            get { return _flag07; }
            set { _flag07 = value; }
        }

        public bool flag08
        {
            get { return _flag08; }
            set { _flag08 = value; }
        }

        public bool flag09
        {
            get { return _flag09; }
            set { _flag09 = value; }
        }

        public bool flag10
        {
            get { return _flag10; }
            set { _flag10 = value; }
        }

        public bool flag11
        {
            get { return _flag11; }
            set { _flag11 = value; }
        }

        public bool flag12
        {
            get { return _flag12; }
            set { _flag12 = value; }
        }

        public bool flag13
        {
            get { return _flag13; }
            set { _flag13 = value; }
        }
    };
}
