using System.Text.RegularExpressions;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Devices.Shtrih.Structs;
using DradaRex.PrintModule.Devices.Shtrih.Structs.Commands;
using DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Check.CheckPosition;
using DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Check.CheckTicket;
using DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Text;
using DradaRex.PrintModule.Katit.Tools;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Implementation.POSInterceptors
{
	/// <summary>
	/// представляет перехватчик для реализации интерфейса "MasterPOSNoRounding".
	/// </summary>
	[InterceptorType(InterceptorType.MasterPOSNoRounding)]
	internal class MasterPOSNoRoundingInterceptor : MasterPOSInterceptor
	{
		/// <summary>
		/// Инициализирует экземпляр класса <see cref="MasterPOSNoRoundingInterceptor"/>.
		/// </summary>
		/// <param name="coreImpl">Экземпляр целевого оборудования.</param>
		public MasterPOSNoRoundingInterceptor(CoreDeviceBase<ShtrihModel> coreImpl) : base(coreImpl) { }

		/// <summary>
		/// выполняет сканирование текста для позиции в чеке без округления суммы.
		/// </summary>
		/// <param name="text">Текст.</param>
		protected override void ScanDevicePosText(string text)
		{
			var m = _barcodeRegex.Match(text);
			// в строке без количества и цены (штрихкод) позиция остаётся какой была
			if (!m.Groups["qty"].Success)
				return;
			_pendingPosition.Quantity = DecimalHelper.Parse(m.Groups["qty"].Value);
			_pendingPosition.Price = DecimalHelper.Parse(m.Groups["price"].Value);
			_pendingPosition.FixedSum = _pendingPosition.Sum;
			foreach (var tax in _pendingPosition.Taxes)
			{
				tax.TaxSum = decimal.Zero;
				tax.TaxableSum = decimal.Zero;
			}
			TaxCalculator.Calculate(_pendingPosition.Taxes, _pendingPosition.Sum, _pendingPosition.TaxMode);
		}
	}
}
