using System;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Window.Configuration
{
	[Serializable]
	public class RuntimeOverrides
	{
		public string IsLinux { get; set; }

		public void ApplyIsLinuxOverride()
		{
			if (string.IsNullOrEmpty(IsLinux))
				return;

			bool isLinux;
			if (!bool.TryParse(IsLinux, out isLinux))
				return;

			IAmLinux.SetIsLinux(isLinux);
		}
	}
}
