namespace DradaRex.PrintModule.Core.Shtrih.Commands.ConcreteCommands {
    using PrintModule.Core.Core.Common.Extensions;
    using Enums;

    /// <summary>
    /// Запрос операционного регистра
    /// </summary>
    [Command(27, "Запрос операционного регистра", InterceptorType.None, "1.12")]
    class Cmd27 : ShtrihCommand<Answer>
    {
        #region Constructor
        public Cmd27(ShtrihDevice device, ShtrihCommandStruct str)
            : base(device, str)
        {
            LogicTypes.AddRange(new[] { CommandLogicType.StateRequest });
        }
        #endregion

        #region Commmand Parameters

        /// <summary>
        /// Номер регистра
        /// </summary>
        [Parameter("Number", ParameterType.Byte)]
        public byte Number { get; set; }

        /// <summary>
        /// Регистр операции
        /// </summary>
        [Parameter("Value", ParameterType.Byte)]
        public ushort TY { get; set; }

        #endregion

        #region Base overrides
        protected override void ParseRequest()
        {
            base.ParseRequest();
            Number = Device.GetByte();
        }

        protected override void ToDradaRexCommand()
        {
            base.ToDradaRexCommand();
            TY = Device.DeviceState.CasheboxManager.GetOperReg(Number).Value;
        }

        protected override ShtrihCommandStruct FormRequest()
        {
            return new ShtrihCommandStruct(Request.CommandCode, Device.Append(ResultCode.Ok.Code).Append(Response.OperatorNumber).Append(TY).Append());
        }
        #endregion
    }
}
