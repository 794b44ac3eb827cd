namespace DradaRex.PrintModule.DAL
{
	internal class ValueHolder
	{
		private string _value;

		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public ValueHolder(string value)
		{
			_value = value;
		}
	}
}
