using System;
using System.Text;
using DradaRex.PrintModule.Core.Shtrih.Models.Responses;

namespace DradaRex.PrintModule.Core.Shtrih.Models.Responses
{
    internal class FrCharTableResponse : Response
    {
        public const ushort RightFrCharTableResponseCommandCode = 0x03F0;

        public string CharTable { get; protected set; }

        public FrCharTableResponse(byte[] response) : base(response)
        {
            if (CommandCode != RightFrCharTableResponseCommandCode)
            {
                throw new ArgumentException("Неправильный код команды для ответа на запрос FrCharTableResponse. Правильный код: " + RightFrCharTableResponseCommandCode);
            }

            var encoding = Encoding.GetEncoding("windows-1251");
            CharTable = encoding.GetString(Data);
        }

        public override string ToString()
        {
            return $"FrCharTableResponse: {Data}, {CharTable}";
        }
    }
}
