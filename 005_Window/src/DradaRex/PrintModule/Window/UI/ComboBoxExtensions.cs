using System.Collections.Generic;
using System.Linq;

namespace DradaRex.PrintModule.Window.UI
{
    public static partial class ComboBoxExtensions
    {
        public static T GetSelectedItem<T>(this System.Windows.Forms.ComboBox sender)
        {
            object obj;
            if ((obj = sender.SelectedItem) == null) return default(T);
            return ObjectCast.CastTo<T>(sender.SelectedItem);
        }

        public static void FillItems<T>(this System.Windows.Forms.ComboBox sender, ICollection<T> comList)
        {
            sender.Items.AddRange(comList.OfType<object>().ToArray());
            sender.SelectedIndex = 0;
        }

        public static void FillItems<T>(this System.Windows.Forms.ComboBox sender, ICollection<T> comList, T selecetedCom)
        {
            sender.Items.AddRange(comList.OfType<object>().ToArray());
            sender.SelectedItem = selecetedCom;
        }

        public static void FillItems<T>(this System.Windows.Forms.ComboBox sender, ICollection<DisplayItem<T>> comList, T selecetedCom)
        {
            sender.FillItems(comList);
            sender.SelectedItem = selecetedCom;
        }

        public static void FillItems<T>(this System.Windows.Forms.ToolStripComboBox sender, ICollection<T> comList)
        {
            sender.Items.AddRange(comList.OfType<object>().ToArray());
            sender.SelectedIndex = 0;
        }

        public static void FillItems<T>(this System.Windows.Forms.ToolStripComboBox sender, ICollection<T> comList, T selecetedCom)
        {
            sender.Items.AddRange(comList.OfType<object>().ToArray());
            sender.SelectedItem = selecetedCom;
        }

        public static void FillItems<T>(this System.Windows.Forms.ToolStripComboBox sender, ICollection<DisplayItem<T>> comList, T selecetedCom)
        {
            sender.FillItems(comList);
            sender.SelectedItem = selecetedCom;
        }
    }
}
