/*
 * Posting the offline operation batch goes from DradaRexWebApiClient to
 * WebApiClient.SendOfflineOperations, which hands the JSON to PostRequestAndErrorHandling with a
 * 60-second limit. Around it sit route constants, a per-machine identifier hashed from the machine
 * name, a WebClient that opens a fresh connection for each request with a chosen timeout, and
 * exceptions that carry the API error code.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL.Dto;
using DradaRex.PrintModule.ServiceContracts;
using DradaRex.ServiceContracts;

namespace DradaRex.PrintModule.Core
{
    internal sealed partial class WebApiClient
    {
        /// <summary>
        /// Отправляет в облако пакет операций, сделанных без связи
        /// </summary>
        public OperationResult<bool> SendOfflineOperations(string json)
        {
            // The batch is posted to ApiRoutes.OfflinePrinting with a fixed 60-second limit,
            // whatever timeouts are configured elsewhere.
            return PostRequestAndErrorHandling<bool>(ApiRoutes.OfflinePrinting, json, TimeSpan.FromSeconds(60d));
        }
    }

    /// <summary>Клиент API облака для отправки автономной очереди (двойня — <see cref="WebApiClient"/>, который и шлёт запрос)</summary>
    internal class DradaRexWebApiClient
    {
        /// <summary>
        /// Wrapped client that performs the actual request; the constructor stores it as given.
        /// </summary>
        private readonly WebApiClient client;

        public DradaRexWebApiClient(WebApiClient client)
        {
            this.client = client;
        }

        public OperationResult<bool> SendOfflineOperations(string json)
        {
            return client.SendOfflineOperations(json);
        }
    }

    /// <summary>Пути и имена API облака</summary>
    internal static class Consts
    {
        public const string ApiFastSaleRelativeUrl = "/api/fastsale";
        public const string ApiConfirmFastSaleRelativeUrl = "/api/fastsale/confirm";
        public const string ApiServerRelativeUrl = "/api/server";
        public const string ApiOpenShiftRelativeUrl = "/api/shift/open";
        public const string ApiCloseShiftRelativeUrl = "/api/shift/close";
        public const string ApiOpenDrawerRelativeUrl = "/api/drawer/open";
        public const string ApiGetVatValuesRelativeUrl = "/api/vatvalues";
        public const string ApiPrintResultRelativeUrl = "/api/printresult";
        public const string CultureNameCookieName = "culture=";
        /// <summary>
        /// Carries no fractional seconds or time-zone offset.
        /// </summary>
        public const string DateTimeJsonFormat = "yyyy-MM-ddTHH:mm:ss";
        public const string IdBlockName = "PrintModule";
        public const string TokenHeaderName = "Token";
    }

    internal static class RequestGoals
    {
        public const string CheckNumberNew = "CheckNumberNew";
    }

    internal static class HttpRequest
    {
        public const string Post = "POST";
    }

    /// <summary>Ответ облака на авторизацию быстрой продажи (в нём — отказ по лицензии)</summary>
    internal delegate void LicenseExpiredEventHandler(object sender, OperationResult<FastSaleResult> result);

    /// <summary>Постоянный номер машины для заголовков запросов</summary>
    internal static class UniqueId
    {
        public static string Get()
        {
            return Get(string.Empty);
        }

        public static string Get(string block)
        {
            // The same machine name and block always give the same id: MD5 of name + "/" + block
            // in UTF-8, written as 32 uppercase hex digits once BitConverter's hyphens are
            // removed; Get() hashes the name with only the slash after it.
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + block))).Replace("-", string.Empty);
        }
    }

    /// <summary>Веб-клиент с таймаутом, не держащий соединение</summary>
    internal class DoNotKeepAliveWebClient : WebClient
    {
        public TimeSpan RequestTimeout { get; set; }

        /// <summary>
        /// WebClient calls this for each request it creates, so both settings apply to every call.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = base.GetWebRequest(address);
            var http = request as HttpWebRequest;
            if (http != null)
            {
                // Keep-alive is off, so each request uses its own connection rather than a pooled
                // one.
                http.KeepAlive = false;
                // RequestTimeout must be set before a request; it is truncated to whole
                // milliseconds, e.g. 60 s becomes 60000. Non-HTTP requests keep their defaults.
                http.Timeout = (int)RequestTimeout.TotalMilliseconds;
            }
            return request;
        }
    }

    /// <summary>Облако ответило ошибкой или недоступно</summary>
    internal class ErrorResponseException : Exception
    {
        public ErrorResponseException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }

    internal class WebApiClientException : ErrorResponseException
    {
        /// <summary>
        /// Message and Code come from the API's ErrorItem; a null error throws
        /// NullReferenceException here.
        /// </summary>
        public WebApiClientException(ErrorItem error) : base(error.Text)
        {
            Code = error.Code;
        }

        public WebApiClientException(string message, ApiErrorCode code, WebException exception) : base(message, exception)
        {
            Code = code;
        }

        /// <summary>
        /// Wraps any other failure with Code None, keeping the original as InnerException.
        /// </summary>
        public WebApiClientException(Exception exception) : base(exception.Message, exception)
        {
            Code = ApiErrorCode.None;
        }

        public ApiErrorCode Code { get; private set; }
    }

    /// <summary>Журнал клиента API</summary>
    internal static class DradaRexLogger
    {
        public static void Debug(string format, params object[] args)
        {
            AppLog.WriteDebug(format, args);
        }

        public static void Error(Exception exception)
        {
            AppLog.nwbhey(exception);
        }
    }

    /// <summary>Автономная очередь уже отправляется</summary>
    internal class InvalidStateException : Exception
    {
        public InvalidStateException(string message) : base(message)
        {
        }
    }
}
