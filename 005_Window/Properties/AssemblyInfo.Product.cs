using System.Reflection;

// Сведения о программе: по ним строится каталог её данных (компания\продукт\версия) и номер версии для обновлений.
[assembly: AssemblyTitle("DradaRex.PrintModule")]
[assembly: AssemblyCompany("DradaRex")]
[assembly: AssemblyProduct("PrintModule")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: AssemblyInformationalVersion("1.0.0.0")]
