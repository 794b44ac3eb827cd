/*
 * Registers command code 0x50 as a money placement of the Deposit kind; all request handling is
 * inherited from MoneyPlacementCommand, and this class only selects the type.
 */
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Core;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.ShtrihEnums;

namespace DradaRex.PrintModule.Core.Shtrih
{
	[Command((ushort)0x50, "Внесение", InterceptorType.None, "1.12")]
	internal class CashInCommand : MoneyPlacementCommand
	{
		public override MoneyPlacementTypeEnum MoneyPlacementType => MoneyPlacementTypeEnum.Deposit;

		public CashInCommand(DeviceEmulator device, CommandFrame frame)
			: base(device, frame)
		{
		}
	}
}
