namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    /// <summary>Параметр печати на подкладном документе</summary>
    internal enum CommandParameterType
    {
        /// <summary>Печать из буфера документа</summary>
        Origin,
        /// <summary>Печать на подкладном документе</summary>
        SlipDocument
    }
}
