using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Enums;

/// <summary>
/// Сведения кассы эмулятора: модель, облачный клиент (hnlvmw), номер кассы, виды оплаты и таблицы тегов ФН.
/// </summary>
internal class EmulatorCashboxContext : IDisposable
{
    private readonly Dictionary<Type, object> tables = new Dictionary<Type, object>();

    private readonly EmulatorCashboxRepository worker;

    public EmulatorCashboxContext(EmulatorModelEnum eapModel, EmulatorCashboxRepository eapWorker)
    {
        Model = eapModel;
        worker = eapWorker;
    }

    /// <summary>Сохраняет базу кассы</summary>
    public void igsnph()
    {
        if (worker != null)
            worker.igsnph();
    }

    public EmulatorModelEnum Model { get; private set; }

    /// <summary>Облачный клиент кассы</summary>
    public CashboxCloudClient hnlvmw { get; set; }

    /// <summary>Номер кассы</summary>
    public string qfclmw { get; set; }

    /// <summary>Вид оплаты облака по номеру вида оплаты ФР</summary>
    public Dictionary<byte, PaymentTypeEnum> PaymentTypesMap { get; set; }

    /// <summary>Сведения кассы после чека, принятого облаком: номер смены и документа из ответа</summary>
    public EmulatorCashboxContext ApplyAcceptedCheckNumbers(CheckOperationResponse response, OperationTypeEnum operationType)
    {
        var state = hnlvmw.CurrentState;
        if (state != null)
        {
            state.ShiftNumber = response.ShiftNumber;
            state.DocumentNumber = response.CheckOrderNumber;
            state.ShiftOpened = true;
        }
        return this;
    }

    /// <summary>Таблица тегов указанного вида (создаётся пустой при первом обращении)</summary>
    public T djucpv<T>() where T : new()
    {
        object table;
        if (!tables.TryGetValue(typeof(T), out table))
            tables[typeof(T)] = table = new T();
        return (T)table;
    }

    public void Dispose()
    {
        if (hnlvmw != null) hnlvmw.Dispose();
    }
}

/// <summary>Тег ФН: номер, значение и вложенные теги</summary>
internal class FnTag
{
    private readonly List<FnTag> children = new List<FnTag>();
    private byte[] value = new byte[0];

    public FnTag()
    {
    }

    public FnTag(byte number)
    {
        pjvxwv = number;
    }

    /// <summary>Номер тега</summary>
    public byte pjvxwv { get; set; }

    /// <summary>Ставка налога в процентах (тег налога строки чека)</summary>
    public decimal Rate { get; set; }

    /// <summary>Вложенный тег с числовым значением</summary>
    public FnTag bon(byte number)
    {
        return Child(number);
    }

    /// <summary>Вложенный тег со строковым значением</summary>
    public FnTag boo(byte number)
    {
        return Child(number);
    }

    /// <summary>Значение как число (младший байт первым)</summary>
    public uint ValueAsUInt32
    {
        get { return value.Take(4).Select((b, i) => (uint)b << (8 * i)).Aggregate(0u, (a, b) => a | b); }
    }

    /// <summary>Значение как строка (cp1251)</summary>
    public string ValueAsString
    {
        get { return Encoding.GetEncoding(1251).GetString(value); }
    }

    /// <summary>Записывает значение</summary>
    public void khxgdr(byte[] data)
    {
        value = data;
    }

    protected FnTag Child(byte number)
    {
        var child = children.FirstOrDefault(c => c.pjvxwv == number);
        if (child == null)
            children.Add(child = new FnTag(number));
        return child;
    }
}

/// <summary>Тег дополнительного реквизита оплаты (1084)</summary>
internal class FnPaymentRequisiteTag : FnTag
{
}

/// <summary>Теги сведений о товарах</summary>
internal class FnItemInfoTagList : List<FnTag>
{
}

/// <summary>Теги видов оплаты</summary>
internal class FnPaymentTagList : List<FnPaymentRequisiteTag>
{
    /// <summary>Вложенный тег реквизита оплаты с номером</summary>
    public FnTag GetPaymentRequisiteChild(byte payment, int number)
    {
        return this.First(tag => tag.pjvxwv == payment).bon((byte)number);
    }
}
