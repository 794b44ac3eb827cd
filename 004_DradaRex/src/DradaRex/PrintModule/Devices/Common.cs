using System;

namespace DradaRex.PrintModule.Devices
{
    class CodeTable : ExtendedEnum
    {
        public CodeTable(string value) : base(value, 255) { }
        public CodeTable(byte code, string value) : base(value, code) { }

        public byte Value
        {
            get
            {
                if (StringValue == null)
                    return 255;

                return (byte)Convert.ChangeType(StringValue, typeof(byte));
            }
        }
    }

    /// <summary>
    /// 印表機
    /// </summary>
    internal class Printer : SimplePrinter, IDisposable
    {
        private readonly Provider provider;
        private readonly Func<byte> getInternationalCharacterSet;
        private readonly Func<byte> getCharacterCodePage;
        private readonly Func<byte> getDefaultCharacterCodePage;
        private readonly StandardPrinterCommandSet commandSet;

        /// <summary>
        /// 建構式
        /// </summary>
        public Printer(Provider provider, Func<byte> getInterCharSet, Func<byte> getCharCodePage,
            Func<byte> getDefaultCharCodePage) 
        {
            this.provider = provider;
            getInternationalCharacterSet = getInterCharSet;
            getCharacterCodePage = getCharCodePage;
            getDefaultCharacterCodePage = getDefaultCharCodePage;
            commandSet = new StandardPrinterCommandSet(provider);
        }

        /// <summary>
        /// 開啟錢箱
        /// </summary>
        public void OpenCashDrawer(byte drawer)
        {
            commandSet.OpenCashDrawer();
        }

        #region IDisposable 成員

        public void Dispose()
        {
            commandSet.Dispose();
            provider.Dispose();
        }

        #endregion
    }
}
