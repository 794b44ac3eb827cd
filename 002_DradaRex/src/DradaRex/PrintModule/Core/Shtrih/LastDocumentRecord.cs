namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Таблица 2: сведения о последнем документе, которые перехватчик MasterPOS + Mellerix пишет для POS-программы
    /// (она читает их командой 0x1F). Строки 1 и 2; перехватчик пишет в строку 2.
    /// </summary>
    internal class LastDocumentRecord : ShtrihRecord
    {
        public LastDocumentRecord()
        {
            for (byte number = 1; number <= 2; ++number)
            {
                RowsByNumber.Add(number, new LastDocumentRow(this, number));
            }
        }
    }

    /// <summary>Строка таблицы 2: четыре текстовых поля, 20–23</summary>
    internal class LastDocumentRow : FrTableRow
    {
        public LastDocumentRow(ITableRowOwner owner, byte number)
            : base(owner, number)
        {
            prvhil(20, "Номер документа", 64, string.Empty);
            prvhil(21, "Время документа", 64, string.Empty);
            prvhil(22, "Регистрационный номер", 64, string.Empty);
            prvhil(23, "Заводской номер", 64, string.Empty);
        }
    }
}
