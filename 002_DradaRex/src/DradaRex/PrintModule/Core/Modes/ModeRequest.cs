using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Modes
{
    abstract class ModeRequest
    {
        private DeviceMode initialMode;
        private DeviceMode nextMode;
        private readonly HashSet<DeviceMode> onlyActiveModes;
        private readonly Frame request;
        private readonly Core core;
        private readonly OutputStream outputRequest;
        private readonly InputStream inputResponse;
        private int commandCode;
        private string modeName;
        private string requiredVersion;
        protected abstract Frame SubProcess();

        protected ModeRequest(Core core, Frame request)
        {
            this.core = core;
            this.request = request;

            this.onlyActiveModes = new HashSet<DeviceMode>();
            this.outputRequest = new OutputStream(this.Core.Encoding);
            this.inputResponse = new InputStream(this.Core.Encoding, this.Request.Data);

            var attribute = this.GetType().GetCustomAttributes(typeof(JsonRequestAttribute), false).FirstOrDefault() as JsonRequestAttribute;

            switch (attribute == null)
            {
                case false:
                    this.CommandCode = attribute.Code;
                    this.ModeName = attribute.Name;
                    this.RequiredVersion = attribute.Version;
                    break;
                default:
                    this.CommandCode = -1;
                    this.ModeName = "Режим";
                    this.RequiredVersion = "0.0";
                    break;
            }
        }

        public DeviceMode InitialMode { get => this.initialMode; private set => this.initialMode = value; }
        public DeviceMode NextMode { get => this.nextMode; protected set => this.nextMode = value; }
        public HashSet<DeviceMode> OnlyActiveModes { get => this.onlyActiveModes; }
        public Frame Request { get => this.request; }
        protected Core Core { get => this.core; }
        protected OutputStream OutputRequest { get => this.outputRequest; }
        protected InputStream InputResponse { get => this.inputResponse; }
        public int CommandCode { get => this.commandCode; protected set => this.commandCode = value; }
        public string ModeName { get => this.modeName; protected set => this.modeName = value; }
        public string RequiredVersion { get => this.requiredVersion; protected set => this.requiredVersion = value; }

        public Frame TransmitStream()
        {
            try
            {
                try
                {
                    return this.Core.Device.Execute(new Func<Frame>(this.ProcessRequest));
                }
                catch (ApiRequestCompletionException exception)
                {
                    var messageText = string.Format("Ошибка обработки протокола: {0} {1}", exception.Fault.Code, exception.Message);
                    EventLogger.Warn(messageText);

                    this.HandleFatalEvent();

                    return new Frame(this.Request, exception.Fault);
                }
                catch (WarnableException exception)
                {
                    var messageText = string.Format("Ошибка обработки протокола: {0} {1}", exception.Fault.Code, exception.Message);
                    EventLogger.Warn(messageText);

                    this.HandleFatalEvent();

                    return new Frame(this.Request, exception.Fault);
                }
                catch (DeviceException exception)
                {
                    EventLogger.Warn(string.Format("Ошибка обработки протокола: {0}", exception));

                    this.HandleFatalEvent();

                    return new Frame(this.Request, FaultCode.OperationFailed);
                }
            }
            catch (Exception exception)
            {
                this.HandleFatalEvent();

                EventLogger.Warn(string.Format("Неизвестная ошибка обработки протокола: {0}", exception));

                return new Frame(this.Request, FaultCode.UnknownError);
            }
        }

        private Frame Execute()
        {
            this.PreExecute();
            this.TargetDeviceSpecificValidation();
            this.VerifyTargetDeviceAvailable();
            this.AfterPreExecute();
            this.VerifyAfterRequestAvailable();
            this.OriginalExecute();

            return this.SubProcess();
        }

        protected virtual void OnResponse(Frame response) { }

        private void VerifyTargetDeviceAvailable()
        {
            var properties = this.GetType().GetProperties().Where(x => x.GetCustomAttributes(typeof(JsonPropertyAttribute), true).Any()).ToArray();

            if (properties.IsNullOrEmpty())
            {
                return;
            }

            var sb = new StringBuilder(256);

            foreach (var property in properties)
            {
                var value = property.GetValue(this, null);
                var attribute = (JsonPropertyAttribute)property.GetCustomAttributes(typeof(JsonPropertyAttribute), true).Single();

                switch (attribute.WrappingType)
                {
                    case JsonWrappingType.Number:
                        if (!property.PropertyType.IsPrimitive &&
                            property.PropertyType != typeof(string) &&
                            property.PropertyType != typeof(decimal))
                        {
                            if (property.PropertyType.IsEnum)
                            {
                                value = value.ToString();
                            }
                            else
                            {
                                value = value.ReflectionDump();
                            }
                        }
                        break;
                    case JsonWrappingType.String:
                        if (value != null)
                        {
                            value = value.ToString();
                        }
                        break;
                    case JsonWrappingType.Wrapped:
                        value = value.ReflectionDump();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                if (value.IsNullOrEmpty())
                {
                    continue;
                }

                sb.AppendFormat(" | {0}: {1}", attribute.Name ?? property.Name, value);
            }

            var messageText = sb.ToString().Trim('|');

            if (messageText.IsNullOrEmpty())
            {
                return;
            }

            EventLogger.Info("Запуск режима {" + messageText + " }");
        }

        protected virtual void PreExecute()
        {
            if (!this.IsVersionSupported())
            {
                this.RaiseFatalEvent(FaultCode.UnsupportedProtocolVersion, FaultCode.UnsupportedProtocolVersion.Description);
            }

            this.InitialMode = this.Core.Mode;

            if (this.OnlyActiveModes.Contains(this.Core.Mode))
            {
                return;
            }

            this.RaiseFatalEvent(FaultCode.ModeNotAllowed,
                FaultCode.ModeNotAllowed.Description + " (В настоящий момент установлен режим " + this.Core.Device.ModeDescription + ")");
        }

        private bool IsVersionSupported()
        {
            Version currentVersion = this.Core.ProtocolVersion;
            var requiredVersion = new Version(this.RequiredVersion);

            return currentVersion >= requiredVersion;
        }

        protected virtual void TargetDeviceSpecificValidation()
        {
            if (!this.Core.Journal.IsEnabled)
            {
                return;
            }

            this.Core.Journal.Begin(this);
        }

        protected virtual void AfterPreExecute() { }

        private void VerifyAfterRequestAvailable()
        {
            foreach (var handler in this.Core.Device.FiscalWriteEvents)
            {
                handler.AfterRequest(this);
            }
        }

        private void HandleFatalEvent()
        {
            this.Core.Journal.Cancel(this);
        }

        protected virtual void OriginalExecute() { }

        protected void RaiseFatalEvent(FaultCode fault)
        {
            throw new WarnableException(fault);
        }
        protected void RaiseFatalEvent(FaultCode fault, string message)
        {
            throw new WarnableException(fault, message);
        }
        protected static void RaiseFatalEvent(ApiError error)
        {
            RaiseFatalEvent(error.Code, error.Text);
        }
        protected static void RaiseFatalEvent(Constants.Enums.ApiErrorCode code, string message)
        {
            throw new ApiFaultException(message, code);
        }
        public virtual void EmergencyExit()
        {
            this.Core.EmergencyExit();
        }

        private Frame ProcessRequest()
        {
            var isPrinting = false;

            if (this.Core.CheckPrinting && this is IPrintingRequest)
            {
                isPrinting = this.Core.SubMode == SubMode.Printing;
            }

            if (!(isPrinting && this.Core.PendingReceipt != null))
            {
                this.Core.PendingReceipt = this.Core.CurrentReceipt;
            }

            Frame response;

            if (!isPrinting)
            {
                response = this.Execute();
            }
            else if (((IPrintingRequest)this).CanExecuteWhilePrinting)
            {
                response = this.Execute();
            }
            else
            {
                response = new Frame(this.Request, FaultCode.PrinterBusy);
            }

            this.OnResponse(response);

            return response;
        }
    }
}
