namespace DradaRex.PrintModule.Core.Shtrih.Commands.ConcreteCommands {
    using System.Media;
    using PrintModule.Core.Core.Common.Extensions;
    using PrintModule.Core.Core.Common.Helpers;
    using Enums;

    /// <summary>
    /// Гудок
    /// </summary>
    [Command(19, "Гудок", InterceptorType.None, "1.12")]
    class Cmd19 : ShtrihCommand<Answer>
    {
        #region Constructor
        public Cmd19(ShtrihDevice device, ShtrihCommandStruct str)
            : base(device, str)
        {
            LogicTypes.AddRange(new[] { CommandLogicType.StateRequest });
        }
        #endregion

        #region Base overrides
        /// <summary>
        /// Выполняет гудок
        /// </summary>
        /// <returns></returns>
        protected override ShtrihCommandStruct FormRequest()
        {
            var impl = Device.DeviceState;

            impl.AcquireDevice();

            SystemSounds.Exclamation.Play();
            return new ShtrihCommandStruct(Request, ResultCode.Ok, new[] { Response.OperatorNumber });
        }
        #endregion
    }
}
