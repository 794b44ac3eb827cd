using System;
using System.Linq;
using System.Text.RegularExpressions;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Exceptions;
using DradaRex.PrintModule.Core.Shtrih.Interfaces;
using DradaRex.PrintModule.Core.Shtrih.Structs;
using DradaRex.PrintModule.Devices.Shtrih.Structs;
using DradaRex.PrintModule.Devices.Shtrih.Structs.Commands;
using DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Check;
using DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Check.CheckPosition;
using DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Check.CheckTicket;
using DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Text;
using DradaRex.PrintModule.Katit.Tools;
using DradaRex.Utils;
using DradaRex.Resources.Strings;

namespace DradaRex.PrintModule.Core.Shtrih.Implementation.POSInterceptors
{
	/// <summary>
	/// представляет перехватчик для реализации интерфейса "MasterPOS"/
	/// </summary>
	[InterceptorType(InterceptorType.MasterPOS)]
	internal class MasterPOSInterceptor : POSInterceptor
	{
		#region Constants

		/// <summary>
		/// регулярное выражение для разбора текста позиции чека.
		/// </summary>
		protected readonly Regex _barcodeRegex;

		/// <summary>
		/// определяет текущую машину состояния.
		/// </summary>
		protected enum MachStateEnum
		{
			Begin,
			AfterFirstPosition,
			AfterPosition,
			AfterDiscount,
			AfterPositionText,
			AfterCancel,
			AfterClose,
			AfterSubtotal,
			AfterCheckStart
		}

		/// <summary>
		/// определяет роль текущей команды.
		/// </summary>
		protected enum CommandType
		{
			Position,
			Discount,
			PositionText,
			Close,
			Cancel,
			AnyCommand,
			Unsupported,
			Subtotal,
			CheckStart,
			MarkCode,
			Tag,
			BinaryTlv,
			MarkCodeBlock,
			ProductCode
		}

		/// <summary>
		/// определяет состояние многострочного кода маркировки.
		/// </summary>
		internal enum MarkCodeBlockState
		{
			Closed,
			Opened
		}

		#endregion

		/// <summary>
		/// хранит текущую машину состояний.
		/// </summary>
		private readonly MachineType<MachStateEnum, CommandType> _machine;

		/// <summary>
		/// хранит текущую операцию в чеке.
		/// </summary>
		private OperationTypeEnum _operationType;

		/// <summary>
		/// хранит позицию, ожидающую записи в чек.
		/// </summary>
		protected PositionItem _pendingPosition;

		/// <summary>
		/// определяет, читается ли сейчас многострочный код маркировки.
		/// </summary>
		private MarkCodeBlockState _markCodeState;

