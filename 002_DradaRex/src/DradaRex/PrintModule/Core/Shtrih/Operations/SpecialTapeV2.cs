/*
 * Closes a receipt with the extended variant 2 command: the request carries the command code, the
 * amount in device units as five bytes, and two zero values. The response is parsed field by field
 * in a fixed order. Each read advances the response cursor, so the read methods must run in the
 * sequence given in ProcessRequestData, filling VatAmounts and Time before the state is updated
 * and the operation completed.
 */
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Operations {
    /// <summary>
    /// Специальная операция - закрытие чека расширенное, вариант 2.
    /// </summary>
    [ Operation( 0xff45, "Закрытие чека расширенное вариант №2", InterceptorType.None, "1.16" ) ]
    class SpecialTapeV2 : SpecialTape {
        /// <summary>
        /// Инициализация операции.
        /// </summary>
        /// <param name="device">Устройство.</param>
        /// <param name="params">Параметры.</param>
        public SpecialTapeV2( Device device, OperationParams @params ) : base( device, @params ) { }

        protected override void ProcessRequestData() {
            Send();
            ReadTotalsAmount();
            ReadFinancialOperations();
            ReadFontOperations();
            ReadReserved();
            ReadSummaryCounters();
            UpdateState();
            Complete();
        }

        protected override OperationParams CreateRequestDataBuilder() {
            // 12.34 with a multiplier of 100 gives 1234; any finer fraction, as in 12.345, is
            // dropped by the cast.
            ulong amount = ( ulong )( Amount * Device.Info.Settings.Currency.Multiplier );

            int v1 = 0, v2 = 0;
            return new OperationParams( Device.Info, RequestData.Add( Commands.CloseReceiptV2.Code ).Add( amount, 5 ).Add( v1 ).Add( v2 ).Build() );
        }

        void ReadSummaryCounters() {
            // The field read here is decoded as a date and time and stored in Time.
            Time = DateTimeSerializer.Decode( Response.Read() );
        }

        void ReadReserved() {
            Response.Read();
        }

        /// <summary>
        /// Skips five 5-byte blocks, 25 bytes in total, keeping nothing.
        /// </summary>
        void ReadFontOperations() {
            Response.ReadBytes( 5 );
            Response.ReadBytes( 5 );
            Response.ReadBytes( 5 );
            Response.ReadBytes( 5 );
            Response.ReadBytes( 5 );
        }

        void ReadFinancialOperations() {
            Response.Read();
        }

        void ReadTotalsAmount() {
            // Groups are read in Id order, one 5-byte number each, divided by the multiplier (1234
            // becomes 12.34).
            foreach ( VatGroupCode vatGroupCode in Device.Info.Get< VatGroupCodes >().OrderBy( _ => _.Id ) )
                VatAmounts.Add( new VatAmount { Group = vatGroupCode, Amount = ( decimal )Response.ReadNumber( ( byte )5 ) / Device.Info.Settings.Currency.Multiplier } );
            // Counts down from 16 minus the group count to 0 inclusive, so with 4 groups it reads
            // and discards 13 numbers.
            for ( int i = 16 - Device.Info.Get< VatGroupCodes >().Count(); i >= 0; i-- )
                Response.ReadNumber( ( byte )5 );
        }
    }
}
