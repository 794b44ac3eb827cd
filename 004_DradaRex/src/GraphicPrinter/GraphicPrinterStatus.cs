/*
 * Decodes up to eight status bytes from the graphic printer into boolean properties. Byte i is
 * matched with row i of an 8×8 table of handlers. The handlers run from bit 7 down to bit 0. A Set
 * handler copies its bit into a property, and an Expect handler passes the bit to Require with a
 * fixed expected value. Bit 7 of every byte is expected on. Bytes 3, 6 and 7 have only checks, so
 * each of them must be exactly 0x80. All reading happens in the constructor, and the properties
 * have private setters.
 */
using System;
using System.Collections.Generic;

namespace GraphicPrinter
{
    internal class GraphicPrinterStatus
    {
        public GraphicPrinterStatus(IList<byte> statusBytes)
        {
            // The first element is written as an explicit Action<StatusByteBit, bool>. This gives
            // the implicitly typed arrays an element type, so the other method groups can convert
            // to it. The table is built per instance because most handlers set this object's
            // properties.
            var handlers = new[]
            {
                new[] { new Action<StatusByteBit, bool>(ExpectByte0Bit7On), SetByte0Bit6, SetByte0Bit5, SetByte0Bit4, ExpectByte0Bit3Off, ExpectByte0Bit2Off, SetByte0Bit1, SetByte0Bit0 },
                new[] { ExpectByte1Bit7On, ExpectByte1Bit6Off, ExpectByte1Bit5Off, ExpectByte1Bit4Off, ExpectByte1Bit3Off, ExpectByte1Bit2Off, SetByte1Bit1, SetByte1Bit0 },
                new[] { ExpectByte2Bit7On, SetByte2Bit6, SetByte2Bit5, SetByte2Bit4, SetByte2Bit3, SetByte2Bit2, SetByte2Bit1, SetByte2Bit0 },
                new[] { ExpectByte3Bit7On, ExpectByte3Bit6Off, ExpectByte3Bit5Off, ExpectByte3Bit4Off, ExpectByte3Bit3Off, ExpectByte3Bit2Off, ExpectByte3Bit1Off, ExpectByte3Bit0Off },
                new[] { ExpectByte4Bit7On, ExpectByte4Bit6Off, SetByte4Bit5, SetByte4Bit4, SetByte4Bit3, SetByte4Bit2, SetByte4Bit1, SetByte4Bit0 },
                new[] { ExpectByte5Bit7On, ExpectByte5Bit6Off, ExpectByte5Bit5Off, SetByte5Bit4, SetByte5Bit3, ExpectByte5Bit2Off, SetByte5Bit1, ExpectByte5Bit0Off },
                new[] { ExpectByte6Bit7On, ExpectByte6Bit6Off, ExpectByte6Bit5Off, ExpectByte6Bit4Off, ExpectByte6Bit3Off, ExpectByte6Bit2Off, ExpectByte6Bit1Off, ExpectByte6Bit0Off },
                new[] { ExpectByte7Bit7On, ExpectByte7Bit6Off, ExpectByte7Bit5Off, ExpectByte7Bit4Off, ExpectByte7Bit3Off, ExpectByte7Bit2Off, ExpectByte7Bit1Off, ExpectByte7Bit0Off },
            };
            // Only the bytes actually received are applied. With fewer than eight, the later
            // properties stay false, and an empty list leaves every property false. Because the
            // table has only eight rows, a ninth byte has no handler row.
            for (var i = 0; i < statusBytes.Count; i++)
            {
                // Row i belongs to byte i. For example, 0xC1 as byte 0 passes the bit 7 check,
                // sets CoverIsOpen and escfdr to true, leaves escfdo, escfdp and escfdq false, and
                // passes the bit 3 and bit 2 checks.
                ApplyStatusByte(statusBytes[i], handlers[i]);
            }
        }

        /// <summary>
        /// Comes from byte 0, bit 6.
        /// </summary>
        public bool CoverIsOpen { get; private set; }

