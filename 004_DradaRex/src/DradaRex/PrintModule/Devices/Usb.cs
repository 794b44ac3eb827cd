using System;
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.PrintModule.Devices
{
	internal static class Extensions
	{
		public static ushort ToChar(this IEnumerable<byte> ch)
		{
			return ch.Aggregate((ushort)0, (ci, a) => (ushort)(ci + a));
		}
	}

	internal class UsbException : Exception
	{
		public UsbException(UsbVendorProduct vp) : base(vp.ToString()) { VendorId = vp.VendorId; ProductId = vp.ProductId; }
		public ushort VendorId { get; protected set; }
		public ushort ProductId { get; protected set; }
	}

	internal class UsbVendorProduct
	{
		public ushort VendorId { get; set; }
		public ushort ProductId { get; set; }

		public override bool Equals(object obj)
		{
			return Equals(obj as UsbVendorProduct);
		}

		public bool Equals(UsbVendorProduct vp)
		{
			if (vp == null)
				return false;

			if (ReferenceEquals(this, vp))
				return true;

			return Object.Equals(vp.ToString(), ToString());
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		public override string ToString()
		{
			return VendorId.ToString("X4") + ":" + ProductId.ToString("X4");
		}
	}
}
