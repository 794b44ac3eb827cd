using DradaRex.PrintModule.Core.PITCTAProtocol.CVPAT;

namespace DradaRex.PrintModule.Core.PITCTAProtocol
{
    internal static class PITCTAProtocolCommandHandler
    {
        public static PITCTAProtocolRecord Handle(byte[] recordbytes)
        {
            var record = new PITCTAProtocolRecord(recordbytes);

            switch (record.RecordType)
            {
                case TOSMessageRecord.RecordType:
                    return new TOSMessageRecord(recordbytes);
                case BDIElementAttributeRecord.RecordType:
                    return new BDIElementAttributeRecord(recordbytes);
                case OutputBinInformationRecord.RecordType:
                    return new OutputBinInformationRecord(recordbytes);
                case BeginDatumShippingRecord.RecordType:
                    return new BeginDatumShippingRecord(recordbytes);
                default: break;
            }
            return null;
        }
    }
}
