namespace CYLATRO.Wawi.ListView.Contracts
{
    /// <summary>
    /// What a changed layout means for the grid showing it: None only stores it (the grid produced
    /// it itself), Notify and Reset make the grid apply it.
    /// </summary>
    public enum LayoutChangeConsequence
    {
        None,
        Notify,
        Reset
    }
}
