namespace DradaRex.PrintModule.Devices
{
    internal class ShtrihFirmwareInfo
    {
        private ushort _build;
        private byte _day;
        private byte _month;
        private byte _year;
        public ushort Build
        {
            get { return _build;  }
            set { _build = value;  }
        }
        public byte Day
        {
            get { return _day;  }
            set { _day = value;  }
        }
        public byte Month
        {
            get { return _month;  }
            set { _month = value;  }
        }
        public byte Year
        {
            get { return _year;  }
            set { _year = value;  }
        }
    }
}
