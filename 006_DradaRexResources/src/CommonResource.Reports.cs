namespace DradaRex.Resources
{
    // Строки отчётов смены, которых нет в других частях класса.
    public partial class CommonResource
    {
        /// <summary>{0} — число операций, {1} — их название</summary>
        public static string TotalOperationMessage => ResourceManager.GetString("TotalOperationMessage", resourceCulture);
    }
}
