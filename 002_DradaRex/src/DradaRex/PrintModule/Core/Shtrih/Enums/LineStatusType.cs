namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    internal enum LineStatusType
    {
        Base,
        Direct
    }
}
