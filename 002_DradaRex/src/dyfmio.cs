/*
 * Family of the register's tape and drawer commands (0x29 feed, 0x52 cliché, 0x28 drawer): the command
 * reads the operator password and its parameters through acnmkx (the register seen by the command), checks
 * the register's state, runs and answers code, error, operator.
 */
using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Results;

/// <summary>Кадр команды ленты и ящика: код команды и данные (звено цепочки запроса между <see cref="CashDesc"/> и <see cref="ShtrihCommandStruct"/>)</summary>
internal class dyfmfz : CashDesc
{
	public dyfmfz(ushort command, byte[] data) : base(command, data) {
	}
}

/// <summary>Результат команды: код ошибки</summary>
internal class dyfmfy {
	public byte nqrqxw { get; set; }
}

/// <summary>Команда ленты и ящика, атрибут фабрики команд</summary>
[AttributeUsage(AttributeTargets.Class)]
internal class dyfmlx : DradaRex.PrintModule.Core.Shtrih.Comands.Attribute.CommandAttribute {
	public dyfmlx(ushort code, string name, InterceptorType interceptorType, string version) : base(code, name, interceptorType, version) {
	}
}

/// <summary>Параметр команды ленты и ящика</summary>
[AttributeUsage(AttributeTargets.Property)]
internal class dyfmlv : Attribute {
	public dyfmlv(string name, dyfmlw type) {
	}
}

/// <summary>Вид параметра команды</summary>
internal enum dyfmlw {
	ptcask
}

/// <summary>Режимы ФР, в которых выполняется команда</summary>
internal enum dyfmlr {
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
internal enum dyfmlu : byte {
	/// <summary>Чековая лента</summary>
	juggrg = 2
}

/// <summary>Оператор, выполняющий команду: номер 1–30</summary>
internal abstract class dyfmev {
	/// <summary>Номер оператора</summary>
	public byte xssiuj { get; set; }

	/// <summary>Оператор по номеру: 29 — старший кассир, 30 — администратор, остальные — кассиры</summary>
	public static dyfmev vkzrod(byte number) {
		dyfmev row = number == 30 ? new dyfmet() : number == 29 ? (dyfmev)new dyfmer() : new dyfmes();
		row.xssiuj = number;
		return row;
	}
}

/// <summary>Кассир</summary>
internal class dyfmes : dyfmev {
}

/// <summary>Старший кассир</summary>
internal class dyfmer : dyfmes {
}

/// <summary>Администратор</summary>
internal class dyfmet : dyfmer {
}

/// <summary>Код ответа ФР команд ленты</summary>
internal partial class vufrzp {
	/// <summary>Неверный пароль</summary>
	public static readonly vufrzp wqgivi = new vufrzp(0x4F);

	/// <summary>Нет чековой ленты</summary>
	public static readonly vufrzp wqgivv = new vufrzp(0x6B);

	/// <summary>Ожидание команды продолжения печати</summary>
	public static readonly vufrzp wqgivm = new vufrzp(0x58);
}

/// <summary>
/// Команда ленты и ящика: пароль оператора класса T, параметры (ygxerp), состояние ФР (xtyaiu),
/// параметры (umblpb), ответ (ygxero). Ошибка (tvxeqw) — ответ с её кодом.
/// </summary>
internal abstract class dyfmio<T> : ShtrihCommand where T : dyfmev {
	protected dyfmio(dyfmbf device, dyfmfz command) : base(device, (ShtrihCommandStruct)command) {
		acnmkx = new dyfmkn(device, command);
	}

	/// <summary>ФР, как его видит команда</summary>
	protected dyfmkn acnmkx { get; private set; }

	/// <summary>Оператор</summary>
	protected T rmhjoi { get; private set; }

	public override ShtrihCommandStruct Execute() {
		Device.BeginRequest(Request);
		dyfmfz answer;
		try {
			ygxerp();
			xtyaiu();
			umblpb();
			answer = ygxero();
		}
		catch (dyfmiw e) {
			answer = new dyfmfz(acnmkx.lhjddj, rmhjoi == null ? new[] { e.Code.hcqsvx } : new[] { e.Code.hcqsvx, rmhjoi.xssiuj });
		}
		return new ShtrihCommandStruct(answer.Command, answer.Data);
	}

	/// <summary>Разбор запроса: пароль оператора</summary>
	protected virtual void ygxerp() {
		var number = Device.FindOperator(Device.GetInt32());
		rmhjoi = number == null ? null : dyfmev.vkzrod(number.Value) as T;
		if (rmhjoi == null)
			tvxeqw(vufrzp.wqgivi);
	}

