using System;

namespace DradaRex.PrintModule.Core.Utils
{
    /// <summary>Ошибка периферийного устройства кассы, которую перехватчик передаёт ФР</summary>
    internal class UtilsException : Exception
    {
        public UtilsException(string message)
            : base(message)
        {
        }
    }
}
