using System;
using System.IO;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>Каталог данных программы на время тестов: один на все тесты, они идут параллельно.</summary>
    internal static class TestFolder
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "dradarex-tests-" + Guid.NewGuid().ToString("N"));

        static TestFolder()
        {
            Directory.CreateDirectory(Root);
            DataDirectories.DataRootDirectory = Root;
        }
    }
}
