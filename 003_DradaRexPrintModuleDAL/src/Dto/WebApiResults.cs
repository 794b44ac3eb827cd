using DradaRex.ServiceContracts;

namespace DradaRex.PrintModule.DAL.Dto
{
    /// <summary>Ответ API облака на запрос <see cref="DradaRex.PrintModule.Core.WebApiClient"/>: данные и ошибки</summary>
    internal class OperationResult<T> : ApiResult<T>
    {
        public bool IsError()
        {
            return HasError();
        }

        /// <summary>Облако ответило ошибкой, которую клиент не бросил, а вернул</summary>
        public bool IsHandledError()
        {
            return IsError();
        }
    }

    /// <summary>Быстрая продажа разрешена: номер чека</summary>
    internal class FastSaleResult
    {
        public string CheckNumber { get; set; }
    }

    internal class ServerStatusResult
    {
        public bool IsAvailable { get; set; }
    }

    internal class CloseShiftResult
    {
        public int ShiftNumber { get; set; }
    }

    internal class PrintResult
    {
        public string Text { get; set; }
    }

    internal class OpenDrawerResult
    {
        public bool Opened { get; set; }
    }

    internal class GetVatValuesResult
    {
        public decimal[] VatValues { get; set; }
    }
}
