namespace DradaRex.PrintModule
{
    static class PrintCommandId
    {
        public const byte CancelTransaction = 38;
        public const byte CommitTransaction = 39;
        public const byte OpenTransaction = 42;
        public const byte CutPaper = 44;
        public const byte ApplyAutoPrintMode = 46;
        public const byte GetPrintedState = 74;
        public const byte Print = 80;
        public const byte GetStatus = 90;
        public const byte OpenDrawer = 106;
        public const byte PrintBarCodeWithCallback = 127;
        public const byte DownloadBitmap = 203;
        public const byte DividePaper = 253;
        public const byte SetLineTypeModel = 255;
    }
}
