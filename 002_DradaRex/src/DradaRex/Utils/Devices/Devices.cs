namespace DradaRex.Utils.Devices
{
    using System;
    using System.Collections.Concurrent;
    using System.IO.Ports;
    using System.Linq;
    using System.Threading;
    using DradaRex.PrintModule.Devices.Enums;
    using DradaRex.Utils.Devices.Eltrans;


    internal class BdfArgs
    {
        public IComPortRequestHandler ComPort
        {
            get; set;
        }
        public string PortName
        {
            get; set;
        }
        public BaudRates BaudRate
        {
            get; set;
        }
        public int Timeout
        {
            get; set;
        }
    }

    internal class Bdf : IDisposable
    {
        private const byte Stx = 0x02;
        private const byte Enq = 0x05;
        private const byte Ack = 0x06;
        private const byte Nak = 0x15;

        public Bdf(BdfArgs args)
        {
            Args = ValidateArgs(args);
        }

        protected BdfArgs Args
        {
            get; set;
        }
        protected IComPortRequestHandler ComPort
        {
            get { return Args.ComPort; }
        }

        public bool IsActive
        {
            get; protected set;
        }
        protected IEmulatorSerialPort Port
        {
            get; set;
        }
        protected RequestState LastRequest
        {
            get; set;
        }
        protected BdfState State
        {
            get; set;
        }
        protected byte[]
            ReceivedPacket
        {
            get; set;
        }
        protected byte[]

            ResponsePacket
        {
            get; set;
        }
        protected byte[]
            RequestData
        {
            get; set;
        }
        protected byte[]

            ResponseData
        {
            get; set;
        }
        private AutoResetEvent dataReceived;

        public void Dispose()
        {
            ClosePort();
        }

        #region Init

        protected BdfArgs ValidateArgs(BdfArgs args)
        {
            if (args == null) throw new ArgumentException("BDFArgs value can not be null", "bdfArgs");

            IComPortRequestHandler comPort = args.ComPort;
            if (comPort == null) throw new ArgumentException("bdfArgs.ComPort can not be null");

            if (NullOrEmptyExtensions.IsNullOrEmptyCollection(args.PortName)) throw new ArgumentException("bdfArgs.PortName can not be null or empty");

            string[] portNames = SerialPort.GetPortNames();
            if (!portNames.Contains(args.PortName)) throw new ArgumentException("Current port configuration is not valid");

            if ((int)args.BaudRate <= 0) throw new ArgumentException("bdfArgs.BaudRate can not be zero or less");

            if (args.Timeout <= 0) throw new ArgumentException("bdfArgs.Timeout can not be zero or less");

            return args;
        }

        protected void OpenPort()
        {
            dataReceived = new AutoResetEvent(false);
            Port = EmulatorSerialPortFactory.CreateEmulatorPort(Args.PortName, (int)Args.BaudRate, Parity.None, 8, StopBits.One, false);
            Port.OpenEmulatorPort();
            if (Port.nihcxg)
            {
                Port.utjiio += OnDataReceived;
            }
        }

        private void OnDataReceived()
        {
            dataReceived.Set();
        }

        protected void ClosePort()
        {
            if (Port == null)
                return;

            if (Port.nihcxh)
            {
                Port.CloseEmulatorPort();
            }
            Port.utjiio -= OnDataReceived;

            Port.ReleaseEmulatorPort();
            Port = null;
        }

        #endregion
        #region IBDF

        public void Start()
        {
            if (IsActive) return;

            State = NextState(BdfState.Init);
        }

        public void Step()
        {
            if (!IsActive) return;

            State = NextState(State);
        }

        public void Stop()
        {
            if (!IsActive) return;

            State = NextState(BdfState.Closing);
        }

        #endregion IBDF
        #region Automat
        protected BdfState NextState(BdfState state)
        {
            switch (state)
            {
                case BdfState.Init:
                    return Open(BdfState.Opened);
                case BdfState.Opened:
                    return BdfState.WaitEnq;
                case BdfState.WaitEnq:
                    return Expect(Enq, BdfState.WaitEnq, BdfState.CheckLastRequest);
                case BdfState.CheckLastRequest:
                    return ByLastRequest(BdfState.NoRequest, BdfState.PendingRequest);
                case BdfState.NoRequest:
                    return Send(Nak, BdfState.WaitStx);
                case BdfState.WaitStx:
                    return WaitStart();
                case BdfState.ReceivePacket:
                    return ReadPacket(BdfState.PacketRejected, BdfState.RequestReceived);
                case BdfState.RequestReceived:
                    return CopyRequest(BdfState.RequestCopied);
                case BdfState.RequestCopied:
                    return MarkRequestPending(BdfState.RequestAccepted);
                case BdfState.RequestAccepted:
                    return Send(Ack, BdfState.RecognizedWaitNewQuery);
                case BdfState.PacketRejected:
                    return Send(Nak, BdfState.WaitStx);
                case BdfState.PendingRequest:
                    return Send(Ack, BdfState.RecognizedWaitNewQuery);
                case BdfState.RecognizedWaitNewQuery:
                    return ProcessRequest(BdfState.ResponseReady);
                case BdfState.ResponseReady:
                    return BuildResponse(BdfState.SendResponse);
                case BdfState.SendResponse:
                    return Send(ResponsePacket, BdfState.WaitResponseAck);
                case BdfState.WaitResponseAck:
                    return Expect(Ack, Args.Timeout * 2, BdfState.ReceiveWaitAnswer, BdfState.AnswerWaiting, BdfState.ResponseAcknowledged);
                case BdfState.AnswerWaiting:
                    return ReadAnswer();
                case BdfState.ResponseAcknowledged:
                    return ResetRequest(BdfState.WaitStx);
                case BdfState.ReceiveWaitAnswer:
                    return WaitAnswer();
                case BdfState.PacketReceived:
                    return Send(Ack, BdfState.SendResponse);
                case BdfState.Closing:
                    return Close(BdfState.Closed);
                case BdfState.Closed:
                    return BdfState.Closed;
                default:
                    throw new NotSupportedException();
            }
        }

        private BdfState ReadAnswer()
        {
            AppLog.WriteWarning("ZMAnswerWaiting()");
            try
            {
                byte[] reply = Port.ReadEmulatorPortBuffer();
                LogReceived(reply);
            }
            catch (TimeoutException)
            {
                AppLog.WriteInfo("ZMAnswerWaiting(): port has not answer");
            }
            return BdfState.PacketReceived;
        }

        private BdfState WaitAnswer()
        {
            try
            {
                byte[] reply = Port.ReadEmulatorPortBuffer();
                LogReceived(reply);
                if (reply.Length != 0 && reply[reply.Length - 1] == Enq)
                    return BdfState.PacketReceived;

                Thread.Sleep(Args.Timeout / 2);
                return BdfState.ReceiveWaitAnswer;
            }
            catch (TimeoutException)
            {
            }
            return BdfState.ReceiveWaitAnswer;
        }

        private void WaitForData()
        {
            if (Port.nihcxg)
            {
                dataReceived.WaitOne(Args.Timeout * 10);
            }
        }

        private BdfState WaitStart()
        {
            WaitForData();
            return Expect(Stx, BdfState.WaitStx, BdfState.PacketRejected, BdfState.ReceivePacket);
        }

        internal void Signal()
        {
            dataReceived.Set();
        }

        protected BdfState Open(BdfState next)
        {
            ReceivedPacket = null;
            ResponsePacket = null;
            RequestData = null;
            ResponseData = null;
            LastRequest = RequestData == null ? RequestState.None : RequestState.Pending;

            OpenPort();
            IsActive = true;

            return next;
        }

        protected BdfState Close(BdfState next)
        {
            ReceivedPacket = null;
            ResponsePacket = null;
            RequestData = null;
            ResponseData = null;
            ClosePort();
            IsActive = false;

            return next;
        }

        protected BdfState ByLastRequest(BdfState onNone, BdfState onPending)
        {
            switch (LastRequest)
            {
                case RequestState.None:
                    return onNone;
                case RequestState.Pending:
                    return onPending;
                default:
                    throw new NotSupportedException();
            }
        }

        protected BdfState ReadPacket(BdfState onError, BdfState onSuccess)
        {
            byte replyLength;
            try
            {
                replyLength = Port.ReadEmulatorPortByte(Args.Timeout);
                LogReceived(replyLength);
            }
            catch (TimeoutException)
            {
                return onError;
            }
            if (replyLength <= 0)
                return onError;
            ReceivedPacket = new byte[replyLength];
            byte lrcSumm = replyLength;
            for (int i = 0; i < replyLength; i++)
            {
                try
                {
                    ReceivedPacket[i] = Port.ReadEmulatorPortByte(Args.Timeout);
                }
                catch (TimeoutException)
                {
                    LogReceived(ReceivedPacket.Take(i).ToArray());
                    return onError;
                }
                lrcSumm ^= ReceivedPacket[i];
            }
            LogReceived(ReceivedPacket);

            byte lrc;
            try
            {
                lrc = Port.ReadEmulatorPortByte(Args.Timeout);
                LogReceived(lrc);
            }
            catch (TimeoutException)
            {
                return onError;
            }
            if (lrc != lrcSumm)
                return onError;

            return onSuccess;
        }

        protected BdfState CopyRequest(BdfState next)
        {
            RequestData = new byte[ReceivedPacket.Length];
            ReceivedPacket.CopyTo(RequestData, 0);
            return next;
        }

        protected BdfState MarkRequestPending(BdfState next)
        {
            ReceivedPacket = null;
            LastRequest = RequestState.Pending;
            return next;
        }

        protected BdfState ResetRequest(BdfState next)
        {
            RequestData = null;
            LastRequest = RequestState.None;
            ResponseData = null;
            ResponsePacket = null;
            return next;
        }

        protected BdfState ProcessRequest(BdfState next)
        {
            ResponseData = ComPort.wxmxof(RequestData);
            return next;
        }

        protected BdfState BuildResponse(BdfState next)
        {
            byte query = (byte)ResponseData.Length;
            ResponsePacket = new byte[query + 3];

            ResponsePacket[0] = Stx;
            ResponsePacket[1] = query;
            ResponsePacket[2 + query] = ResponsePacket[1];

            for (int i = 0; i < query; i++)
            {
                ResponsePacket[i + 2] = ResponseData[i];
                ResponsePacket[2 + query] ^= ResponseData[i];
            }
            return next;
        }

        protected BdfState Expect(byte expected, BdfState onFail, BdfState onMatch)
        {
            return Expect(expected, onFail, onFail, onMatch);
        }

        protected BdfState Expect(byte expected, BdfState onTimeout, BdfState onMismatch, BdfState onMatch)
        {
            return Expect(expected, Args.Timeout, onTimeout, onMismatch, onMatch);
        }

        protected BdfState Expect(byte expected, int timeout, BdfState onFail, BdfState onMatch)
        {
            return Expect(expected, timeout, onFail, onFail, onMatch);
        }

        protected BdfState Expect(byte expected, int timeout, BdfState onTimeout, BdfState onMismatch, BdfState onMatch)
        {
            byte reply;
            try
            {
                reply = Port.ReadEmulatorPortByte(timeout);
                LogReceived(reply);
            }
            catch (TimeoutException)
            {
                return onTimeout;
            }

            if (reply != expected)
                return onMismatch;

            return onMatch;
        }

        protected BdfState Send(byte value, BdfState next)
        {
            byte[] query = { value };
            LogSent(query);
            Port.WriteEmulatorPortBytes(query);
            return next;
        }

        protected BdfState Send(byte[] data, BdfState next)
        {
            LogSent(data);
            Port.WriteEmulatorPortBytes(data);
            return next;
        }

        private void LogReceived(params byte[] data)
        {
            AppLog.WriteDebug("s: com_recv:{0}", SequenceJoiner.JoinWithSeparator(data.Select(c => c.ToString("X2")), " "));
        }

        private void LogSent(params byte[] data)
        {
            AppLog.WriteDebug("s: com_send:{0}", SequenceJoiner.JoinWithSeparator(data.Select(c => c.ToString("X2")), " "));
        }
        #endregion Automat

        protected enum RequestState : int
        {
            None = 0,
            Pending = 1,
        }

        protected enum BdfState : int
        {
            Init = 0,
            Opened,
            WaitEnq,
            CheckLastRequest,
            NoRequest,
            WaitStx,
            ReceivePacket,
            RequestReceived,
            RequestCopied,
            RequestAccepted,
            PacketRejected,
            PendingRequest,
            RecognizedWaitNewQuery,
            ResponseReady,
            SendResponse,
            WaitResponseAck,
            ResponseAcknowledged,
            ReceiveWaitAnswer,
            PacketReceived,
            Closing,
            Closed,
            AnswerWaiting,
        }
    }
}
