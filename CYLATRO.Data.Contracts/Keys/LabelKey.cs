namespace CYLATRO.Data.Contracts.Keys
{
    /// <summary>Key of a ticket group (label). <see cref="Default"/> is the built-in group of all tickets, <see cref="NoParent"/> marks a top-level group's parent.</summary>
    public class LabelKey : SimpleIdentityKeyBase<LabelKey>
    {
        public LabelKey()
        {
        }

        public LabelKey(int key) : base(key)
        {
        }

        public static LabelKey NoParent { get; } = new LabelKey(0);

        public static LabelKey Default { get; } = new LabelKey(-1);

        public int kLabel => Identifier;
    }
}
