using System;
using System.ComponentModel;
using System.Drawing.Text;
using System.Linq;

namespace DradaRex.Utils.UI.PropertyGrid
{
	internal class FontTypeConverter : StringConverter
	{
		private readonly string[] _installedFonts;

		public FontTypeConverter()
		{
			try
			{
				_installedFonts = new InstalledFontCollection().Families.Select(cf => cf.Name).ToArray();
			}
			catch (Exception)
			{
				_installedFonts = new string[0];
			}
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(_installedFonts);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
