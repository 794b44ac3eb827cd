namespace DradaRex.Utils.UI.PropertyGrid
{
	public class Either
	{
		private string _left;

		public string Left
		{
			get => _left;
			private set => _left = value;
		}

		public bool HasLeft => Left.IsNonEmptyAndNotNull();

		public bool HasRight => Left.IsEmptyOrNull();

		private Either()
		{
		}

		public static Either Return(string left) =>
			new Either() { Left = left };

		public static Either Return() =>
			new Either();
	}

	public class Either<TRight>
	{
		private string _left;
		private TRight _right;

		public string Left
		{
			get => _left;
			private set => _left = value;
		}

		public TRight Right
		{
			get => _right;
			private set => _right = value;
		}

		public bool HasLeft => Left.IsNonEmptyAndNotNull();

		public bool HasRight => Left.IsEmptyOrNull();

		private Either()
		{

		}

		public static Either<TRight> Return(string left) =>
			new Either<TRight>() { Left = left };

		public static Either<TRight> Return(TRight right) =>
			new Either<TRight>() { Right = right };
	}
}
