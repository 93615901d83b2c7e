/*
 * Decides whether a latitude/longitude point lies inside a four-corner map outline, and forwards
 * MultiLinRegI to CytaRa. The point counts as inside only when it lies on the same side of each
 * visited corner-to-next-corner edge as of the closing edge from corner 3 to corner 0.
 */
using System;
using static CytaRa.Units.FloatCheck;   // FloatChk stands once, beside the regression routines in CytaRa

namespace EvviTix.Units
{
    public sealed partial class EvviTix
    {
        // The regression routines moved to CytaRa.Units.CytaRa (src/CytaRa/Units/CytaRa.MultiLinReg.cs).
        internal static bool MultiLinRegI(QuameRa.TMatrix InData, ZenlaVex.TVector OutData, ZenlaVex.TVector Coeff, ZenlaVex.TVector DeltaCoeff, ref bool NearSingular) =>
            global::CytaRa.Units.CytaRa.MultiLinRegI(InData, OutData, Coeff, DeltaCoeff, ref NearSingular);

        public static bool PositionInMap(double Latit, double Longit, TCoords[] Corners)
        {
            Corners = (TCoords[])Corners.Clone();
            TCorners corner;
            double edgeCross, refCross;
            bool result = true;
            // Sign of the cross product against the edge from corner 0 to corner 3 is the
            // reference side.
            refCross = ((Corners[3].Latit - Corners[0].Latit) * (-Longit + Corners[0].Longit) + (Corners[3].Longit - Corners[0].Longit) * (Latit - Corners[0].Latit)).FloatChk();
            for (corner = TCorners.gcoTopLeft; corner != TCorners.gcoTopRight; corner++)
            {
                edgeCross = ((Corners[(int)corner].Latit - Corners[(int)corner + 1].Latit) * (-Longit + Corners[(int)corner + 1].Longit) + (Corners[(int)corner].Longit - Corners[(int)corner + 1].Longit) * (Latit - Corners[(int)corner + 1].Latit)).FloatChk();
                // A zero or negative product means the point is on the opposite side or exactly on
                // an edge, so boundary points count as outside; e.g. refCross 2 and edgeCross -1
                // give -2, false.
                if ((edgeCross * refCross).FloatChk() <= 0d)
                    result = false;
            }
            return result;
        }
    }
}
