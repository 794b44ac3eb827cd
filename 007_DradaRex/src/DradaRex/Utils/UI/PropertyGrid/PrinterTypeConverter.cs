using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;

namespace DradaRex.Utils.UI.PropertyGrid
{
	internal class PrinterTypeConverter : StringConverter
	{
		private readonly string[] _installedPrinters;

		public PrinterTypeConverter()
		{
			try
			{
				_installedPrinters = System.Drawing.Printing.PrinterSettings.InstalledPrinters.OfType<string>().ToArray();
			}
			catch (Exception)
			{
				_installedPrinters = new string[0];
			}
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(_installedPrinters);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			if (Shell.IsMono)
				return false;

			return true;
		}
	}
}
