/*
 * A print document exposes its rows through a DocumentRows list; both types are partial, so other
 * declarations may add members.
 */
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Shtrih.Builders;

namespace DradaRex.PrintModule.Core.Interfaces
{
    /// <summary>Документ печати: его строки</summary>
    internal partial interface IDocument
    {
        DocumentRows Rows { get; }
    }

    /// <summary>Строки документа печати</summary>
    internal partial class DocumentRows : List<DocumentRow>
    {
    }
}
