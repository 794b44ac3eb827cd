using System.Collections.Generic;
using System.Windows.Forms;

namespace DradaRex.PrintModule.Window.UI
{
    public static partial class ComboBoxExtensions
    {
        /// <summary>Заполняет список и выбирает элемент со значением <paramref name="selected"/>.</summary>
        internal static void BindDropDown<T>(this ComboBox sender, ICollection<DisplayItem<T>> items, T selected)
        {
            sender.FillItems(items, selected);
            sender.SelectDefaultIfNone();
        }

        /// <summary>Заполняет список панели инструментов и выбирает элемент со значением <paramref name="selected"/>.</summary>
        internal static void BindDropDown<T>(this ToolStripComboBox sender, ICollection<DisplayItem<T>> items, T selected)
        {
            sender.FillItems(items, selected);
            if (sender.SelectedIndex < 0 && sender.Items.Count > 0)
                sender.SelectedIndex = 0;
        }

        /// <summary>Выбирает первый элемент, если значение не нашлось в списке.</summary>
        internal static void SelectDefaultIfNone(this ComboBox sender)
        {
            if (sender.SelectedIndex < 0 && sender.Items.Count > 0)
                sender.SelectedIndex = 0;
        }
    }
}
