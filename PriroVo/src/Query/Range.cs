/*
 * An integer range with both ends inclusive, and a membership test.
 */
namespace PriroVo.Query
{
    /// <summary>
    /// a range of positions, both ends inclusive
    /// </summary>
    public class Range
    {
        public int RangeFrom { get; set; }
        public int RangeTo { get; set; }

        public Range(int pFrom, int pTo)
        {
            RangeFrom = pFrom;
            RangeTo = pTo;
        }

        /// <summary>
        /// A single position: for example Range(4) contains only 4.
        /// </summary>
        public Range(int pAt)
            : this(pAt, pAt)
        {
        }

        public bool IsInRange(int pValue)
        {
            // Example: Range(3, 5) contains 3, 4 and 5; if From is greater than To, no value
            // passes.
            return pValue >= RangeFrom && pValue <= RangeTo;
        }
    }
}
