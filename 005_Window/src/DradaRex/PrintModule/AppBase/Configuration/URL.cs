namespace DradaRex.PrintModule.AppBase.Configuration
{
    /// <summary>Адреса облака, которые строит окно.</summary>
    internal static class URL
    {
        /// <summary>Сведения об обновлении; к адресу дописываются номера касс через запятую.</summary>
        public const string URL_GET_UPDATE_INFO = DradaRex.PrintModule.ServiceContracts.ApiRoutes.ExternalModuleCheckUpdate + "?cashboxes=";
    }
}