		/// <summary>
		/// Инициализирует экземпляр класса <see cref="MasterPOSInterceptor"/>.
		/// </summary>
		/// <param name="coreImpl">Экземпляр целевого оборудования.</param>
		public MasterPOSInterceptor(CoreDeviceBase<ShtrihModel> coreImpl)
			: base(coreImpl)
		{
			_barcodeRegex = new Regex(@"\[#BARCODE-EAN13:(?<code>\d{1,})#\]", RegexOptions.Compiled);
			_markCodeState = MarkCodeBlockState.Closed;

			_machine = new MachineType<MachStateEnum, CommandType>(MachStateEnum.Begin);
			_machine.AddMachineRule(CommandType.CheckStart, MachStateEnum.Begin, MachStateEnum.AfterCheckStart);
			_machine.AddMachineRule(CommandType.Position, MachStateEnum.Begin, MachStateEnum.AfterFirstPosition);
			_machine.AddMachineRule(CommandType.Position, MachStateEnum.AfterCheckStart, MachStateEnum.AfterPosition);
			_machine.AddMachineRule(CommandType.Position, MachStateEnum.AfterFirstPosition, MachStateEnum.AfterPosition);
			_machine.AddMachineRule(CommandType.Position, MachStateEnum.AfterPosition, MachStateEnum.AfterPosition);
			_machine.AddMachineRule(CommandType.Position, MachStateEnum.AfterDiscount, MachStateEnum.AfterPosition);
			_machine.AddMachineRule(CommandType.Position, MachStateEnum.AfterPositionText, MachStateEnum.AfterPosition);
			_machine.AddMachineRule(CommandType.PositionText, MachStateEnum.AfterFirstPosition, MachStateEnum.AfterPositionText);
			_machine.AddMachineRule(CommandType.PositionText, MachStateEnum.AfterPosition, MachStateEnum.AfterPositionText);
			_machine.AddMachineRule(CommandType.Discount, MachStateEnum.AfterPositionText, MachStateEnum.AfterDiscount);
			_machine.AddMachineRule(CommandType.Discount, MachStateEnum.AfterFirstPosition, MachStateEnum.AfterDiscount);
			_machine.AddMachineRule(CommandType.Discount, MachStateEnum.AfterPosition, MachStateEnum.AfterDiscount);
			_machine.AddMachineRule(CommandType.Discount, MachStateEnum.AfterDiscount, MachStateEnum.AfterDiscount);
			_machine.AddMachineRule(CommandType.Subtotal, MachStateEnum.AfterFirstPosition, MachStateEnum.AfterSubtotal);
			_machine.AddMachineRule(CommandType.Subtotal, MachStateEnum.AfterPositionText, MachStateEnum.AfterSubtotal);
			_machine.AddMachineRule(CommandType.Subtotal, MachStateEnum.AfterPosition, MachStateEnum.AfterSubtotal);
			_machine.AddMachineRule(CommandType.Subtotal, MachStateEnum.AfterDiscount, MachStateEnum.AfterSubtotal);
			_machine.AddMachineRule(CommandType.Subtotal, MachStateEnum.AfterSubtotal, MachStateEnum.AfterSubtotal);
			_machine.AddMachineRule(CommandType.Close, MachStateEnum.AfterFirstPosition, MachStateEnum.AfterClose);
			_machine.AddMachineRule(CommandType.Close, MachStateEnum.AfterPosition, MachStateEnum.AfterClose);
			_machine.AddMachineRule(CommandType.Close, MachStateEnum.AfterPositionText, MachStateEnum.AfterClose);
			_machine.AddMachineRule(CommandType.Close, MachStateEnum.AfterDiscount, MachStateEnum.AfterClose);
			_machine.AddMachineRule(CommandType.Close, MachStateEnum.AfterSubtotal, MachStateEnum.AfterClose);
			_machine.AddMachineRule(CommandType.Cancel, MachStateEnum.Begin, MachStateEnum.AfterCancel);
			_machine.AddMachineRule(CommandType.Cancel, MachStateEnum.AfterCheckStart, MachStateEnum.AfterCancel);
		}

