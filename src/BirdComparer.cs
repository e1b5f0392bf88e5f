/*
 * Two orderings for BirdInfo records: one by Rank and then Code, the other by DisplayIndex alone.
 */
using System.Collections.Generic;

namespace BirdDatabase
{
    public class BirdComparer : IComparer<BirdInfo>
    {
        int IComparer<BirdInfo>.Compare(BirdInfo a, BirdInfo b)
        {
            if (a.Rank > b.Rank)
            {
                return 1;
            }
            else if (a.Rank < b.Rank)
            {
                return -1;
            }

            // Equal ranks fall back to a culture-aware comparison of Code, e.g. two rank-2 birds
            // "AMRO" and "BLJA" give a negative result.
            return string.Compare(a.Code, b.Code);
        }
    }

    public class BirdDisplayComparer : IComparer<BirdInfo>
    {
        int IComparer<BirdInfo>.Compare(BirdInfo a, BirdInfo b)
        {
            if (a.DisplayIndex > b.DisplayIndex)
            {
                return 1;
            }
            else if (a.DisplayIndex < b.DisplayIndex)
            {
                return -1;
            }

            // Equal indexes report a tie.
            return 0;
        }
    }
}
