/// <summary>Канал к ФР ШТРИХ: команда и её данные → ответ (null, если ответа нет)</summary>
public interface IShtrihConnector : System.IDisposable
{
    byte[] leeqni(byte command, byte[] data);
}
