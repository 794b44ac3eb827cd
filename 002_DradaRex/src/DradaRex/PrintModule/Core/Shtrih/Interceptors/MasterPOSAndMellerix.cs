namespace DradaRex.PrintModule.Core.Shtrih.Interceptors {
    using System.Text;
    using DradaRex.PrintModule.Core.Core.Common.Extensions;
    using DradaRex.PrintModule.Core.Core.Common.Helpers;
    using DradaRex.PrintModule.Core.Shtrih.Commands;
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    /// <summary>
    /// Перехватчик слоя совместимости санникс.
    /// </summary>
    [Interceptor(InterceptorType.MasterPOSAndMellerix)]
    class MasterPOSAndMellerix : SunniqueCompat
    {
        #region Constructor
        public MasterPOSAndMellerix(ShtrihDevice device)
            : base(device)
        {
        }
        #endregion

        #region Base memebers

        public override void ExecuteCommandInternal(ShtrihCommand command)
        {
            var dradaRexCommnad = Device.DeviceState.DradaRexCommand;
            if (GetCommandLogicType(dradaRexCommnad) != CommandLogicType.AnyDocument)
            {
                base.ExecuteCommandInternal(command);
                return;
            }

            const int tableNumber = 2;
            var table = Device.DeviceState[tableNumber];
            var nfdNumberStruct = table.GetFieldStruct(20, 2);
            var docNumberStruct = table.GetFieldStruct(21, 2);
            var docDateStruct = table.GetFieldStruct(22, 2);
            var docFdStruct = table.GetFieldStruct(23, 2);
            nfdNumberStruct.SetByUInt64(Encoding.UTF8.GetBytes(string.Empty));
            docNumberStruct.SetByUInt64(Encoding.UTF8.GetBytes(string.Empty));
            docDateStruct.SetByUInt64(Encoding.UTF8.GetBytes(string.Empty));
            docFdStruct.SetByUInt64(Encoding.UTF8.GetBytes(string.Empty));

            base.ExecuteCommandInternal(command);

            var lastNote = Device.DeviceState.CasheboxManager.IterationOperations;

            nfdNumberStruct.SetByUInt64(Encoding.UTF8.GetBytes(lastNote.CheckNumber));
            docNumberStruct.SetByUInt64(Encoding.UTF8.GetBytes(lastNote.DateTime.ToString("HHmm")));
            docDateStruct.SetByUInt64(Encoding.UTF8.GetBytes(lastNote.Cashbox.RegistrationNumber));
            docFdStruct.SetByUInt64(Encoding.UTF8.GetBytes(lastNote.Cashbox.UniqueNumber));
        }

        #endregion
    }
}
