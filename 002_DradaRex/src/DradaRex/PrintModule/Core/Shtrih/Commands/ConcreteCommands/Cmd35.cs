namespace DradaRex.PrintModule.Core.Shtrih.Commands.ConcreteCommands {
    using System;
    using DradaRex.PrintModule.Core.Core.Common.Extensions;
    using DradaRex.PrintModule.Core.Shtrih.CommonTypes;
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    /// <summary>
    /// Подтверждение программирования даты
    /// </summary>
    [Command(35, "Подтверждение программирования даты", InterceptorType.None, "1.12")]
    class Cmd35 : ShtrihCommand<EmptyAnswer>
    {
        #region Constructor

        public Cmd35(ShtrihDevice device, ShtrihCommandStruct str)
            : base(device, str)
        {
            LogicTypes.AddRange(new[] { CommandLogicType.DateConfirmation });
        }
        #endregion

        #region Commmand Parameters

        /// <summary>
        /// Год 
        /// </summary>
        [Parameter("Year", ParameterType.Byte)]
        public byte Year { get; private set; }

        /// <summary>
        /// Месяц
        /// </summary>
        [Parameter("Month", ParameterType.Byte)]
        public byte Month { get; private set; }

        /// <summary>
        /// День
        /// </summary>
        [Parameter("Day", ParameterType.Byte)]
        public byte Day { get; private set; }

        #endregion  

        #region Base overrides

        protected override void ParseRequest()
        {
            base.ParseRequest();
            Day = Device.GetByte();
            Month = Device.GetByte();
            Year = Device.GetByte();
        }

        protected override void ToDradaRexCommand()
        {
            base.ToDradaRexCommand();
            Device.DeviceState.CasheboxManager.StatePOS.SetCurrentDateTime(DateTime.Now);
            AnswerFromDevice = Device.StatusAfterCommandExec();
        }

        protected override ShtrihCommandStruct FormRequest()
        {
            return new ShtrihCommandStruct(Request, ResultCode.Ok);
        }
        #endregion
    }
}
