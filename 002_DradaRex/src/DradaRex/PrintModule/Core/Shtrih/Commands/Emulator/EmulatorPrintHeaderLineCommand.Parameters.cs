using DradaRex.PrintModule.DAL.Entities;

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Emulator
{
    /// <summary>
    /// Параметры печати заголовка документа: наименование документа (30 байт, Windows-1251) и номер, который ему даёт ФР
    /// (регистр номера документа <c>op</c>: номер следующего документа); в ответе после кода ошибки — номер оператора.
    /// </summary>
    partial class EmulatorPrintHeaderLineCommand
    {
        protected override void DecodeParameters()
        {
            base.DecodeParameters();

            Header = TextEncoder.Decode(ReadBytes(30));
            op = Device.Buffer.Ops.Document;
            Number = (short)op.Value;
            Parameters = new HeaderLineData { Flags = Operator };
        }
    }
}