        /// <summary>
        /// escfdo through escfdr come from bits 5, 4, 1 and 0 of byte 0.
        /// </summary>
        public bool escfdo { get; private set; }

        public bool escfdp { get; private set; }

        public bool escfdq { get; private set; }

        public bool escfdr { get; private set; }

        /// <summary>
        /// escfds and escfdt come from bits 1 and 0 of byte 1.
        /// </summary>
        public bool escfds { get; private set; }

        public bool escfdt { get; private set; }

        /// <summary>
        /// escfdu through escfdy come from bits 6 to 2 of byte 2.
        /// </summary>
        public bool escfdu { get; private set; }

        public bool escfdv { get; private set; }

        public bool escfdw { get; private set; }

        public bool escfdx { get; private set; }

        public bool escfdy { get; private set; }

        /// <summary>
        /// Comes from byte 2, bit 1.
        /// </summary>
        public bool MechanicalErrorDetected { get; private set; }

        /// <summary>
        /// Comes from byte 2, bit 0.
        /// </summary>
        public bool PaperIsOut { get; private set; }

        /// <summary>
        /// escfeb through escfeg come from bits 5 to 0 of byte 4.
        /// </summary>
        public bool escfeb { get; private set; }

        public bool escfec { get; private set; }

        public bool escfed { get; private set; }

        public bool escfee { get; private set; }

        public bool escfef { get; private set; }

        public bool escfeg { get; private set; }

        /// <summary>
        /// escfeh, escfei and escfej come from bits 4, 3 and 1 of byte 5.
        /// </summary>
        public bool escfeh { get; private set; }

        public bool escfei { get; private set; }

        public bool escfej { get; private set; }

        /// <summary>
        /// handlers is the row array itself, passed through params. It must hold eight entries, one
        /// per bit.
        /// </summary>
        private static void ApplyStatusByte(byte status, params Action<StatusByteBit, bool>[] handlers)
        {
            switch (handlers.Length)
            {
                case 8:
                    // Bits are handled from the highest down. If a check throws, the bits after it
                    // are not read, and the exception leaves the constructor, so no status object
                    // is returned.
                    handlers[0](StatusByteBit.Bit7, IsSet(status, StatusByteBit.Bit7));
                    handlers[1](StatusByteBit.Bit6, IsSet(status, StatusByteBit.Bit6));
                    handlers[2](StatusByteBit.Bit5, IsSet(status, StatusByteBit.Bit5));
                    handlers[3](StatusByteBit.Bit4, IsSet(status, StatusByteBit.Bit4));
                    handlers[4](StatusByteBit.Bit3, IsSet(status, StatusByteBit.Bit3));
                    handlers[5](StatusByteBit.Bit2, IsSet(status, StatusByteBit.Bit2));
                    handlers[6](StatusByteBit.Bit1, IsSet(status, StatusByteBit.Bit1));
                    handlers[7](StatusByteBit.Bit0, IsSet(status, StatusByteBit.Bit0));
                    break;
                default:
                    throw new ArgumentException("");
            }
        }

        private static void RequireOn(StatusByteBit bit, bool value) => Require(bit, value, true);

        private static void RequireOff(StatusByteBit bit, bool value) => Require(bit, value, false);

        /// <summary>
        /// Compares the bit's value with expected through ValueCheck. It hands ypqhpq the type
        /// DeviceExchangeException and text formed from the bit and "Вкл" (on) or "Выкл" (off).
        /// </summary>
        private static void Require(StatusByteBit bit, bool value, bool expected) => ((ValueCheckResult)ValueCheck.CheckThat(value).EqualTo(expected)).ypqhpq<DeviceExchangeException>(nmdmjt.edirin("{0}: {1}", new object[] { bit, expected ? "Вкл" : "Выкл" }));

        private static bool IsSet(byte status, StatusByteBit bit)
        {
            // The StatusByteBit value is used directly as the mask, so this works only if each
            // value is its bit mask, for example Bit3 as 0x08. Comparing with mask rather than 0
            // also handles masks with more than one bit.
            var mask = (byte)bit;
            return (status & mask) == mask;
        }

