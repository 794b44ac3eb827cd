namespace DradaRex.PrintModule.Core.Shtrih.Commands.ConcreteCommands {
    using System;
    using PrintModule.Core.Core.Common.Extensions;
    using Enums;

    /// <summary>
    /// Открыть смену
    /// </summary>
    [Command(224, "Открыть смену", InterceptorType.None, "1.12")]
    class Cmd224 : ShtrihCommand<Answer>
    {
        #region Constructor
        public Cmd224(ShtrihDevice device, ShtrihCommandStruct str)
            : base(device, str)
        {
            LogicTypes.AddRange(new[] { CommandLogicType.DevCommand });
        }
        #endregion

        #region Base overrides
        protected override ShtrihCommandStruct FormRequest()
        {
            var posState = Device.DeviceState.CasheboxManager.StatePOS;
            var dt = DateTime.Now;
            posState.OpenSession(dt);
            AnswerFromDevice = AnswerCode.SessionIsCloseSessRestNeeded;

            return new ShtrihCommandStruct(Request.CommandCode, new[] { ResultCode.Ok.Code, Response.OperatorNumber });
        }
        #endregion
    }
}
