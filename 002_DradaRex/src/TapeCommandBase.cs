/*
 * Family of the register's tape and drawer commands (0x29 feed, 0x52 cliché, 0x28 drawer): the command
 * reads the operator password and its parameters through RegisterView (the register seen by the command), checks
 * the register's state, runs and answers code, error, operator.
 */
using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Results;

/// <summary>Кадр команды ленты и ящика: код команды и данные (звено цепочки запроса между <see cref="CashDesc"/> и <see cref="ShtrihCommandStruct"/>)</summary>
internal class TapeCommandFrame : CashDesc
{
	public TapeCommandFrame(ushort command, byte[] data) : base(command, data) {
	}
}

/// <summary>Результат команды: код ошибки</summary>
internal class TapeCommandResult {
	public byte ResultErrorCode { get; set; }
}

/// <summary>Команда ленты и ящика, атрибут фабрики команд</summary>
[AttributeUsage(AttributeTargets.Class)]
internal class TapeCommandAttribute : DradaRex.PrintModule.Core.Shtrih.Comands.Attribute.CommandAttribute {
	public TapeCommandAttribute(ushort code, string name, InterceptorType interceptorType, string version) : base(code, name, interceptorType, version) {
	}
}

/// <summary>Параметр команды ленты и ящика</summary>
[AttributeUsage(AttributeTargets.Property)]
internal class TapeCommandParameterAttribute : Attribute {
	public TapeCommandParameterAttribute(string name, TapeParameterDataType type) {
	}
}

/// <summary>Вид параметра команды</summary>
internal enum TapeParameterDataType {
	ptcask
}

/// <summary>Режимы ФР, в которых выполняется команда</summary>
internal enum FrCommandMode {
	mdajww,
	mdajwy,
	mdajwz,
	mdajxa,
	mdajxb,
	mdajxd,
	mdajxe,
	mdajxs,
	oknjny
}

/// <summary>Ленты команды протяжки</summary>
[Flags]
internal enum FeedTapeFlags : byte {
	/// <summary>Чековая лента</summary>
	juggrg = 2
}

/// <summary>Оператор, выполняющий команду: номер 1–30</summary>
internal abstract class ShtrihOperator {
	/// <summary>Номер оператора</summary>
	public byte xssiuj { get; set; }

	/// <summary>Оператор по номеру: 29 — старший кассир, 30 — администратор, остальные — кассиры</summary>
	public static ShtrihOperator CreateOperatorByNumber(byte number) {
		ShtrihOperator row = number == 30 ? new ShtrihAdministrator() : number == 29 ? (ShtrihOperator)new ShtrihSeniorCashier() : new ShtrihCashier();
		row.xssiuj = number;
		return row;
	}
}

/// <summary>Кассир</summary>
internal class ShtrihCashier : ShtrihOperator {
}

/// <summary>Старший кассир</summary>
internal class ShtrihSeniorCashier : ShtrihCashier {
}

/// <summary>Администратор</summary>
internal class ShtrihAdministrator : ShtrihSeniorCashier {
}

/// <summary>Код ответа ФР команд ленты</summary>
internal partial class ShtrihReplyCode {
	/// <summary>Неверный пароль</summary>
	public static readonly ShtrihReplyCode WrongOperatorPassword = new ShtrihReplyCode(0x4F);

	/// <summary>Нет чековой ленты</summary>
	public static readonly ShtrihReplyCode NoReceiptTape = new ShtrihReplyCode(0x6B);

	/// <summary>Ожидание команды продолжения печати</summary>
	public static readonly ShtrihReplyCode WaitingForPrintContinuation = new ShtrihReplyCode(0x58);
}

/// <summary>
/// Команда ленты и ящика: пароль оператора класса T, параметры (ygxerp), состояние ФР (xtyaiu),
/// параметры (umblpb), ответ (ygxero). Ошибка (tvxeqw) — ответ с её кодом.
/// </summary>
internal abstract class TapeCommandBase<T> : ShtrihCommand where T : ShtrihOperator {
	protected TapeCommandBase(CashboxFiscalRegister device, TapeCommandFrame command) : base(device, (ShtrihCommandStruct)command) {
		RegisterView = new TapeCommandDeviceView(device, command);
	}

	/// <summary>ФР, как его видит команда</summary>
	protected TapeCommandDeviceView RegisterView { get; private set; }

	/// <summary>Оператор</summary>
	protected T ExecutingOperator { get; private set; }

	public override ShtrihCommandStruct Execute() {
		Device.BeginRequest(Request);
		TapeCommandFrame answer;
		try {
			ygxerp();
			xtyaiu();
			umblpb();
			answer = ygxero();
		}
		catch (TapeCommandException e) {
			answer = new TapeCommandFrame(RegisterView.RequestCommandCode, ExecutingOperator == null ? new[] { e.Code.CodeByte } : new[] { e.Code.CodeByte, ExecutingOperator.xssiuj });
		}
		return new ShtrihCommandStruct(answer.Command, answer.Data);
	}

	/// <summary>Разбор запроса: пароль оператора</summary>
	protected virtual void ygxerp() {
		var number = Device.FindOperator(Device.GetInt32());
		ExecutingOperator = number == null ? null : ShtrihOperator.CreateOperatorByNumber(number.Value) as T;
		if (ExecutingOperator == null)
			tvxeqw(ShtrihReplyCode.WrongOperatorPassword);
	}

	/// <summary>Проверка состояния ФР</summary>
	protected virtual void xtyaiu() {
	}

