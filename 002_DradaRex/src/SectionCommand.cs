using DradaRex.Constants.Enums;

internal class SectionCommand : PrintCommand
{
    public dyfmlt Section { get; set; }
}
