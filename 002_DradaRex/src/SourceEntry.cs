using DradaRex.PrintModule.Core;

internal class SourceEntry : nmdmfz {
    private readonly vufrzp source;

    public SourceEntry(vufrzp fj) : this(fj, fj.yyfrqu) { }

    public SourceEntry(vufrzp fk, string name) : base(name, (string)null) {
        this.source = fk;
    }

    public vufrzp Source {
        get {
            return this.source;
        }
    }
}
