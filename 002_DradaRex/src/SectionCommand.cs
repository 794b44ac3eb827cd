/*
 * A print command that carries a document section along with the base code and kind.
 */
using DradaRex.Constants.Enums;

internal class SectionCommand : PrintCommand
{
    public DocumentSection Section { get; set; }
}
