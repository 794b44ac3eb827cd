using System.ComponentModel.DataAnnotations;

namespace DradaRex.PrintModule.Core.jfimov;

internal abstract class CheckItemBase
{
  protected CheckItemBase()
  {
  }
}
