namespace DradaRex.PrintModule.Core.Shtrih.Commands.ConcreteCommands {
    using DradaRex.PrintModule.Core.Core.Common.Extensions;
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    /// <summary>
    /// Запрос денежного регистра
    /// </summary>
    [Command(26, "Запрос денежного регистра", InterceptorType.None, "1.12")]
    class Cmd26 : ShtrihCommand<Answer>
    {
        #region Constructor
        public Cmd26(ShtrihDevice device, ShtrihCommandStruct str)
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
        /// Значение регистра в банковской валюте
        /// </summary>
        [Parameter("Value", ParameterType.Byte)]
        public decimal Value { get; set; }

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
            Value = Device.DeviceState.CasheboxManager.GetCashRegValue(Number).Value;
        }
        protected override ShtrihCommandStruct FormRequest()
        {
            return new ShtrihCommandStruct(Request.CommandCode, Device.Append(ResultCode.Ok.Code).Append(Response.OperatorNumber).Append((ulong)(DecimalHelper.Normalize(Value) * Device.DeviceState.CasheboxManager.StatePOS.RegisterMultiplier), 6).Append());
        }
        #endregion

    }
}
