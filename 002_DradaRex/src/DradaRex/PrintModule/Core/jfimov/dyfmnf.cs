using System.ComponentModel.DataAnnotations;

namespace DradaRex.PrintModule.Core.jfimov;

internal abstract class dyfmnf
{
  protected dyfmnf()
  {
  }
}