		/// <summary>
		/// обработка перехватываемой команды.
		/// </summary>
		/// <param name="command">Текущая команда.</param>
		public override void DoCommand(AbstractCommand command)
		{
			try
			{
				var currCommand = _deviceService.DbBuffer.CurrentCommand;
				var machCommandType = GetMachineCommandType(currCommand);

				if (machCommandType != CommandType.MarkCodeBlock)
					_markCodeState = MarkCodeBlockState.Closed;

				switch (machCommandType)
				{
					case CommandType.Tag:
						ProceedTag((SetSMTag)command);
						return;
					case CommandType.Cancel:
						_pendingPosition = null;
						_machine.SetState(MachStateEnum.Begin);
						break;
					case CommandType.AnyCommand:
						return;
					case CommandType.MarkCode:
						ProceedMarkCode(command);
						return;
					case CommandType.MarkCodeBlock:
						ProceedMarkCodeBlock((TextCommand)command);
						return;
					case CommandType.ProductCode:
						ProceedProductCode((TextCommand)command);
						return;
					case CommandType.BinaryTlv:
						ProceedBinaryTlv((StoreTlv)command);
						return;
					case CommandType.Unsupported:
						RaiseError(ErrorCodes.ERROR_COMMAND_NOT_SUPPORTED);
						break;
				}

				var machStateNow = _machine.GetNextState(machCommandType);
				switch (machStateNow)
				{
					case MachStateEnum.AfterCheckStart:
						_pendingPosition = null;
						_operationType = ((CheckTicketStart)currCommand).OperationType;
						_deviceService.DbBuffer.Receipt.StartCheck();
						break;
					case MachStateEnum.AfterFirstPosition:
					case MachStateEnum.AfterPosition:
						var positionCmd = (StorePosition)currCommand;
						if (machStateNow == MachStateEnum.AfterFirstPosition)
						{
							_operationType = positionCmd.OperationType;
							_deviceService.DbBuffer.Receipt.StartCheck();
						}
						FlushPendingPosition();
						SetPendingPosition(new PositionItem
						{
							OperationType = positionCmd.OperationType,
							Sum = positionCmd.Amount,
							Price = positionCmd.Price,
							Quantity = positionCmd.Quantity,
							Name = RemoveBarcode(positionCmd.Name),
							Taxes = positionCmd.Taxes,
							Department = positionCmd.Department ?? _deviceService.DbBuffer.GetAll<DepartmentEntity>().First(d => d.Number == 1),
							Barcode = ExtractBarcode(positionCmd.Name)
						});
						break;
					case MachStateEnum.AfterDiscount:
						var discountCmd = (StoreDiscount)currCommand;
						FlushPendingPosition();
						_deviceService.DbBuffer.Receipt.AddDiscount(new DiscountItem
						{
							OperationType = _operationType,
							Sum = discountCmd.Amount,
							IsMarkup = discountCmd.IsMarkup,
							Name = discountCmd.Name,
							Taxes = discountCmd.Taxes
						});
						break;
					case MachStateEnum.AfterPositionText:
						ScanDevicePosText(((TextCommand)currCommand).Text);
						FlushPendingPosition();
						break;
					case MachStateEnum.AfterCancel:
						_deviceService.DbBuffer.Receipt.AddCancel(new CancelItem
						{
							OperationType = _operationType,
							Cashier = _deviceService.DbBuffer.Cashier
						});
						_machine.SetState(MachStateEnum.Begin);
						return;
					case MachStateEnum.AfterClose:
						var closeCmd = (CheckTicketClose)currCommand;
						FlushPendingPosition();
						_deviceService.DbBuffer.Receipt.AddClose(new CloseItem
						{
							OperationType = _operationType,
							Sum = closeCmd.Amount,
							Change = closeCmd.Change,
							Payments = closeCmd.Payments.ToArray(),
							Cash = closeCmd.Cash,
							TaxSystem = closeCmd.TaxSystem,
							CustomerContact = closeCmd.CustomerContact,
							Taxes = closeCmd.Taxes,
							Text = closeCmd.Text
						});
						_machine.SetState(MachStateEnum.Begin);
						return;
					case MachStateEnum.AfterSubtotal:
						FlushPendingPosition();
						break;
				}

				_machine.Move(machCommandType);
			}
			catch (StatesMachineException mEx)
			{
				throw new ShtrihException(ErrorCodes.ERROR_INTERCEPTOR, ShtrihMessageStrings.FRI_ERROR_AUTOMATE_INTERCEPTOR + mEx.Message);
			}
		}

		/// <summary>
		/// передаёт код товара из текстовой строки.
		/// </summary>
		/// <param name="command">Текстовая команда.</param>
		private void ProceedProductCode(TextCommand command)
		{
			var text = command.Text;
			if (!ShtrihCoreConst.PRODUCT_CODE_REGEX.IsMatch(text))
				return;
			var code = ShtrihCoreConst.PRODUCT_CODE_REGEX.Match(text).Groups["code"].Value;
			_deviceService.DbBuffer.Receipt.SetProductCode(code);
		}

		/// <summary>
		/// передаёт тег чека.
		/// </summary>
		/// <param name="command">Команда установки тега.</param>
		private void ProceedTag(SetSMTag command)
		{
			if (command.Tag != null)
				_deviceService.DbBuffer.Receipt.AddTag(command.Tag);
		}

		/// <summary>
		/// возвращает строку без штрихкода.
		/// </summary>
		/// <param name="data">Строка, содержащая штрихкод.</param>
		/// <returns>Строка без штрихкода.</returns>
		protected string RemoveBarcode(string data)
		{
			if (string.IsNullOrEmpty(data))
				return data;
			var mEAN8 = ShtrihCoreConst.BARCODE_EAN8_REGEX.Match(data);
			if (mEAN8.Success)
			{
				String prefixHex = mEAN8.Groups[1].Value;
				data = data.Substring(prefixHex.Length + 2, data.Length - prefixHex.Length - 2);
			}
			else
			{
				var mCodabar = ShtrihCoreConst.BARCODE_CODABAR_REGEX.Match(data);
				if (mCodabar.Success)
				{
					String suffixHex = mCodabar.Groups[1].Value;
					data = data.Substring(0, data.Length - suffixHex.Length - 3);
				}
			}
			return data;
		}

