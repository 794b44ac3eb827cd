#region usings

using System;

#endregion

namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    internal class LineStatusAttribute : Attribute
    {
        private readonly string _FFDVersion;
        private readonly LineStatusType _lineStatusType;

        public LineStatusAttribute(string lineStatusValue, LineStatusType lineStatusType = LineStatusType.Base)
        {
            _FFDVersion = lineStatusValue;
            _lineStatusType = lineStatusType;
        }

        public string lineStatusValue
        {
            get { return _FFDVersion; }
        }

        public LineStatusType lineStatusType
        {
            get { return _lineStatusType; }
        }
    }
}
