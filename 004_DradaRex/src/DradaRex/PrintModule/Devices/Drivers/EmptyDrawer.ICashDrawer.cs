namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>Ящика нет: открытие ничего не делает</summary>
    internal partial class EmptyDrawer : ICashDrawer
    {
        public void Initialize()
        {
        }

        public void wftrst(byte pin)
        {
            Open(pin);
        }
    }
}
