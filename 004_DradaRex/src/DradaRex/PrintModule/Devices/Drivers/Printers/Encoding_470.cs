using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DradaRex.PrintModule.Devices.Drivers.Printers
{
public class Encoding_470: SingleByteEncoding
   {
      public Encoding_470() : base("1048") {
         initMapping( new ushort?[]{
            0x0000, 0x0001, 0x0002, 0x0003, 0x0004, 0x0005, 0x0006, 0x0007, 0x0008, 0x0009, 0x000a, 0x000b, 0x000c, 0x000d, 0x000e, 0x000f,
            0x0010, 0x0011, 0x0012, 0x0013, 0x0014, 0x0015, 0x0016, 0x0017, 0x0018, 0x0019, 0x001a, 0x001b, 0x001c, 0x001d, 0x001e, 0x001f,
            0x0020, 0x0021, 0x0022, 0x0023, 0x0024, 0x0025, 0x0026, 0x0027, 0x0028, 0x0029, 0x002a, 0x002b, 0x002c, 0x002d, 0x002e, 0x002f,
            0x0030, 0x0031, 0x0032, 0x0033, 0x0034, 0x0035, 0x0036, 0x0037, 0x0038, 0x0039, 0x003a, 0x003b, 0x003c, 0x003d, 0x003e, 0x003f,
            0x0040, 0x0041, 0x0042, 0x0043, 0x0044, 0x0045, 0x0046, 0x0047, 0x0048, 0x0049, 0x004a, 0x004b, 0x004c, 0x004d, 0x004e, 0x004f,
            0x0050, 0x0051, 0x0052, 0x0053, 0x0054, 0x0055, 0x0056, 0x0057, 0x0058, 0x0059, 0x005a, 0x005b, 0x005c, 0x005d, 0x005e, 0x005f,
            0x0060, 0x0061, 0x0062, 0x0063, 0x0064, 0x0065, 0x0066, 0x0067, 0x0068, 0x0069, 0x006a, 0x006b, 0x006c, 0x006d, 0x006e, 0x006f,
            0x0070, 0x0071, 0x0072, 0x0073, 0x0074, 0x0075, 0x0076, 0x0077, 0x0078, 0x0079, 0x007a, 0x007b, 0x007c, 0x007d, 0x007e, 0x007f,
            0x0402, 0x0403, 0x201a, 0x0453, 0x201e, 0x2026, 0x2020, 0x2021, 0x20ac, 0x2030, 0x0409, 0x2039, 0x040a, 0x049a, 0x04ba, 0x040f,
            0x0452, 0x2018, 0x2019, 0x201c, 0x201d, 0x2022, 0x2013, 0x2014, null, 0x2122, 0x0459, 0x203a, 0x045a, 0x049b, 0x04bb, 0x045f,
            0x00a0, 0x04b0, 0x04b1, 0x04d8, 0x00a4, 0x04e8, 0x00a6, 0x00a7, 0x0401, 0x00a9, 0x0492, 0x00ab, 0x00ac, 0x00ad, 0x00ae, 0x04ae,
            0x00b0, 0x00b1, 0x0406, 0x0456, 0x04e9, 0x00b5, 0x00b6, 0x00b7, 0x0451, 0x2116, 0x0493, 0x00bb, 0x04d9, 0x04a2, 0x04a3, 0x04af,
            0x0410, 0x0411, 0x0412, 0x0413, 0x0414, 0x0415, 0x0416, 0x0417, 0x0418, 0x0419, 0x041a, 0x041b, 0x041c, 0x041d, 0x041e, 0x041f,
            0x0420, 0x0421, 0x0422, 0x0423, 0x0424, 0x0425, 0x0426, 0x0427, 0x0428, 0x0429, 0x042a, 0x042b, 0x042c, 0x042d, 0x042e, 0x042f,
            0x0430, 0x0431, 0x0432, 0x0433, 0x0434, 0x0435, 0x0436, 0x0437, 0x0438, 0x0439, 0x043a, 0x043b, 0x043c, 0x043d, 0x043e, 0x043f,
            0x0440, 0x0441, 0x0442, 0x0443, 0x0444, 0x0445, 0x0446, 0x0447, 0x0448, 0x0449, 0x044a, 0x044b, 0x044c, 0x044d, 0x044e, 0x044f,
         });
      }

      public override int CodePage {get{return 1048; }}
      public override string WebName {get{return "WINDOWS-470"; }}
      public override string HeaderName {get {return "WINDOWS-470"; }}
   }

   internal abstract class Printer: PrinterDevice
   {
      protected Printer(string xmlConfig, object loadConfig): base(xmlConfig, loadConfig) {}
   }

   internal static class PrinterExtensions
   {
      public static byte? GetCodePage(this Printer p)
      {
         PrinterSerial serial;
         return (serial = p as PrinterSerial) != null ? serial.CodePage : default(byte?);
      }
   }

   internal sealed class NativePrinter: Printer
   {
      public NativePrinter(string item): base(item, null) {}
   }

   public class Encoding
   {
      private static Encoding getSmallEncoding;
      private readonly Dictionary<int, System.Text.Encoding> fstEncodingDictionary;
      private readonly Dictionary<string, System.Text.Encoding> sndEncodingDictionary;

      private Encoding()
      {
         this.fstEncodingDictionary = new Dictionary<int, System.Text.Encoding>();
         this.sndEncodingDictionary = new Dictionary<string, System.Text.Encoding>();
      }

      public static Encoding getSmallEncodingInstance { get { return Encoding.getSmallEncoding ?? (Encoding.getSmallEncoding = new Encoding()); } }

      public void appendEncoding(System.Text.Encoding prop)
      {
         if (this.fstEncodingDictionary.ContainsKey(prop.CodePage)) return;
         this.fstEncodingDictionary.Add(prop.CodePage, prop);
         this.sndEncodingDictionary.Add(prop.EncodingName, prop);
      }

      public Encoding.EncodingData[] GetEncoding()
      {
         var result = new List<EncodingData>(this.fstEncodingDictionary.Values.Select(it => new EncodingData(it)));
         result.AddRange(System.Text.Encoding.GetEncodings().Select(it => new EncodingData(it)));
         return result.ToArray();
      }

      public System.Text.Encoding GetEncoding(Int32 codePage)
      {
         if (this.fstEncodingDictionary.ContainsKey(codePage))
            return this.fstEncodingDictionary[codePage];
         return System.Text.Encoding.GetEncoding(codePage);
      }

      public System.Text.Encoding GetEncoding(String name)
      {
         if (this.sndEncodingDictionary.ContainsKey(name))
            return this.sndEncodingDictionary[name];
         return System.Text.Encoding.GetEncoding(name);
      }

      public struct EncodingData
      {
         private readonly  Int32  fstFontID;
         private readonly  String sndFontID;
         private readonly  String trdFontID;

         public Int32 FontTag { get { return this.fstFontID; } }
         public String HeaderFontTag { get { return this.sndFontID; } }
         public String WebFontTag { get { return this.trdFontID; } }

         private EncodingData(Int32 codePage, String name, String displayName)
         {
            this.fstFontID = codePage; this.sndFontID = name; this.trdFontID = displayName;
         }

         public EncodingData(System.Text.Encoding fEncoding): this(fEncoding.CodePage, fEncoding.EncodingName, fEncoding.EncodingName) { }

         public EncodingData(System.Text.EncodingInfo nEncoding ) : this(nEncoding.CodePage, nEncoding.Name, nEncoding.DisplayName) { }
      }
   }
}
