// Пространство имён, которое канальный уровень эмулятора ФР (Devices.cs) подключает; типов из него он не берёт.
namespace DradaRex.Utils.Devices.Eltrans
{
}
