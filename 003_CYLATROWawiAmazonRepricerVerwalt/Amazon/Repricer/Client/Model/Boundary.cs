namespace CYLATRO.Wawi.Amazon.Repricer.Client.Model
{
    /// <summary>
    /// A price step: the monthly cost for an offer count from LowerBound to UpperBound (both included).
    /// </summary>
    public class Boundary
    {
        public int LowerBound { get; set; }

        public int UpperBound { get; set; }

        public float Cost { get; set; }
    }
}