        /// <summary>
        /// The bit argument is ignored by setters. It is part of the signature only so that setters
        /// and checks fit the same Action type.
        /// </summary>
        private void SetByte0Bit6(StatusByteBit bit, bool value) => CoverIsOpen = value;

        private void SetByte0Bit5(StatusByteBit bit, bool value) => escfdo = value;

        private void SetByte0Bit4(StatusByteBit bit, bool value) => escfdp = value;

        private void SetByte0Bit1(StatusByteBit bit, bool value) => escfdq = value;

        private void SetByte0Bit0(StatusByteBit bit, bool value) => escfdr = value;

        private void SetByte1Bit1(StatusByteBit bit, bool value) => escfds = value;

        private void SetByte1Bit0(StatusByteBit bit, bool value) => escfdt = value;

        private void SetByte2Bit6(StatusByteBit bit, bool value) => escfdu = value;

        private void SetByte2Bit5(StatusByteBit bit, bool value) => escfdv = value;

        private void SetByte2Bit4(StatusByteBit bit, bool value) => escfdw = value;

        private void SetByte2Bit3(StatusByteBit bit, bool value) => escfdx = value;

        private void SetByte2Bit2(StatusByteBit bit, bool value) => escfdy = value;

        private void SetByte2Bit1(StatusByteBit bit, bool value) => MechanicalErrorDetected = value;

        private void SetByte2Bit0(StatusByteBit bit, bool value) => PaperIsOut = value;

        private void SetByte4Bit5(StatusByteBit bit, bool value) => escfeb = value;

        private void SetByte4Bit4(StatusByteBit bit, bool value) => escfec = value;

        private void SetByte4Bit3(StatusByteBit bit, bool value) => escfed = value;

        private void SetByte4Bit2(StatusByteBit bit, bool value) => escfee = value;

        private void SetByte4Bit1(StatusByteBit bit, bool value) => escfef = value;

        private void SetByte4Bit0(StatusByteBit bit, bool value) => escfeg = value;

        private void SetByte5Bit4(StatusByteBit bit, bool value) => escfeh = value;

        private void SetByte5Bit3(StatusByteBit bit, bool value) => escfei = value;

        private void SetByte5Bit1(StatusByteBit bit, bool value) => escfej = value;

        /// <summary>
        /// Each Expect method only fixes whether its bit must be on or off. The bit to report comes
        /// from ApplyStatusByte.
        /// </summary>
        private void ExpectByte0Bit7On(StatusByteBit bit, bool value) => RequireOn(bit, value);

        private void ExpectByte0Bit3Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte0Bit2Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte1Bit7On(StatusByteBit bit, bool value) => RequireOn(bit, value);

        private void ExpectByte1Bit6Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte1Bit5Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte1Bit4Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte1Bit3Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte1Bit2Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte2Bit7On(StatusByteBit bit, bool value) => RequireOn(bit, value);

        private void ExpectByte3Bit7On(StatusByteBit bit, bool value) => RequireOn(bit, value);

        private void ExpectByte3Bit6Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte3Bit5Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte3Bit4Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte3Bit3Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte3Bit2Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte3Bit1Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte3Bit0Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte4Bit7On(StatusByteBit bit, bool value) => RequireOn(bit, value);

        private void ExpectByte4Bit6Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte5Bit7On(StatusByteBit bit, bool value) => RequireOn(bit, value);

        private void ExpectByte5Bit6Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte5Bit5Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte5Bit2Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte5Bit0Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte6Bit7On(StatusByteBit bit, bool value) => RequireOn(bit, value);

        private void ExpectByte6Bit6Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte6Bit5Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte6Bit4Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte6Bit3Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte6Bit2Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte6Bit1Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte6Bit0Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte7Bit7On(StatusByteBit bit, bool value) => RequireOn(bit, value);

        private void ExpectByte7Bit6Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte7Bit5Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte7Bit4Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte7Bit3Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte7Bit2Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte7Bit1Off(StatusByteBit bit, bool value) => RequireOff(bit, value);

        private void ExpectByte7Bit0Off(StatusByteBit bit, bool value) => RequireOff(bit, value);
    }
}
