using System;

namespace DradaRex.PrintModule.Core.Fiscalization.Managers
{
	[Serializable]
	internal class JwtToken
	{
		public long Exp { get; set; }
		public long Iat { get; set; }
	}
}
