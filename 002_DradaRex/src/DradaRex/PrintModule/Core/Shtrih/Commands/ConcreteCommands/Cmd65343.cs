namespace DradaRex.PrintModule.Core.Shtrih.Commands.ConcreteCommands {
    using System.Collections.Generic;
    using PrintModule.Core.Core.Common.Extensions;
    using Enums;
    using CommonTypes;
    using Utils;

    /// <summary>
    /// Запрос количества ФД на которые нет квитанции
    /// </summary>
    [Command(65343, "Запрос количества ФД на которые нет квитанции", InterceptorType.None, "1.16")]
    class Cmd65343 : ShtrihCommand<Answer4021>
    {
        #region Constructor

        public Cmd65343(ShtrihDevice device, ShtrihCommandStruct str)
            : base(device, str)
        {
            LogicTypes.AddRange(new[] { CommandLogicType.DevCommand });
        }
        #endregion

        #region Base overrides

        protected override ShtrihCommandStruct FormRequest()
        {
            const short data = 0;
            return new ShtrihCommandStruct(Request.CommandCode, Device.Append(ResultCode.Ok.Code)
            .Append(data)
            .Append());
        }
        #endregion
    }
}
