/// <summary>
/// Обработчик запросов, пришедших на COM-порт эмулятора ФР: принимает данные кадра запроса, возвращает данные кадра ответа.
/// </summary>
internal interface IComPortRequestHandler
{
    byte[] wxmxof(byte[] request);
}
