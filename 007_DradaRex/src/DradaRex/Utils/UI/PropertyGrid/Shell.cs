using System;

namespace DradaRex.Utils.UI.PropertyGrid
{
	internal static class Shell
	{
		private static bool? _isMono;

		internal static void Mono(bool isMono)
		{
			_isMono = isMono;
		}

		internal static bool IsMono
		{
			get
			{
				if (_isMono.HasValue)
					return _isMono.Value;

				var platform = System.Environment.OSVersion.Platform;

				switch (platform)
				{
					case PlatformID.Unix:
					case PlatformID.MacOSX:
						return true;
				}

				return (int)platform == 128;
			}
		}
	}
}
