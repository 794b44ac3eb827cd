using System;

using DradaRex.Utils.Api;

namespace DradaRex.Utils.Extensions
{
    /// <summary>Окружение настольной программы: данные в перемещаемом профиле пользователя.</summary>
    class Extend : IImplementation
    {
        public string ExtractDataDirectoryPath()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
        }
    }
}
