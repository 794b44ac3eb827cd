using System;

using DradaRex.Utils.UI.PropertyGrid;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions
{
    /// <summary>
    /// Настройки шрифта
    /// </summary>
    class CharConfig : ExpandableObject
    {
        /// <summary>
        /// Количество символов в строке
        /// </summary>
        [GlobalizedProperty("CountInLine", ResourceName = "CountInLineDescription", ResourceType = typeof(Resources.NameResource))]
        public int CountInLine { get; set; }

        /// <summary>
        /// Высота символа
        /// </summary>
        [GlobalizedProperty("Height", ResourceName = "HeightDescription", ResourceType = typeof(Resources.NameResource))]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(24)]
        public int Height { get; set; }

        /// <summary>
        /// Инициализация пустого экземпляра класса
        /// </summary>
        public CharConfig()
        {
            Height = 24;
            CountInLine = 48;
        }

        /// <summary>
        /// Инициализация экземпляра класса с указанными значениями настроек
        /// </summary>
        /// <param name="countInLine">Количество символов в строке</param>
        /// <param name="height">Высота символа</param>
        public CharConfig(int countInLine, int height)
        {
            CountInLine = countInLine;
            Height = height;
        }

        /// <summary>
        /// Текстовое описание настроек
        /// </summary>
        /// <returns>Текстовое описание настроек</returns>
        public override string ToString()
        {
            return String.Format(Resources.CommonResource.CharSymbolsAndHeight, CountInLine, Height);
        }
    }
}
