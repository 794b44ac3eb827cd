using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Storage.Tables.Data
{
    [Serializable]
    internal class TablesData
    {
        public TablesData()
        {
            this.Tables = new List<Table>();
        }

        public EmulatorModelEnum EmulatorModel { get; set; }
        public List<Table> Tables { get; set; }
    }
}
