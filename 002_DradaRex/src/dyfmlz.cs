/// <summary>
/// Обработчик запросов, пришедших на COM-порт эмулятора ФР: принимает данные кадра запроса, возвращает данные кадра ответа.
/// </summary>
internal interface dyfmlz
{
    byte[] wxmxof(byte[] request);
}
