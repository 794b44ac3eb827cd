using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Tags;
using DradaRex.Utils.Dictionaries;

namespace DradaRex.PrintModule.Core.Shtrih.Information
{
    /// <summary>
    /// Сведения регистрации ФР: его таблицы налоговых групп (<see cref="TaxTable"/>) и отделов (<see cref="DepartmentTable"/>).
    /// </summary>
    internal class RegInformation
    {
        private readonly List<object> _tables = new List<object>();

        public RegInformation(ShtrihDevice device)
        {
            _tables.Add(new TaxTable(device));
            _tables.Add(new DepartmentTable());
        }

        /// <summary>Таблица указанного вида</summary>
        public T GetTable<T>()
        {
            return _tables.OfType<T>().Single();
        }
    }

    /// <summary>Налоговые группы ФР 1–4 с их ставками (теги чека ФР)</summary>
    internal class TaxTable : IEnumerable<TaxTypes>
    {
        private readonly ShtrihDevice _device;

        public TaxTable(ShtrihDevice device)
        {
            _device = device;
        }

        public IEnumerator<TaxTypes> GetEnumerator()
        {
            return _device.Tags.GetTags<TaxTypes>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Отделы ФР 1–16</summary>
    internal class DepartmentTable : DepartmentSettings
    {
    }

    /// <summary>Сведения об устройстве ФР: версия ФФД</summary>
    internal class FrDeviceInfo
    {
        public FFDVersion FFDVersion { get; set; }
    }

    /// <summary>Версия ФФД ФР: с 1.05 суммы позиций округляются до копеек</summary>
    internal class FFDVersion
    {
        public static readonly Version V105 = new Version(1, 5);

        public FFDVersion(Version version, decimal priceDivisor)
        {
            Version = version;
            PriceDivisor = priceDivisor;
        }

        public Version Version { get; private set; }

        public bool UsingFFD105
        {
            get { return Version >= V105; }
        }

        /// <summary>Во сколько раз цена в кадре больше цены в рублях</summary>
        public decimal PriceDivisor { get; private set; }
    }
}
