using System;
using DradaRex.Constants.Enums;
using DradaRex.Resources;
using DradaRex.ServiceContracts.Api;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Exceptions
{
    internal class ApiErrorException : ApiException
    {
        private readonly ApiErrorCode _apiErrorCode;
        public ApiErrorCode ApiErrorCode { get { return _apiErrorCode; } }

        public ApiErrorException( string message ) : this( message, ApiErrorCode.UnknownError ) { }
        public ApiErrorException( Api_Error_Value answer ) : this( answer.Text, answer.Code ) { }
        public ApiErrorException( Exception exception ) : this( exception.Message, ApiErrorCode.UnknownError, exception ) { }

        public ApiErrorException( string message, ApiErrorCode code ) : base( message, GetKey( message, code ) )
        {
            _apiErrorCode = code;
        }
        public ApiErrorException( string message, ApiErrorCode code, Exception exception ) : base( message, GetKey( message, code ), exception )
        {
            _apiErrorCode = code;
        }

        static PrintModuleStatus GetKey( string message, ApiErrorCode code )
        {
            switch (code)
            {
                case ApiErrorCode.UnknownError:
                    return PrintModuleStatus.UnexpectedError;
                case ApiErrorCode.InvalidCredentials:
                case ApiErrorCode.SessionExpired:
                case ApiErrorCode.Unauthorized:
                case ApiErrorCode.AccessDenied:
                case ApiErrorCode.UserNotFound:
                case ApiErrorCode.UserBlocked:
                    return PrintModuleStatus.Unauthorized;
                case ApiErrorCode.CashboxNotFound: return PrintModuleStatus.CashboxNotFound;
                case ApiErrorCode.ValidationError:
                    return message.Contains( "error" )
                        ? PrintModuleStatus.UnexpectedResponse
                        : PrintModuleStatus.BadRequest;
                case ApiErrorCode.ShiftExpired: return PrintModuleStatus.ShiftExpired;
                case ApiErrorCode.ShiftClosed: return PrintModuleStatus.ShiftClosed;
                case ApiErrorCode.NotEnoughMoney: return PrintModuleStatus.NotEnoughMoney;
                case ApiErrorCode.OfflineModeExpired: return PrintModuleStatus.OfflineModeExpired;
                case ApiErrorCode.KeyNotActivated: return PrintModuleStatus.KeyNotActivated;
                default:
                    return PrintModuleStatus.ServerError;
            }
        }
    }

    internal class ApiStatusException : ApiException
    {
        public ApiStatusException( string message ) : this( PrintModuleStatus.UnexpectedError, message ) { }
        public ApiStatusException( PrintModuleStatus status ) : base( status ) { }
        public ApiStatusException( PrintModuleStatus status, string message ) : base( message, status ) { }
    }

    internal class ApiException : KeyedException, IKeyedException
    {
        private readonly PrintModuleStatus _status;
        public PrintModuleStatus Status { get { return _status; } }

        public ApiException( string message ) : this( message, PrintModuleStatus.UnexpectedError ) { }
        public ApiException( PrintModuleStatus status ) : this( status.Message, status )
        {
            _status = status;
        }
        public ApiException( string message, PrintModuleStatus status ) : base( message, status )
        {
            _status = status;
        }
        protected ApiException( string message, PrintModuleStatus status, Exception exception ) : base( message, status, exception )
        {
            _status = status;
        }
    }
}
