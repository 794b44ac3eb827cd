using System.Collections.Generic;
using System.Windows.Forms;
using DradaRex.PrintModule.Window.UI;

namespace DradaRex.PrintModule.Window
{
    /// <summary>Элемент выпадающего списка окна настроек.</summary>
    internal class MemberSettings<T> : DisplayItem<T>
    {
        public MemberSettings(T item, string text) : base(item, text)
        {
        }
    }

    /// <summary>Выпадающие списки окна настроек.</summary>
    internal static class WinFormsExtensions
    {
        public static void CreateDictionary<T>(ComboBox comboBox, ICollection<DisplayItem<T>> items, T selected) => comboBox.BindDropDown(items, selected);

        public static T GetSelectedItem<T>(ComboBox comboBox) => comboBox.GetSelectedItem<T>();
    }
}
