using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Devices.Drivers.Printers
{
   internal class FilePrinter : IPrinterDevice, IDisposable, IQrPrinter
   {
      protected const byte DefaultCharsPerLine = 36;
      protected const byte LineWidth = 40;
      protected const byte ImageLineWidth = 40;

      private DirectoryInfo outputDirectory;
      private FileInfo outputFile;
      private byte[][] imageLines;

      public FilePrinter(string path)
      {
         this.SetDirectory(Directory.GetParent(path));
         this.SetFile(path);
         this.InitImageLines();
      }

      public void Initialize()
      {
      }

      protected DirectoryInfo OutputDirectory
      {
         get { return outputDirectory; }
         set { outputDirectory = value; }
      }

      protected FileInfo OutputFile
      {
         get { return outputFile; }
         set { outputFile = value; }
      }

      protected byte[][] ImageLines
      {
         get { return imageLines; }
         set { imageLines = value; }
      }

      public bool IsReady
      {
         get { return !HasError && !IsBusy; }
      }

      public bool HasError
      {
         get
         {
            if (!IsOnline || !IsConnected)
            {
               return true;
            }

            if (IsCoverOpen || IsPaperEnd || IsCutterError)
            {
               return true;
            }

            return IsOverheated;
         }
      }

      public bool IsBusy
      {
         get { return false; }
      }

      public bool IsOnline
      {
         get { return true; }
      }

      public bool IsConnected
      {
         get { return true; }
      }

      public bool IsCoverOpen
      {
         get { return false; }
      }

      public bool IsPaperEnd
      {
         get { return false; }
      }

      public bool IsCutterError
      {
         get { return false; }
      }

      public bool IsOverheated
      {
         get { return false; }
      }

      public bool IsPaperNearEnd
      {
         get { return false; }
      }

      public bool IsDrawerOpen
      {
         get { return false; }
      }

      public bool IsMechanicalError
      {
         get { return false; }
      }

      public bool IsRecoverableError
      {
         get { return false; }
      }

      public bool IsCutterSupported
      {
         get { return true; }
      }

      public IFontMetrics GetFontMetrics(PrinterFont font)
      {
         return new FontMetrics(432, 12f, 25f);
      }

      public void PrintText(PrinterFont font, string text)
      {
         using (StreamWriter writer = OutputFile.AppendText())
         {
            int terminator = text.IndexOf('\0');
            if (terminator != -1)
            {
               text = text.Substring(0, terminator);
            }

            foreach (string line in TextHelper.SplitLines(text))
            {
               byte width = GetFontMetrics(font).CharsPerLine;
               string output = line.PadRight(width, ' ');
               if (output.Length > width)
               {
                  output = output.Substring(0, width);
               }

               writer.WriteLine(output);
            }
         }
      }

      public void FeedLines(byte lines)
      {
         this.WriteCommand("FEED {0}", lines);
      }

      public void SetLineSpacing(byte spacing)
      {
         this.WriteCommand("LINE SPACING {0}", spacing);
      }

      public void SetBold(SwitchState state)
      {
         this.WriteCommand("BOLD {0}", GetSwitchName(state));
      }

      public void SetUnderline(SwitchState state)
      {
         this.WriteCommand("UNDERLINE {0}", GetSwitchName(state));
      }

      public int GetImageLineWidth()
      {
         return 40;
      }

      public void SetImageLine(short line, byte[] data)
      {
         ImageLines[line - 1] = data;
      }

      public void PrintImageLines(short fromLine, short toLine)
      {
         string fileName = string.Format("{0:yyyyMMddHHmmssfff}.png", DateTime.Now);
         this.SaveImage(fileName, fromLine, toLine);
         this.WriteCommand("IMAGE {0}", Path.GetFileNameWithoutExtension(fileName));
      }

      public bool IsImageSupported
      {
         get { return false; }
      }

      public void PrintImage(Bitmap image)
      {
      }

      public void PrintLogo(byte[] data)
      {
         PrintText(PrinterFont.Default, "[LOGO]");
      }

      public void Cut()
      {
      }

      public byte GetStatus()
      {
         return 0;
      }

      public void Dispose()
      {
      }

      protected void SetDirectory(DirectoryInfo directory)
      {
         OutputDirectory = directory;
         if (OutputDirectory.Exists)
         {
            return;
         }

         OutputDirectory.Create();
      }

      protected void SetFile(string path)
      {
         OutputFile = new FileInfo(path);
      }

      protected void InitImageLines()
      {
         ImageLines = new byte[1199][];
      }

      private static string GetSwitchName(SwitchState state)
      {
         switch (state)
         {
            case SwitchState.On:
               return "ON";
            case SwitchState.Off:
               return "OFF";
            default:
               throw new NotSupportedException();
         }
      }

      protected void WriteCommand(string format, params object[] args)
      {
         using (StreamWriter writer = OutputFile.AppendText())
         {
            writer.WriteLine(TextHelper.Center(TextHelper.SafeFormat(format, args), 40, ' '));
         }
      }

      protected void SaveImage(string fileName, short fromLine, short toLine)
      {
         var file = new FileInfo(Path.Combine(OutputDirectory.ToString(), fileName));
         int lineBytes = GetImageLineWidth();
         using (var bitmap = new Bitmap(lineBytes * 8, toLine, PixelFormat.Format1bppIndexed))
         {
            for (int row = fromLine - 1; row < toLine; row++)
            {
               byte[] source = ImageLines[row] ?? new byte[lineBytes];
               byte[] pixels = source.Select(b => ByteHelper.Invert(b)).ToArray();
               BitmapData data = bitmap.LockBits(new Rectangle(0, row, bitmap.Width, 1), ImageLockMode.ReadWrite, bitmap.PixelFormat);
               Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
               bitmap.UnlockBits(data);
            }

            using (FileStream stream = file.OpenWrite())
            {
               bitmap.Save(stream, ImageFormat.Png);
            }
         }
      }

      public bool IsQrCodeSupported()
      {
         return true;
      }

      public void PrintQrCode(string data, QRSizeEnum size)
      {
         PrintText(PrinterFont.Default, "QR: " + data);
      }
   }
}
