/*
 * Response envelopes for API calls: ApiResult holds a list of ErrorItem entries, and ApiResult<T>
 * adds a Data payload. A result counts as failed only when Errors is non-null and non-empty.
 * AddError recreates the list if Errors was set to null, so errors can still be added after that.
 */
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;

namespace DradaRex.ServiceContracts
{
    /// <summary>
    /// Ошибка в ответе API
    /// </summary>
    public class ErrorItem
    {
        public ErrorItem()
        {
        }

        public ErrorItem(ApiErrorCode code, string text)
        {
            Code = code;
            Text = text;
        }

        public ApiErrorCode Code { get; set; }

        public string Text { get; set; }

        public override string ToString() => Text;
    }

    /// <summary>
    /// Ответ API: список ошибок
    /// </summary>
    public class ApiResult
    {
        public List<ErrorItem> Errors { get; set; } = new List<ErrorItem>();

        /// <summary>
        /// Null and empty lists both mean no error.
        /// </summary>
        public bool HasError() => Errors != null && Errors.Count > 0;

        /// <summary>
        /// True if any entry has the code; AddError never checks for duplicate codes.
        /// </summary>
        public bool HasError(ApiErrorCode code) => Errors != null && Errors.Any(x => x.Code == code);

        public void AddError(ApiErrorCode code, string text)
        {
            (Errors ??= new List<ErrorItem>()).Add(new ErrorItem(code, text));
        }

        public static ApiResult Error(ApiErrorCode code, string text)
        {
            var result = new ApiResult();
            result.AddError(code, text);
            return result;
        }
    }

    /// <summary>
    /// Ответ API с данными
    /// </summary>
    public class ApiResult<T> : ApiResult
    {
        public ApiResult()
        {
        }

        public ApiResult(T data)
        {
            Data = data;
        }

        /// <summary>
        /// Builds a failed result; Data stays default(T).
        /// </summary>
        public ApiResult(ApiErrorCode code, string text)
        {
            AddError(code, text);
        }

        public T Data { get; set; }
    }
}
