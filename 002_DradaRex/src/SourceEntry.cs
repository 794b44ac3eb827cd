using DradaRex.PrintModule.Core;

internal class SourceEntry : NamedValue {
    private readonly ShtrihReplyCode source;

    public SourceEntry(ShtrihReplyCode fj) : this(fj, fj.CodeText) { }

    public SourceEntry(ShtrihReplyCode fk, string name) : base(name, (string)null) {
        this.source = fk;
    }

    public ShtrihReplyCode Source {
        get {
            return this.source;
        }
    }
}
