using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses;

namespace DradaRex.PrintModule.Devices
{
    class ShtrihValueProvider0310 : ShtrihBaseValueProvider
    {
        public ShtrihValueProvider0310(Shtrih_FR fiskalnik): base(fiskalnik) { }
        protected override PrinterInfo GetModelInfo(byte version)
        {
            switch (version)
            {
                case 1:
                    return new ShtrihmPrinterInfo(432, 12, 25);
                case 2:
                    return new ShtrihmPrinterInfo(432, 24, 45);
                case 3:
                    return new ShtrihmPrinterInfo(432, 12, 12);
                case 4:
                    return new ShtrihmPrinterInfo(432, 24, 25);
                case 5:
                    return new ShtrihmPrinterInfo(400, 10, 19);
                case 6:
                    return new ShtrihmPrinterInfo(432, 12, 25);
                case 7:
                    return new ShtrihmPrinterInfo(432, 12, 25);

                default:
                    throw new System.NotSupportedException();
            }

        }
        protected override bool CheckRTC()
        {
            return query.CheckRealTimeClockError(3, 1,25)[0] == 1;
        }

        protected override byte GetPrinterType()
        {
            return 4;
        }
    }
}
