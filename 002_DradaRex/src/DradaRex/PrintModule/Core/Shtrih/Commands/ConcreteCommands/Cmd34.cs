namespace DradaRex.PrintModule.Core.Shtrih.Commands.ConcreteCommands {
    using PrintModule.Core.Core.Common.Extensions;
    using CommonTypes;
    using Enums;

    /// <summary>
    /// Программирование даты
    /// </summary>
    [Command(34, "Программирование даты", InterceptorType.None, "1.12")]
    class Cmd34 : ShtrihCommand<EmptyAnswer>
    {
        #region Constructor
        public Cmd34(ShtrihDevice device, ShtrihCommandStruct str)
            : base(device, str)
        {
            LogicTypes.AddRange(new[] { CommandLogicType.DevCommand, CommandLogicType.NonFiscalPrintingExecute, CommandLogicType.NonFiscalPrintingNonExecute });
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
        /// <summary>
        /// Разбирает входной запрос
        /// </summary>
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
            AnswerFromDevice = AnswerCode.DateConfirmationNeeded;
        }

        protected override ShtrihCommandStruct FormRequest()
        {
            return new ShtrihCommandStruct(Request, ResultCode.Ok);
        }
        #endregion
    }
}