		/// <summary>
		/// возвращает штрихкод из строки.
		/// </summary>
		/// <param name="data">Данные.</param>
		/// <returns>Штрихкод или null.</returns>
		protected string ExtractBarcode(string data)
		{
			if (string.IsNullOrEmpty(data))
				return null;

			var mEAN8 = ShtrihCoreConst.BARCODE_EAN8_REGEX.Match(data);
			if (mEAN8.Success)
			{
				// Код поиска
				return mEAN8.Groups[1].Value;
			}
			var mCodabar = ShtrihCoreConst.BARCODE_CODABAR_REGEX.Match(data);
			if (mCodabar.Success)
			{
				// Код поиска
				return mCodabar.Groups[1].Value;
			}

			return null;
		}

		/// <summary>
		/// дописывает строку многострочного кода маркировки к последней позиции.
		/// </summary>
		/// <param name="command">Текстовая команда.</param>
		private void ProceedMarkCodeBlock(TextCommand command)
		{
			string code = null;
			if (_markCodeState == MarkCodeBlockState.Opened)
				code = command.Text;

			if (ShtrihCoreConst.MARK_CODE_BEGIN_REGEX.IsMatch(command.Text))
			{
				code = ShtrihCoreConst.MARK_CODE_BEGIN_REGEX.Match(command.Text).Groups[1].Value;
				_markCodeState = MarkCodeBlockState.Opened;
			}
			if (ShtrihCoreConst.MARK_CODE_END_REGEX.IsMatch(command.Text))
			{
				code = ShtrihCoreConst.MARK_CODE_END_REGEX.Match(command.Text).Groups[1].Value;
				_markCodeState = MarkCodeBlockState.Closed;
			}

			if (ValueHelper.IsNullOrEmpty(code))
				return;

			var position = _deviceService.DbBuffer.OfType<StorePosition>().LastOrDefault();
			if (position == null)
				return;
			position.MarkCode += code;
			_deviceService.DbBuffer.Receipt.SetMarkCode(position.MarkCode);
		}

		/// <summary>
		/// устанавливает код маркировки для последней позиции.
		/// </summary>
		/// <param name="command">Текущая команда.</param>
		private void ProceedMarkCode<T>(T command) where T : AbstractCommand
		{
			string code = null;
			var textCmd = command as TextCommand;
			if (textCmd != null)
			{
				code = ShtrihCoreConst.MARK_CODE_REGEX.Match(textCmd.Text).Groups[1].Value;
			}
			else
			{
				var markCmd = command as StoreMarkCode;
				if (markCmd != null)
				{
					code = markCmd.Mark.Code;
				}
				else
				{
					var tlvCmd = command as StoreTlv;
					if (tlvCmd != null)
					{
						var markTlv = tlvCmd.Data as MarkCodeTlv;
						if (markTlv != null)
							code = markTlv.Mark.Code;
					}
				}
			}

			if (ValueHelper.IsNullOrEmpty(code))
				return;

			var position = _deviceService.DbBuffer.OfType<StorePosition>().LastOrDefault();
			if (position == null)
				return;
			position.MarkCode = code;
			_deviceService.DbBuffer.Receipt.SetMarkCode(code);
		}

		/// <summary>
		/// запоминает позицию, ожидающую записи в чек.
		/// </summary>
		/// <param name="position">Позиция.</param>
		private void SetPendingPosition(PositionItem position)
		{
			_pendingPosition = position;
		}

