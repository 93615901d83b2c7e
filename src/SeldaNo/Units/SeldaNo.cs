using System;
using Borland.Vcl;
using EvreVel;

namespace SeldaNo.Units
{
    /// <summary>The SeldaNo unit (TChemGraph's).</summary>
    [Borland.Delphi.TUnitName("SeldaNo")]
    public sealed class SeldaNo
    {
        /// <summary>
        /// Pulls each end of the line (x1,y1)-(x2,y2) back along the line until it leaves the box of
        /// half-width bx and half-height by around that end (a label's box); a box of 0 leaves its end
        /// where it is. Where the two boxes cover the whole line, both ends meet between them.
        /// </summary>
        public static void ClipLineEndPointBox(ref int x1, ref int y1, ref int x2, ref int y2, int bx1, int by1, int bx2, int by2)
        {
            int dx = x2 - x1, dy = y2 - y1;
            double t1 = Exit(dx, dy, bx1, by1), t2 = Exit(dx, dy, bx2, by2);
            if (t1 + t2 >= 1)
            {
                t1 = t1 / (t1 + t2);
                t2 = 1 - t1;
            }
            int nx1 = x1 + (int)Math.Round(t1 * dx), ny1 = y1 + (int)Math.Round(t1 * dy);
            x2 = x2 - (int)Math.Round(t2 * dx);
            y2 = y2 - (int)Math.Round(t2 * dy);
            x1 = nx1;
            y1 = ny1;
        }

        /// <summary>The part of the line (dx,dy) that lies inside a box of half-sizes bx, by around its start.</summary>
        private static double Exit(int dx, int dy, int bx, int by)
        {
            double t = double.MaxValue;
            if (dx != 0) t = Math.Min(t, (double)bx / Math.Abs(dx));
            if (dy != 0) t = Math.Min(t, (double)by / Math.Abs(dy));
            return t == double.MaxValue ? 0 : t;
        }
    }
}

namespace SeldaNo
{
    /// <summary>What TChemGraph labels: no atoms (skeleton), atoms other than carbon, all atoms, or atom numbers.</summary>
    public enum TCGDispMode { dmSkeleton, dmHeteroOnly, dmAllAtoms, dmNumbers }

    /// <summary>The mouse moved over a TChemGraph: the nearest atom, its distance and the position, in structure coordinates.</summary>
    public delegate void TMoveOverStructEvent(object Sender, int ClosestAtom, double Dist, TShiftState Shift, double RMousePosX, double RMousePosY);

    public partial class TChemGraph
    {
        /// <summary>The structure shown.</summary>
        public TCTab Structure;
    }
}
