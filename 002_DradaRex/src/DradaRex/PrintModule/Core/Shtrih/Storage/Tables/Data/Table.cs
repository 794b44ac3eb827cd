using System;
using System.Collections.Generic;

namespace DradaRex.PrintModule.Core.Shtrih.Storage.Tables.Data
{
    [Serializable]
    internal class Table
    {
        public Table()
        {
            Rows = new List<TableRow>();
        }

        public byte Number { get; set; }
        public List<TableRow> Rows { get; set; }
    }
    [Serializable]
    internal class TableField
    {
        public byte Number { get; set; }
        public byte[] Value { get; set; }
        public string Code { get; set; }
    }
    [Serializable]
    internal class TableRow
    {
        public TableRow() : base()
        {
            Fields = new List<TableField>();
        }

        public ushort Number { get; set; }
        public List<TableField> Fields { get; set; }
    }
}
