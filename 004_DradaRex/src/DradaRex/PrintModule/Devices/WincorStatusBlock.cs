using System;

namespace DradaRex.PrintModule.Devices {
	/// <summary>
	/// Блок на кнопочки.
	/// </summary>
	class WincorStatusBlock : WincorBlock, IRefreshable, IDisposable {
		readonly Func<byte> keyState;
		readonly Func<byte> cardState;
		readonly Func<byte> pinpadState;

		public WincorStatusBlock(WincorChannel port, int id, int group, Func<byte> keyInt, Func<byte> cardInt, Func<byte> pinpadInt)
			: base(port, id, group) {
			keyState = keyInt;
			cardState = cardInt;
			pinpadState = pinpadInt;
		}

		public void Refresh(byte state) {
			SendState(state);
		}

		public void Dispose() {
			Port.Dispose();
		}

		protected void SendState(byte state) {
			var key = keyState();
			var card = cardState();
			var pinpad = pinpadState();
			CheckResponse(Port.Send(CreateCommand().AddByte((byte)0x85).AddByte((long)key, 2).AddByte((long)card, 2).AddByte(pinpad).ToArray()));
		}
	}
}
