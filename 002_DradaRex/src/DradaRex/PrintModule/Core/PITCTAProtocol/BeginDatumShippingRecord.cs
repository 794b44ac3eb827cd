using System;

namespace DradaRex.PrintModule.Core.PITCTAProtocol
{
    /// <summary>
    /// RecordType = 2100
    /// Начало передачи данных: запись без полей сверх заголовка и своих данных.
    /// Номер типа в коде не назван, 2100 выбран здесь.
    /// </summary>
    internal class BeginDatumShippingRecord : PITCTAProtocolRecord
    {
        public new const ushort RecordType = 2100;

        public BeginDatumShippingRecord(byte[] recordbytes)
            : base(recordbytes)
        {
            if (base.RecordType != RecordType)
                throw new ArgumentException("Record does not have a Begin Datum Shipping record type of " + RecordType);
        }
    }
}
