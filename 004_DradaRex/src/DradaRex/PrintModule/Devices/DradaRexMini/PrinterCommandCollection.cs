using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using DradaRex;
using DradaRex.PrintModule.Devices.DradaRexMini;

namespace DradaRex.PrintModule.Devices.DradaRexMini
{
  internal abstract class PrinterCommandCollection : IEnumerable<PrinterCommandItem>
  {
    private readonly List<PrinterCommandItem> _items;

    protected PrinterCommandCollection()
    {
      _items = new List<PrinterCommandItem>();
    }

    public IEnumerator<PrinterCommandItem> GetEnumerator()
    {
      return _items.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    protected PrinterCommandItem Add(string code, byte? value = default(byte?))
    {
      var existing = _items.SingleOrDefault(c => c.Code == code && c.Value == value);
      if(existing != null)
        return existing;

      var pc = new PrinterCommandItem(code, value);
      _items.Add(pc);
      return pc;
    }

    protected PrinterCommandItem[] Add(string code, int count)
    {
      var items = new PrinterCommandItem[count];
      for(byte i = 0; i < items.Length; i++)
        items[i] = Add(code, (byte?)i);
      return items;
    }

    public override string ToString()
    {
      var builder = new StringBuilder();
      foreach(var pck in _items)
      {
        if(pck.Value != null)
          builder.AppendFormat("{0} (0x{1:X}) = {2}", pck.Code, pck.Value, pck.Description).AppendLine();
        else
          builder.AppendFormat("{0} = {1}", pck.Code, pck.Description).AppendLine();
      }


      return builder.ToString();
    }
  }
}
