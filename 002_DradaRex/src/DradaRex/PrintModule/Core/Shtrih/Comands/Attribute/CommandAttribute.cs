#region usings

using System;
using DradaRex.PrintModule.Core.Shtrih.Enums;

#endregion

namespace DradaRex.PrintModule.Core.Shtrih.Comands.Attribute
{
    [AttributeUsage(AttributeTargets.Class)]
    internal partial class CommandAttribute : System.Attribute
    {
        private readonly ushort _nCode;
        private readonly string _sName;
        private readonly string _sVersion;
        private readonly InterceptorType _interceptorType;

        public ushort nCode
        {
            get { return _nCode; }
        }

        public string sName
        {
            get { return _sName; }
        }

        public string sVersion
        {
            get { return _sVersion; }
        }

        public InterceptorType interceptorType
        {
            get { return _interceptorType; }
        }

        public CommandAttribute(ushort nCode, string sName, InterceptorType interceptorType = InterceptorType.None, string sVersion = "1.12")
        {
            _nCode = nCode;
            _sName = sName;

            _interceptorType = interceptorType;

            _sVersion = sVersion;
        }
    }
}
