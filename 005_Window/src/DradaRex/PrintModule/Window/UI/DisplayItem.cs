namespace DradaRex.PrintModule.Window.UI
{
    public partial class DisplayItem<T>
    {
        private readonly T item;
        private readonly string text;

        public T Item => item;
        public string Text => text;

        public DisplayItem(T item, string text)
        {
            this.item = item;
            this.text = text;
        }

        public DisplayItem(T item) : this(item, item.ToString()) { }
        public override string ToString() => Text;
        public override int GetHashCode() => Item.GetHashCode();
    }
}