	/// <summary>Проверка параметров</summary>
	protected virtual void umblpb() {
	}

	/// <summary>Ответ</summary>
	protected abstract TapeCommandFrame ygxero();

	/// <summary>Прерывает команду ответом с кодом ошибки</summary>
	protected void tvxeqw(ShtrihReplyCode code) {
		throw new TapeCommandException(code);
	}
}

/// <summary>Команда ленты и ящика, ответ которой — код ошибки результата (ygxerq) и номер оператора</summary>
internal abstract class TapeResultCommand<T> : TapeCommandBase<T> where T : ShtrihOperator {
	protected TapeResultCommand(CashboxFiscalRegister device, TapeCommandFrame command) : base(device, command) {
	}

	protected abstract TapeCommandResult ygxerq();

	protected override TapeCommandFrame ygxero() {
		var result = ygxerq();
		return new TapeCommandFrame(RegisterView.RequestCommandCode, RegisterView.tghtdo(result.ResultErrorCode).tghtdo(ExecutingOperator.xssiuj).tghtdo());
	}
}

/// <summary>
/// ФР, как его видит команда ленты и ящика: параметры запроса (fiqqtd), код команды (RequestCommandCode), сборка ответа (tghtdo),
/// сведения кассы (feobdi); сам он — режимы, в которых команда выполняется.
/// </summary>
internal class TapeCommandDeviceView : List<FrCommandMode> {
	private readonly CashboxFiscalRegister device;
	private readonly TapeCommandFrame command;

	public TapeCommandDeviceView(CashboxFiscalRegister device, TapeCommandFrame command) {
		this.device = device;
		this.command = command;
		feobdi = new TapeCommandCashboxInfo(device);
	}

	/// <summary>Сведения и устройства кассы</summary>
	public TapeCommandCashboxInfo feobdi { get; private set; }

	/// <summary>Код команды</summary>
	public ushort RequestCommandCode {
		get { return command.Command; }
	}

	/// <summary>Следующий байт параметров</summary>
	public byte fiqqtd() {
		return device.GetByte();
	}

	/// <summary>Сведения кассы после проверки товаров</summary>
	public TapeCommandCashboxInfo bol() {
		return feobdi;
	}

	public TapeCommandDeviceView tghtdo(byte value) {
		device.Append(value);
		return this;
	}

	public TapeCommandDeviceView tghtdo(byte[] value) {
		foreach (var b in value)
			device.Append(b);
		return this;
	}

	public TapeCommandDeviceView tghtdo(ulong value, int count) {
		device.Append(value, count);
		return this;
	}

	/// <summary>Данные ответа</summary>
	public byte[] tghtdo() {
		return device.Append();
	}

}

/// <summary>Сведения и устройства кассы для команд ленты и ящика: подрежим ФР, таблицы кассы, принтер и денежный ящик</summary>
internal class TapeCommandCashboxInfo {
	private readonly CashboxFiscalRegister device;

	public TapeCommandCashboxInfo(CashboxFiscalRegister device) {
		this.device = device;
	}

	/// <summary>Таблица тегов кассы</summary>
	public T djucpv<T>() where T : new() {
		return device.feobdi.djucpv<T>();
	}

	/// <summary>Протяжка чековой ленты</summary>
	public void FeedReceiptTape(byte lines) {
		device.Printer.Feed(lines);
	}

	/// <summary>Открывает денежный ящик кассы</summary>
	public void wftrst(byte drawer) {
		var devices = device.ControlManager == null ? null : device.ControlManager.Devices;
		if (devices != null && devices.CashDrawer != null)
			devices.CashDrawer.wftrst(drawer);
	}

	/// <summary>Принтер ФР</summary>
	public KkmPrinter Printer {
		get { return device.Printer; }
	}

	/// <summary>Облачный клиент кассы</summary>
	public CashboxCloudClient hnlvmw {
		get { return device.feobdi.hnlvmw; }
	}

	/// <summary>Множитель денежных регистров: копеек в рубле</summary>
	public decimal RegisterMultiplier {
		get { return device.DeviceState.CasheboxManager.StatePOS.RegisterMultiplier; }
	}

	public static bool operator ==(TapeCommandCashboxInfo state, SubMode subMode) {
		return state.device.DeviceMetrics.SubMode == subMode;
	}

	public static bool operator !=(TapeCommandCashboxInfo state, SubMode subMode) {
		return !(state == subMode);
	}

	public override bool Equals(object obj) {
		return ReferenceEquals(this, obj);
	}

	public override int GetHashCode() {
		return device.GetHashCode();
	}
}

/// <summary>Печать строк на принтере ФР</summary>
internal static class TapeTextPrinter {
	/// <summary>Печатает строку text на чековой ленте</summary>
	public static void PrintTapeLine(TapeCommandCashboxInfo kkt, string text, bool wrap) {
		kkt.Printer.PrintText(text, wrap);
	}
}

namespace DradaRex.PrintModule.Core.Shtrih.Results {
	/// <summary>Ошибка команды с кодом ответа</summary>
	internal class TapeCommandException : Exception {
		public TapeCommandException(ShtrihReplyCode code) {
			Code = code;
		}

		public ShtrihReplyCode Code { get; private set; }
	}
}

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Basic {
	/// <summary>Команда управления устройствами кассы</summary>
	internal abstract class DeviceControlCommand<T> : TapeResultCommand<T> where T : ShtrihOperator {
		protected DeviceControlCommand(CashboxFiscalRegister device, TapeCommandFrame command) : base(device, command) {
		}
	}
}
