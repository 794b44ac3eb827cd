namespace DradaRex.ServiceContracts.Devices
{
    /// <summary>Настройки кассы для печатных документов: реквизиты и вид Z-отчёта</summary>
    internal class DeviceConfiguration
    {
        public DeviceConfiguration()
        {
            Requisites = new DeviceRequisites();
        }

        public DeviceRequisites Requisites { get; set; }

        /// <summary>Краткий Z-отчёт: без секций, оплат и налогов</summary>
        public bool CompactZReport { get; set; }
    }

    /// <summary>Реквизиты кассы в заголовке документа</summary>
    internal class DeviceRequisites
    {
        public string Address { get; set; }

        /// <summary>ИНН (БИН) налогоплательщика</summary>
        public string Xin { get; set; }

        /// <summary>Заводской номер кассы</summary>
        public string SerialNumber { get; set; }

        /// <summary>Регистрационный номер кассы</summary>
        public string CodeSrc { get; set; }

        /// <summary>Текст заголовка Z-отчёта</summary>
        public string HeaderText { get; set; }

        /// <summary>Оператор фискальных данных</summary>
        public string OfdName { get; set; }
    }
}
