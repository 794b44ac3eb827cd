using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.Utils
{
	internal static class ErrorFactoryExtensions
	{
		public static void ThrowError(this ErrorFactory errorFactory, ApiErrorCode code, string message)
		{
			errorFactory.Throw<Exceptions.ApiErrorException>(code, message);
		}

		public static void ThrowError(this ErrorFactory errorFactory, PrintModuleErrorCode code)
		{
			errorFactory.Throw<PrintModuleException>(code, null);
		}
	}
}
