/*
 * Shared base for cash operations that read an OperatorRequest: it refuses to run while paper is
 * missing, a receipt is open or printing awaits continuation, and answers with a one-byte payload
 * echoing the operator number.
 */
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Core;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Interfaces;
using DradaRex.PrintModule.Core.ShtrihEnums;

namespace DradaRex.PrintModule.Core.Shtrih
{
	internal abstract class CashOperationCommand : RequestCommand<OperatorRequest>, ICashOperationCommand
	{
		public bool IsLongRunning => false;

		protected CashOperationCommand(DeviceEmulator device, CommandFrame frame)
			: base(device, frame)
		{
		}

		/// <summary>
		/// Both out-of-paper submodes map to NoPaper, and the receipt and continue-print checks run
		/// independently afterwards, so one request can trigger several SetError calls.
		/// </summary>
		protected override void CheckDeviceState()
		{
			base.CheckDeviceState();
			if (Context.SubMode == SubMode.PassiveOutOfPaper)
			{
				SetError(ErrorCode.NoPaper);
			}
			else if (Context.SubMode == SubMode.ActiveOutOfPaper)
			{
				SetError(ErrorCode.NoPaper);
			}
			if (Context.GetReceiptState() == ReceiptState.Opened)
			{
				SetError(ErrorCode.ReceiptOpened);
			}
			if (Context.SubMode == SubMode.AfterActiveOutOfPaper)
			{
				SetError(ErrorCode.AwaitingContinuePrint);
			}
		}

		protected override CommandFrame BuildResponse()
		{
			return new CommandFrame(Context, ErrorCode.None, new byte[1] { Request.OperatorNumber });
		}
	}
}
