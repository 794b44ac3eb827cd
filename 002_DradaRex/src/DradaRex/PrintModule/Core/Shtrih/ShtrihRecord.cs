/*
 * Exposes the first row of a device table as a byte lookup keyed by field code, and adds extension
 * predicates that read flags through it. The codes STATUS and STATUSFD skip the row and always
 * report 1. Any other code reads row 1, where a ByteField gives its value and any other field type
 * gives 0.
 */
namespace DradaRex.PrintModule.Core.Shtrih
{
    internal abstract class ShtrihRecord : FrRowTable<FrTableRow>
    {
        protected ShtrihRecord() : base("")
        {
        }

        public byte this[string code]
        {
            get
            {
                if (code == "STATUS" ||
                    code == "STATUSFD")
                {
                    return 1;
                }
                var field = RowsByNumber[1][code];
                if (field is ByteField)
                {
                    return ((ByteField)field).Value;
                }
                return 0;
            }
        }

        public override byte yoyhei
        {
            get
            {
                return 1;
            }
        }

        public StorageField GetField(string code)
        {
            return RowsByNumber[1][code];
        }
    }

    internal static class RecordExtensions
    {
        public static bool IsSessionOpen(this ShtrihRecord record)
        {
            // A flag counts as set only when its byte is exactly 1, so a value of 2 or more reads
            // as false.
            return record["SESSIONOPEN"] == 1;
        }

        public static bool HasFdError(this ShtrihRecord record)
        {
            return record["FDERROR"] == 1;
        }

        public static bool IsTicketOpened(this ShtrihRecord record)
        {
            return record["TICKETOPENED"] == 1;
        }
    }
}
