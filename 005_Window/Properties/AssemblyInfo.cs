using System.Runtime.CompilerServices;

// GenerateAssemblyInfo выключен, поэтому элемент InternalsVisibleTo проекта не действует: атрибут задан здесь.
[assembly: InternalsVisibleTo("DradaRex.PrintModule.Tests")]
