using System.Collections.Generic;
using System.Linq;

namespace DradaRex.Utils.Dictionaries
{
    /// <summary>Отдел ФР и его налоговая группа</summary>
    internal class Department
    {
        public byte Number { get; set; }

        /// <summary>Налоговая группа отдела</summary>
        public int Taxes { get; set; }
    }

    /// <summary>Отделы 1–16 эмулируемого ФР; налоговая группа каждого — 1</summary>
    internal class DepartmentSettings : List<Department>
    {
        public DepartmentSettings()
            : base(Enumerable.Range(1, 16).Select(number => new Department { Number = (byte)number, Taxes = 1 }))
        {
        }
    }
}
