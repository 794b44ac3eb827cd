namespace DradaRex.PrintModule.Core.Shtrih.Commands.ConcreteCommands {
    using PrintModule.Core.Core.Common.Extensions;
    using Enums;

    /// <summary>
    /// Запрос суммы записей в ФП
    /// </summary>
    [Command(98, "Запрос суммы записей в ФП", InterceptorType.None, "1.12")]
    class Cmd98 : ShtrihCommand<Answer4021>
    {
        #region Constructor

        public Cmd98(ShtrihDevice device, ShtrihCommandStruct str)
            : base(device, str)
        {
            LogicTypes.AddRange(new[] { CommandLogicType.DevCommand });
        }
        #endregion

        #region Commmand Parameters

        /// <summary>
        /// Тип запроса
        /// </summary>
        [Parameter("RequestType", ParameterType.Byte)]
        public byte RequestType { get; private set; }

        #endregion        

        #region Base overrides
        protected override void ParseRequest()
        {
            base.ParseRequest();
            RequestType = Device.GetByte();
        }

        protected override ShtrihCommandStruct FormRequest()
        {
            var sumRegister = Device.DeviceState.CasheboxManager.GetRegValue();

            return new ShtrihCommandStruct(Request.CommandCode, Device.Append(ResultCode.Ok.Code)
                .Append(Response.OperatorNumber)
                .Append((ulong)(sumRegister.Sell * Device.DeviceState.CasheboxManager.StatePOS.RegisterMultiplier), 8)
                .Append((ulong)(sumRegister.Buy * Device.DeviceState.CasheboxManager.StatePOS.RegisterMultiplier), 6)
                .Append((ulong)(sumRegister.ReturnSell * Device.DeviceState.CasheboxManager.StatePOS.RegisterMultiplier), 6)
                .Append((ulong)(sumRegister.ReturnBuy * Device.DeviceState.CasheboxManager.StatePOS.RegisterMultiplier), 6)
                .Append());
        }
        #endregion
    }
}
