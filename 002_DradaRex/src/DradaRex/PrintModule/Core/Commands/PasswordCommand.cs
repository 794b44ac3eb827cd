/*
 * Base for commands that must match a 32-bit password to a single pending TRequest. Parsing takes
 * the password, then looks it up by xssiuj among the dyfmct items of RegisterView.feobdi. If nothing
 * matches, it retries with the bytes reversed and keeps that value only when it matches. umblpb
 * then reports ShtrihReplyCode.WrongOperatorPassword through tvxeqw while Request is still null.
 */
using System;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Commands.Basic;
using DradaRex.PrintModule.Core.Shtrih.Requests;

namespace DradaRex.PrintModule.Core.Commands
{
    internal abstract class PasswordCommand<TRequest> : CommandModel, dyfmin where TRequest : ShtrihOperator {
        private int password;
        private TRequest request;

        protected PasswordCommand(CashboxFiscalRegister yb, TapeCommandFrame a)
            : base(yb, a) { }

        [TapeCommandParameterAttribute("Pwd", TapeParameterDataType.ptcask)]
        public int Password {
            get { return password; }
            private set { password = value; }
        }

        public TRequest Request {
            get { return request; }
            private set { request = value; }
        }

        ShtrihOperator dyfmin.rmhjoh {
            get { return Request; }
        }

        protected override void ygxerp() {
            base.ygxerp();
            ReadPassword();
        }

        protected virtual void ReadPassword() {
            var value = RegisterView.fiqqtd((byte) 4);
            Password = (int) value;
            Request = FindRequest(Password);
            if (Request != null)
                return;
            // Reversing the bytes turns, for example, 0x01020304 into 0x04030201.
            var reversed = BitConverter.ToInt32(BitConverter.GetBytes(Password).Reverse().ToArray(), 0);
            var found = FindRequest(reversed);
            if (found != null) {
                Password = reversed;
                Request = found;
            }
        }

        private TRequest FindRequest(int pwd) {
            // SingleOrDefault throws when two requests share the password, so a duplicate fails
            // instead of picking one.
            return RegisterView.feobdi.djucpv<dyfmct>().OfType<TRequest>().SingleOrDefault(yd => yd.xssiuj == pwd);
        }

        protected override void umblpb() {
            base.umblpb();
            if (Request != null)
                return;
            tvxeqw(ShtrihReplyCode.WrongOperatorPassword);
        }
    }
}
