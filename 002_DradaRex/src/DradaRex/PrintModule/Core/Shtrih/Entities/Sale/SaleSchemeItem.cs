namespace DradaRex.PrintModule.Core.Shtrih.Entities.Sale
{
    /// <summary>
    /// Налог в схеме продажи позиции: группа и ставка НДС, сумма налога, стоимость без налогов других групп.
    /// </summary>
    internal class SaleSchemeItem
    {
        /// <summary>Налоговая группа ФР</summary>
        public byte RawVATGroup { get; set; }

        /// <summary>Ставка НДС, %; null — без НДС</summary>
        public int? VATRate { get; set; }

        /// <summary>Сумма НДС</summary>
        public decimal VATPrice { get; set; }

        /// <summary>Стоимость, от которой взят НДС</summary>
        public decimal ItemFullCost { get; set; }

        /// <summary>НДС со знаком операции</summary>
        public decimal ItemInformationToVat { get; set; }
    }
}
