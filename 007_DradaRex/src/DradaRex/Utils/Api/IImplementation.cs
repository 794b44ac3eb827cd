namespace DradaRex.Utils.Api
{
    /// <summary>Зависящая от платформы часть окружения.</summary>
    interface IImplementation
    {
        /// <summary>Каталог данных пользователя, под которым лежат каталоги компании и продукта.</summary>
        string ExtractDataDirectoryPath();
    }
}
