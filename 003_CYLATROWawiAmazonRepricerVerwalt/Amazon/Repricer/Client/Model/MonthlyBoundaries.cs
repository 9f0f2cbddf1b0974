/*
 * Bounds of one price step, without its cost (compare Boundary).
 */
namespace CYLATRO.Wawi.Amazon.Repricer.Client.Model
{
    public class MonthlyBoundaries
    {
        public int LowerBound { get; set; }

        public int UpperBound { get; set; }
    }
}
