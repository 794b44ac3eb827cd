/*
 * Abstract base for check items; only derived types can construct it.
 */
using System.ComponentModel.DataAnnotations;

namespace DradaRex.PrintModule.Core.CloudOperations;

internal abstract class CheckItemBase
{
  protected CheckItemBase()
  {
  }
}
