namespace DradaRex.PrintModule.Window.UI
{
    public partial class DisplayItem<T>
    {
        public T Value => Item;

        /// <summary>Элемент равен другому элементу с тем же значением и самому значению: так список выбирает элемент по значению.</summary>
        public override bool Equals(object obj)
        {
            if (obj is DisplayItem<T> other)
                return Equals(Item, other.Item);
            return obj is T value && Equals(Item, value);
        }
    }

    /// <summary>Элемент выпадающего списка окна журнала.</summary>
    internal class DropDownItem<T> : DisplayItem<T>
    {
        public DropDownItem(T item, string text) : base(item, text)
        {
        }
    }

    /// <summary>Уровень событий, которые показывает окно журнала.</summary>
    internal enum LogLevel
    {
        All,
        Debug,
        Info,
        Warn,
        Error
    }
}
