/*
 * Registers command code 0x51 as a money placement of the Withdrawal kind; it differs from the
 * deposit command only in the type it reports to MoneyPlacementCommand.
 */
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Core;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.ShtrihEnums;

namespace DradaRex.PrintModule.Core.Shtrih
{
	[Command((ushort)0x51, "Выплата", InterceptorType.None, "1.12")]
	internal class CashOutCommand : MoneyPlacementCommand
	{
		public override MoneyPlacementTypeEnum MoneyPlacementType => MoneyPlacementTypeEnum.Withdrawal;

		public CashOutCommand(DeviceEmulator device, CommandFrame frame)
			: base(device, frame)
		{
		}
	}
}
