using System;
using System.ComponentModel;
using System.IO.Ports;

namespace DradaRex.Utils.UI.PropertyGrid
{
	internal class RsComPortTypeConverter : StringConverter
	{
		private readonly string[] _comPorts;

		public RsComPortTypeConverter()
		{
			try
			{
				_comPorts = SerialPort.GetPortNames();
			}
			catch (Exception)
			{
				_comPorts = new string[0];
			}
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(_comPorts);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
