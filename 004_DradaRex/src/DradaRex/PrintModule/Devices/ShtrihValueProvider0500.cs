using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses;

namespace DradaRex.PrintModule.Devices
{
    class ShtrihValueProvider0500 : ShtrihBaseValueProvider
    {
        public ShtrihValueProvider0500(Shtrih_FR fiskalnik): base(fiskalnik) { }

        protected override PrinterInfo GetModelInfo(byte version)
        {
            switch (version)
            {
                case 1:
                    return new ShtrihmPrinterInfo(576, 12, 41);
                case 2:
                    return new ShtrihmPrinterInfo(576, 24, 77);
                case 3:
                    return new ShtrihmPrinterInfo(576, 12, 29);
                case 4:
                    return new ShtrihmPrinterInfo(576, 24, 41);
                case 5:
                    return new ShtrihmPrinterInfo(570, 10, 26);
                case 6:
                    return new ShtrihmPrinterInfo(576, 12, 41);
                case 7:
                    return new ShtrihmPrinterInfo(576, 12, 41);
                default:
                    throw new System.NotSupportedException();
            }

        }
        protected override bool CheckRTC()
        {
            return query.CheckRealTimeClockError(3, 1,21)[0] == 1;
        }

        protected override byte GetPrinterType()
        {
            return 5;
        }
    }
}