	/// <summary>Проверка состояния ФР</summary>
	protected virtual void xtyaiu() {
	}

	/// <summary>Проверка параметров</summary>
	protected virtual void umblpb() {
	}

	/// <summary>Ответ</summary>
	protected abstract dyfmfz ygxero();

	/// <summary>Прерывает команду ответом с кодом ошибки</summary>
	protected void tvxeqw(vufrzp code) {
		throw new dyfmiw(code);
	}
}

/// <summary>Команда ленты и ящика, ответ которой — код ошибки результата (ygxerq) и номер оператора</summary>
internal abstract class dyfmkm<T> : dyfmio<T> where T : dyfmev {
	protected dyfmkm(dyfmbf device, dyfmfz command) : base(device, command) {
	}

	protected abstract dyfmfy ygxerq();

	protected override dyfmfz ygxero() {
		var result = ygxerq();
		return new dyfmfz(acnmkx.lhjddj, acnmkx.tghtdo(result.nqrqxw).tghtdo(rmhjoi.xssiuj).tghtdo());
	}
}

/// <summary>
/// ФР, как его видит команда ленты и ящика: параметры запроса (fiqqtd), код команды (lhjddj), сборка ответа (tghtdo),
/// сведения кассы (feobdi); сам он — режимы, в которых команда выполняется.
/// </summary>
internal class dyfmkn : List<dyfmlr> {
	private readonly dyfmbf device;
	private readonly dyfmfz command;

	public dyfmkn(dyfmbf device, dyfmfz command) {
		this.device = device;
		this.command = command;
		feobdi = new dyfmko(device);
	}

	/// <summary>Сведения и устройства кассы</summary>
	public dyfmko feobdi { get; private set; }

	/// <summary>Код команды</summary>
	public ushort lhjddj {
		get { return command.Command; }
	}

	/// <summary>Следующий байт параметров</summary>
	public byte fiqqtd() {
		return device.GetByte();
	}

	/// <summary>Сведения кассы после проверки товаров</summary>
	public dyfmko bol() {
		return feobdi;
	}

	public dyfmkn tghtdo(byte value) {
		device.Append(value);
		return this;
	}

	public dyfmkn tghtdo(byte[] value) {
		foreach (var b in value)
			device.Append(b);
		return this;
	}

	public dyfmkn tghtdo(ulong value, int count) {
		device.Append(value, count);
		return this;
	}

	/// <summary>Данные ответа</summary>
	public byte[] tghtdo() {
		return device.Append();
	}

}

/// <summary>Сведения и устройства кассы для команд ленты и ящика: подрежим ФР, таблицы кассы, принтер и денежный ящик</summary>
internal class dyfmko {
	private readonly dyfmbf device;

	public dyfmko(dyfmbf device) {
		this.device = device;
	}

	/// <summary>Таблица тегов кассы</summary>
	public T djucpv<T>() where T : new() {
		return device.feobdi.djucpv<T>();
	}

	/// <summary>Протяжка чековой ленты</summary>
	public void factlq(byte lines) {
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
	public dyfmou hnlvmw {
		get { return device.feobdi.hnlvmw; }
	}

	/// <summary>Множитель денежных регистров: копеек в рубле</summary>
	public decimal RegisterMultiplier {
		get { return device.DeviceState.CasheboxManager.StatePOS.RegisterMultiplier; }
	}

	public static bool operator ==(dyfmko state, SubMode subMode) {
		return state.device.DeviceMetrics.SubMode == subMode;
	}

	public static bool operator !=(dyfmko state, SubMode subMode) {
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
internal static class vufrxc {
	/// <summary>Печатает строку text на чековой ленте</summary>
	public static void ybxkhb(dyfmko kkt, string text, bool wrap) {
		kkt.Printer.PrintText(text, wrap);
	}
}

namespace DradaRex.PrintModule.Core.Shtrih.Results {
	/// <summary>Ошибка команды с кодом ответа</summary>
	internal class dyfmiw : Exception {
		public dyfmiw(vufrzp code) {
			Code = code;
		}

		public vufrzp Code { get; private set; }
	}
}

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Basic {
	/// <summary>Команда управления устройствами кассы</summary>
	internal abstract class dyfmil<T> : dyfmkm<T> where T : dyfmev {
		protected dyfmil(dyfmbf device, dyfmfz command) : base(device, command) {
		}
	}
}
