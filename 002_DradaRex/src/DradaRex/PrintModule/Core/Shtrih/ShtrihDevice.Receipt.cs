using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Shtrih.Commands;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// ФР для чековых команд (<see cref="IShtrihInProc"/>): чтение денежных сумм и остатка параметров, сведения о ФР.
    /// </summary>
    internal partial class ShtrihDevice
    {
        private readonly ShtrihByteConstants _byteConstants = new ShtrihByteConstants();
        private ShtrihClientInfo _clientInfo;

        public ShtrihByteConstants ByteConstants
        {
            get { return _byteConstants; }
        }

        public bool IsSessionNeedFiscalization
        {
            get
            {
                var opened = DeviceState.CasheboxManager.StatePOS.SessionOpened;
                return opened.HasValue && DateTime.Now - opened.Value > TimeSpan.FromHours(24);
            }
        }

        public ShtrihClientInfo ClientInfo
        {
            get { return _clientInfo ?? (_clientInfo = new ShtrihClientInfo(DeviceState.CasheboxManager.StatePOS)); }
        }

        public int LenReply
        {
            get { return 0; }
        }

        public decimal GetMoney(int count)
        {
            ulong value = 0;
            for (int i = 0; i < count; i++)
                value |= (ulong)GetByte() << (8 * i);
            return value;
        }

        public byte[] GetByteArray()
        {
            return GetBytes();
        }
    }
}