		/// <summary>
		/// обработать текст в позиции чека.
		/// </summary>
		/// <param name="text">Текст.</param>
		protected virtual void ScanDevicePosText(string text)
		{
			var m = _barcodeRegex.Match(text);
			// в строке без количества и цены (штрихкод) позиция остаётся какой была
			if (!m.Groups["qty"].Success)
				return;
			var oldSum = _pendingPosition.Sum;
			_pendingPosition.Quantity = DecimalHelper.Parse(m.Groups["qty"].Value);
			_pendingPosition.Price = DecimalHelper.Parse(m.Groups["price"].Value);
			_pendingPosition.Sum = System.Math.Round(_pendingPosition.Quantity * _pendingPosition.Price, 4);
			foreach (var tax in _pendingPosition.Taxes)
			{
				tax.TaxSum = decimal.Zero;
				tax.TaxableSum = decimal.Zero;
			}
			TaxCalculator.Calculate(_pendingPosition.Taxes, _pendingPosition.Sum, _pendingPosition.TaxMode);

			var difference = _pendingPosition.Sum - oldSum;
			if (difference == decimal.Zero)
				return;

			// округление
			var rounding = new PositionItem
			{
				OperationType = _operationType,
				Sum = System.Math.Abs(difference),
				Name = ShtrihCoreConst.ROUND_DISCOUNT_POSITION_NAME,
				Taxes = _pendingPosition.Taxes.Select(t => new TaxItem { Tax = t.Tax }).ToArray(),
				IsDiscount = difference > decimal.Zero,
				Quantity = System.Math.Abs(difference),
				Price = decimal.One,
				Department = _pendingPosition.Department
			};
			TaxCalculator.Calculate(rounding.Taxes, rounding.Sum * -System.Math.Sign(difference), rounding.TaxMode);
			_deviceService.DbBuffer.Receipt.AddRounding(rounding);
			_deviceService.DbBuffer.AddCorrection(rounding.Sum);
		}

		/// <summary>
		/// записывает ожидающую позицию в чек.
		/// </summary>
		private void FlushPendingPosition()
		{
			if (_pendingPosition == null)
				return;
			_deviceService.DbBuffer.Receipt.AddPosition(_pendingPosition);
			_pendingPosition = null;
		}

		/// <summary>
		/// устанавливает код из двоичного тега для последней позиции.
		/// </summary>
		/// <param name="command">Команда с тегом.</param>
		private void ProceedBinaryTlv(StoreTlv command)
		{
			var position = _deviceService.DbBuffer.OfType<StorePosition>().LastOrDefault();
			if (position == null)
				return;
			var data = (BinaryTlv)command.Data;
			position.MarkCode = CodeConverter.ToText(data.Value);
			_deviceService.DbBuffer.Receipt.SetProductCode(position.MarkCode);
		}

		#region State machine

		/// <summary>
		/// определяет тип перехватываемой команды.
		/// </summary>
		/// <param name="cmd">Текущая команда.</param>
		/// <returns>Тип команды из машины состояний.</returns>
		protected CommandType GetMachineCommandType(AbstractCommand cmd)
		{
			if (cmd is CheckTicketSubtotal)
			{
				return CommandType.Subtotal;
			}

			if (cmd is SetSMTag)
			{
				return CommandType.Tag;
			}

			var textCmd = cmd as TextCommand;
			if (textCmd != null)
			{
				if (ShtrihCoreConst.MARK_CODE_REGEX.IsMatch(textCmd.Text))
					return CommandType.MarkCode;
				if (ShtrihCoreConst.MARK_CODE_BEGIN_REGEX.IsMatch(textCmd.Text))
					return CommandType.MarkCodeBlock;
				if (_markCodeState == MarkCodeBlockState.Opened)
					return CommandType.MarkCodeBlock;
				if (ShtrihCoreConst.PRODUCT_CODE_REGEX.IsMatch(textCmd.Text))
					return CommandType.ProductCode;
				if (!ValueHelper.IsNotNull(_barcodeRegex) || !_barcodeRegex.IsMatch(textCmd.Text))
					return CommandType.AnyCommand;
				return CommandType.PositionText;
			}

			if (cmd is StoreMarkCode)
			{
				return CommandType.MarkCode;
			}

			var tlvCmd = cmd as StoreTlv;
			if (tlvCmd != null)
			{
				if (tlvCmd.Data is MarkCodeTlv)
					return CommandType.MarkCode;
				if (tlvCmd.Data is BinaryTlv)
					return CommandType.BinaryTlv;
			}

			if (cmd is StorePosition)
			{
				return CommandType.Position;
			}

			if (cmd is StoreDiscount)
			{
				return CommandType.Discount;
			}

			if (cmd is CheckTicketClose)
			{
				return CommandType.Close;
			}

			if (cmd is CheckTicketCancel)
			{
				return CommandType.Cancel;
			}

			if (cmd is CheckTicketStart)
			{
				return CommandType.CheckStart;
			}

			if (cmd is CheckTicketCopy)
			{
				return CommandType.Unsupported;
			}

			return CommandType.AnyCommand;
		}
		#endregion
	}
}
