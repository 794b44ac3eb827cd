using System.Collections.Generic;
using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.Comparers
{
    internal class OperationTypeComparer : IComparer<OperationTypeEnum>
    {
        private readonly Dictionary<OperationTypeEnum, byte> _orders;

        public OperationTypeComparer()
        {
            _orders = new Dictionary<OperationTypeEnum, byte>()
            {
                {OperationTypeEnum.Sell, 0},
                {OperationTypeEnum.Buy, 1},
                {OperationTypeEnum.ReturnSell, 2},
                {OperationTypeEnum.ReturnBuy, 3}
            };
        }

        public int Compare(OperationTypeEnum x, OperationTypeEnum y) => _orders[x].CompareTo(_orders[y]);
    }
}
