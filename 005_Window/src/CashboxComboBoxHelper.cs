/*
 * Fills combo boxes and reads their selection under one overloaded name, delegating to the
 * ComboBox extension methods. The overloads that take a selected value also call
 * SelectDefaultIfNone after filling; the plain fill overload does not. The CashboxTabComboItem
 * overload copies the collection to an array first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DradaRex.PrintModule.Window.UI;

/// <summary>Заполнение выпадающих списков и выбранный элемент (двойня — ComboBoxExtensions).</summary>
internal static class CashboxComboBoxHelper
{
    public static void ccpttm<T>(ComboBox comboBox, ICollection<T> items) => comboBox.FillItems(items);

    public static void ccpttm<T>(ComboBox comboBox, ICollection<T> items, T selected)
    {
        comboBox.FillItems(items, selected);
        comboBox.SelectDefaultIfNone();
    }

    public static void ccpttm<T>(ComboBox comboBox, ICollection<CashboxTabComboItem<T>> items, T selected)
    {
        comboBox.FillItems<T>(items.ToArray(), selected);
        comboBox.SelectDefaultIfNone();
    }

    public static T ccpttm<T>(ComboBox comboBox) => comboBox.GetSelectedItem<T>();
}

/// <summary>Элемент выпадающего списка вкладки кассы.</summary>
internal class CashboxTabComboItem<T> : DisplayItem<T>
{
    public CashboxTabComboItem(T item, string text) : base(item, text)
    {
    }

    public T ItemValue => Item;
}
