/*
 * Solves linear least-squares problems through a singular value decomposition. SingValDecompI
 * overwrites MatAU, an NrOfRows by NrOfColumns matrix indexed [column, row] from 1, with U. It
 * also fills MatV with V in the same indexing and VecW with the singular values. SingValEquSolveI
 * then forms x = V·diag(1/w)·Uᵀ·b, skipping any zero w, and MultiLinRegI runs the two in turn,
 * zeroing tiny singular values between them. Each arithmetic step passes through FloatChk, so a
 * NaN or an infinity throws OverflowException, and each pass of the main loops increments
 * BelsaRel.ProcStat.
 */
using System;

// The regression routines of the CytaRa unit, moved here from EvviTix.Units.EvviTix
// (src/EvviTix/Units/EvviTix.PositionInMap.cs), which forwards MultiLinRegI to them.
namespace CytaRa.Units
{
    public sealed partial class CytaRa
    {
        /// <summary>
        /// Householder reflections reduce MatAU to bidiagonal form, with the diagonal in VecW and
        /// the superdiagonal in superDiag. The reflections are gathered into MatV and then into
        /// MatAU itself, and shifted QR sweeps drive the superdiagonal to zero. MatV must be
        /// NrOfColumns square and VecW must have NrOfColumns elements; their earlier contents are
        /// not read. The result turns false if a value is still not split off on its 30th pass.
        /// </summary>
        internal static bool SingValDecompI(QuameRa.TMatrix MatAU, QuameRa.TMatrix MatV, ZenlaVex.TVector VecW)
        {
            int i, j, k, l, nm, jj;
            bool result = true;
            double norm, scale;
            double gValue, cValue, sValue, xValue, yValue, zValue, fValue, hValue;
            int its;
            int splitFlag;
            bool converged;
            ZenlaVex.TVector superDiag = new ZenlaVex.TVector(null);
            // superDiag[i] holds the superdiagonal entry to the left of VecW[i]. While a row
            // reflection is being applied, it also holds that reflection's entries divided by
            // hValue.
            superDiag.NrOfElem = MatAU.NrOfColumns;

            gValue = 0d;
            scale = 0d;
            norm = 0d;
            l = 0;
            for (i = 1; i <= MatAU.NrOfColumns; i++)
            {
                BelsaRel.Units.BelsaRel.ProcStat++;
                l = i + 1;
                // gValue and scale still hold the previous row reflection's values, so this stores
                // its off-diagonal result. On the first pass both are 0, which leaves superDiag[1]
                // at zero; the QR search below relies on that.
                superDiag[i] = (scale * gValue).FloatChk();
                gValue = 0d; sValue = 0d; scale = 0d;
                if (i <= MatAU.NrOfRows)
                {
                    // Dividing by the sum of magnitudes keeps the squares from overflowing or
                    // underflowing. Example: the column part (3, 4) gives scale 7, sValue 25/49,
                    // fValue 3/7, gValue -5/7 and hValue -40/49, and the top entry becomes 8/7.
                    // After rescaling, VecW[i] = 7 · -5/7 = -5; the last loop fixes that sign.
                    for (k = i; k <= MatAU.NrOfRows; k++)
                        scale = (scale + System.Math.Abs(MatAU[i, k]).FloatChk()).FloatChk();
                    if (scale != 0d)
                    {
                        for (k = i; k <= MatAU.NrOfRows; k++)
                        {
                            MatAU[i, k] = (MatAU[i, k] / scale).FloatChk();
                            sValue = (sValue + MatAU[i, k] * MatAU[i, k]).FloatChk();
                        }
                        fValue = MatAU[i, i];
                        // gValue takes the sign opposite to fValue, so fValue - gValue adds
                        // magnitudes instead of cancelling. A zero fValue gives the positive root.
                        gValue = (-Sign(Borland.Delphi.Units.System.Sqrt(sValue), fValue)).FloatChk();
                        hValue = (fValue * gValue - sValue).FloatChk();
                        MatAU[i, i] = (fValue - gValue).FloatChk();
                        if (i != MatAU.NrOfColumns)
                        {
                            // For each later column, its dot product with the reflector column i,
                            // divided by hValue, times that reflector is added to it.
                            for (j = l; j <= MatAU.NrOfColumns; j++)
                            {
                                sValue = 0d;
                                for (k = i; k <= MatAU.NrOfRows; k++)
                                    sValue = (sValue + MatAU[i, k] * MatAU[j, k]).FloatChk();
                                fValue = (sValue / hValue).FloatChk();
                                for (k = i; k <= MatAU.NrOfRows; k++)
                                    MatAU[j, k] = (MatAU[j, k] + fValue * MatAU[i, k]).FloatChk();
                            }
                        }
                        // The scaling is undone so column i keeps its reflector at full size; the
                        // accumulation into U later reads it from here.
                        for (k = i; k <= MatAU.NrOfRows; k++)
                            MatAU[i, k] = (scale * MatAU[i, k]).FloatChk();
                    }
                }
                VecW[i] = (scale * gValue).FloatChk();
                gValue = 0d; sValue = 0d; scale = 0d;
                // A row reflection zeroes row i beyond the superdiagonal. The last column has no
                // such entries, so it is skipped there.
                if (i <= MatAU.NrOfRows && i != MatAU.NrOfColumns)
                {
                    for (k = l; k <= MatAU.NrOfColumns; k++)
                        scale = (scale + System.Math.Abs(MatAU[k, i]).FloatChk()).FloatChk();
                    if (scale != 0d)
                    {
                        for (k = l; k <= MatAU.NrOfColumns; k++)
                        {
                            MatAU[k, i] = (MatAU[k, i] / scale).FloatChk();
                            sValue = (sValue + MatAU[k, i] * MatAU[k, i]).FloatChk();
                        }
                        fValue = MatAU[l, i];
                        gValue = (-Sign(Borland.Delphi.Units.System.Sqrt(sValue), fValue)).FloatChk();
                        hValue = (fValue * gValue - sValue).FloatChk();
                        MatAU[l, i] = (fValue - gValue).FloatChk();
                        for (k = l; k <= MatAU.NrOfColumns; k++)
                            superDiag[k] = (MatAU[k, i] / hValue).FloatChk();
                        if (i != MatAU.NrOfRows)
                        {
                            for (j = l; j <= MatAU.NrOfRows; j++)
                            {
                                sValue = 0d;
                                for (k = l; k <= MatAU.NrOfColumns; k++)
                                    sValue = (sValue + MatAU[k, j] * MatAU[k, i]).FloatChk();
                                for (k = l; k <= MatAU.NrOfColumns; k++)
                                    MatAU[k, j] = (MatAU[k, j] + sValue * superDiag[k]).FloatChk();
                            }
                        }
                        for (k = l; k <= MatAU.NrOfColumns; k++)
                            MatAU[k, i] = (scale * MatAU[k, i]).FloatChk();
                    }
                }
                // norm ends as the largest |VecW[i]| + |superDiag[i]|. The tests below count a
                // value as zero when adding it to norm leaves norm unchanged in double precision.
                norm = Max(norm, (System.Math.Abs(VecW[i]).FloatChk() + System.Math.Abs(superDiag[i]).FloatChk()).FloatChk());
            }
            // Builds V from the last column back. Each pass uses the gValue and l left by the pass
            // for i + 1 (superDiag[i + 1] and i + 1), so the order of the loop matters. The
            // two-step division avoids forming the product MatAU[l, i] · gValue, which could
            // underflow.
            for (i = MatAU.NrOfColumns; i >= 1; i--)
            {
                BelsaRel.Units.BelsaRel.ProcStat++;
                if (i < MatAU.NrOfColumns)
                {
                    if (gValue != 0d)
                    {
                        for (j = l; j <= MatAU.NrOfColumns; j++)
                            MatV[i, j] = (MatAU[j, i] / MatAU[l, i] / gValue).FloatChk();
                        for (j = l; j <= MatAU.NrOfColumns; j++)
                        {
                            sValue = 0d;
                            for (k = l; k <= MatAU.NrOfColumns; k++)
                                sValue = (sValue + MatAU[k, i] * MatV[j, k]).FloatChk();
                            for (k = l; k <= MatAU.NrOfColumns; k++)
                                MatV[j, k] = (MatV[j, k] + sValue * MatV[i, k]).FloatChk();
                        }
                    }
                    for (j = l; j <= MatAU.NrOfColumns; j++)
                    {
                        MatV[j, i] = 0d;
                        MatV[i, j] = 0d;
                    }
                }
                MatV[i, i] = 1d;
                gValue = superDiag[i];
                l = i;
            }
            // Turns MatAU into U in place, again from the last column back, so each stored
            // reflector is still intact when it is applied. A column whose VecW is zero is cleared
            // and keeps only the 1 added on its diagonal.
            for (i = MatAU.NrOfColumns; i >= 1; i--)
            {
                BelsaRel.Units.BelsaRel.ProcStat++;
                l = i + 1;
                gValue = VecW[i];
                if (i < MatAU.NrOfColumns)
                {
                    for (j = l; j <= MatAU.NrOfColumns; j++)
                        MatAU[j, i] = 0d;
                }
                if (gValue != 0d)
                {
                    gValue = (1d / gValue).FloatChk();
                    if (i != MatAU.NrOfColumns)
                    {
                        for (j = l; j <= MatAU.NrOfColumns; j++)
                        {
                            sValue = 0d;
                            for (k = l; k <= MatAU.NrOfRows; k++)
                                sValue = (sValue + MatAU[i, k] * MatAU[j, k]).FloatChk();
                            fValue = (sValue / MatAU[i, i] * gValue).FloatChk();
                            for (k = i; k <= MatAU.NrOfRows; k++)
                                MatAU[j, k] = (MatAU[j, k] + fValue * MatAU[i, k]).FloatChk();
                        }
                    }
                    for (j = i; j <= MatAU.NrOfRows; j++)
                        MatAU[i, j] = (MatAU[i, j] * gValue).FloatChk();
                }
                else
                {
                    for (j = i; j <= MatAU.NrOfRows; j++)
                        MatAU[i, j] = 0d;
                }
                MatAU[i, i] = (MatAU[i, i] + 1d).FloatChk();
            }
            // Takes the singular values one at a time, starting from the last. Each pass finds the
            // block l..k whose superdiagonal entries are not negligible. It then either finishes k
            // (when l == k) or runs one shifted QR step over that block.
            for (k = MatAU.NrOfColumns; k >= 1; k--)
            {
                BelsaRel.Units.BelsaRel.ProcStat++;
                its = 1;
                converged = false;
                // At most 30 passes per singular value; result turns false on the pass with
                // its == 30, so a failure to converge is reported.
                for (; its <= 30 && !converged; its++)
                {
                    l = k;
                    splitFlag = 0;
                    nm = l - 1;
                    // Because superDiag[1] holds zero whenever this test runs, the search stops at
                    // l = 1 with splitFlag 2 and never reads VecW[0].
                    while (l >= 1 && splitFlag == 0)
                    {
                        nm = l - 1;
                        if ((System.Math.Abs(superDiag[l]).FloatChk() + norm).FloatChk() == norm)
                            splitFlag = 2;
                        else if ((System.Math.Abs(VecW[nm]).FloatChk() + norm).FloatChk() == norm)
                            splitFlag = 1;
                        else
                            l--;
                    }
                    // splitFlag 1 means a diagonal value above the block is negligible, so the
                    // superdiagonal entries from l to k are cancelled with rotations before the
                    // shift step, until one becomes negligible; splitFlag 2 needs no cancelling.
                    if (splitFlag != 2)
                    {
                        // cValue 0 and sValue 1 make the first rotation clear superDiag[l] and
                        // carry its old value into fValue.
                        cValue = 0d;
                        sValue = 1d;
                        for (i = l; i <= k; i++)
                        {
                            fValue = (sValue * superDiag[i]).FloatChk();
                            superDiag[i] = (cValue * superDiag[i]).FloatChk();
                            if ((System.Math.Abs(fValue).FloatChk() + norm).FloatChk() != norm)
                            {
                                gValue = VecW[i];
                                hValue = Borland.Delphi.Units.System.Sqrt((fValue * fValue + gValue * gValue).FloatChk());
                                VecW[i] = hValue;
                                hValue = (1d / hValue).FloatChk();
                                cValue = (gValue * hValue).FloatChk();
                                sValue = (-fValue * hValue).FloatChk();
                                // Each rotation mixes columns nm and i of U, so U stays consistent
                                // with the changed VecW.
                                for (j = 1; j <= MatAU.NrOfRows; j++)
                                {
                                    yValue = MatAU[nm, j];
                                    zValue = MatAU[i, j];
                                    MatAU[nm, j] = (yValue * cValue + zValue * sValue).FloatChk();
                                    MatAU[i, j] = (-(yValue * sValue) + zValue * cValue).FloatChk();
                                }
                            }
                            else
                                break;
                        }
                    }
                    zValue = VecW[k];
                    if (l == k)
                    {
                        // A negative value is made positive by flipping the sign of both VecW[k]
                        // and column k of V, which leaves U·W·Vᵀ unchanged. In the example above,
                        // -5 becomes 5.
                        if (zValue < 0d)
                        {
                            VecW[k] = -zValue;
                            for (j = 1; j <= MatAU.NrOfColumns; j++)
                                MatV[k, j] = -MatV[k, j];
                        }
                        converged = true;
                    }
                    else
                    {
                        if (its == 30)
                            result = false;
                        // The shift comes from the trailing 2 by 2 block of the bidiagonal form,
                        // with diagonals yValue and zValue and superdiagonals gValue and hValue.
                        xValue = VecW[l];
                        nm = k - 1;
                        yValue = VecW[nm];
                        gValue = superDiag[nm];
                        hValue = superDiag[k];
                        // A zero hValue, yValue or xValue makes a quotient here infinite or NaN,
                        // and FloatChk then throws OverflowException.
                        fValue = (((yValue - zValue) * (yValue + zValue) + (gValue - hValue) * (gValue + hValue)) / (2d * hValue * yValue)).FloatChk();
                        gValue = Borland.Delphi.Units.System.Sqrt((fValue * fValue + 1d).FloatChk());
                        fValue = (((xValue - zValue) * (xValue + zValue) + hValue * (yValue / (fValue + Sign(gValue, fValue)) - hValue)) / xValue).FloatChk();
                        cValue = 1d;
                        sValue = 1d;
                        // Chases the bulge down the block. Each j applies one rotation on the
                        // right, mixing columns j and i of V, and one on the left, mixing columns
                        // j and i of U.
                        for (j = l; j <= nm; j++)
                        {
                            i = j + 1;
                            gValue = superDiag[i];
                            yValue = VecW[i];
                            hValue = (sValue * gValue).FloatChk();
                            gValue = (cValue * gValue).FloatChk();
                            zValue = Borland.Delphi.Units.System.Sqrt((fValue * fValue + hValue * hValue).FloatChk());
                            superDiag[j] = zValue;
                            cValue = (fValue / zValue).FloatChk();
                            sValue = (hValue / zValue).FloatChk();
                            fValue = (xValue * cValue + gValue * sValue).FloatChk();
                            gValue = (-(xValue * sValue) + gValue * cValue).FloatChk();
                            hValue = (yValue * sValue).FloatChk();
                            yValue = (yValue * cValue).FloatChk();
                            for (jj = 1; jj <= MatAU.NrOfColumns; jj++)
                            {
                                xValue = MatV[j, jj];
                                zValue = MatV[i, jj];
                                MatV[j, jj] = (xValue * cValue + zValue * sValue).FloatChk();
                                MatV[i, jj] = (-(xValue * sValue) + zValue * cValue).FloatChk();
                            }
                            zValue = Borland.Delphi.Units.System.Sqrt((fValue * fValue + hValue * hValue).FloatChk());
                            VecW[j] = zValue;
                            // When zValue is 0, any rotation will do, so cValue and sValue keep
                            // the values from the first rotation of this step.
                            if (zValue != 0d)
                            {
                                zValue = (1d / zValue).FloatChk();
                                cValue = (fValue * zValue).FloatChk();
                                sValue = (hValue * zValue).FloatChk();
                            }
                            fValue = (cValue * gValue + sValue * yValue).FloatChk();
                            xValue = (-(sValue * gValue) + cValue * yValue).FloatChk();
                            for (jj = 1; jj <= MatAU.NrOfRows; jj++)
                            {
                                yValue = MatAU[j, jj];
                                zValue = MatAU[i, jj];
                                MatAU[j, jj] = (yValue * cValue + zValue * sValue).FloatChk();
                                MatAU[i, jj] = (-(yValue * sValue) + zValue * cValue).FloatChk();
                            }
                        }
                        // superDiag[l] is cleared and the last rotation's results go to the corner
                        // of the block. The next pass checks again whether superDiag[k] has become
                        // negligible.
                        superDiag[l] = 0d;
                        superDiag[k] = fValue;
                        VecW[k] = xValue;
                    }
                }
            }
            superDiag.Free();
            return result;
        }

        /// <summary>
        /// Solves MatAU·x ≈ VecB in the least-squares sense from a finished decomposition. VecB
        /// needs NrOfRows elements, and VecX and VecdX need NrOfColumns. A zero VecW[j] contributes
        /// 0 instead of being divided by, so its direction drops out and the result is the
        /// minimum-norm solution.
        /// </summary>
        internal static bool SingValEquSolveI(QuameRa.TMatrix MatAU, QuameRa.TMatrix MatV, ZenlaVex.TVector VecW, ZenlaVex.TVector VecB, ZenlaVex.TVector VecX, ZenlaVex.TVector VecdX)
        {
            double sum;
            int i, j, k;
            bool result = true;
            ZenlaVex.TVector temp = new ZenlaVex.TVector(null);
            temp.NrOfElem = MatAU.NrOfColumns;
            for (j = 1; j <= MatAU.NrOfColumns; j++)
            {
                sum = 0d;
                if (VecW[j] != 0d)
                {
                    for (i = 1; i <= MatAU.NrOfRows; i++)
                        sum = (sum + MatAU[j, i] * VecB[i]).FloatChk();
                    sum = (sum / VecW[j]).FloatChk();
                }
                temp[j] = sum;
            }
            for (j = 1; j <= MatAU.NrOfColumns; j++)
            {
                sum = 0d;
                for (i = 1; i <= MatAU.NrOfColumns; i++)
                    sum = (sum + MatV[i, j] * temp[i]).FloatChk();
                VecX[j] = sum;
            }
            // VecdX, when given, receives the square root of each diagonal entry of
            // V·diag(1/w²)·Vᵀ. That is each coefficient's standard deviation when every VecB value
            // has unit standard deviation; a zeroed w adds nothing to it.
            if (VecdX != null)
            {
                for (j = 1; j <= MatAU.NrOfColumns; j++)
                {
                    temp[j] = 0d;
                    if (VecW[j] != 0d)
                        temp[j] = (1d / (VecW[j] * VecW[j])).FloatChk();
                }
                for (i = 1; i <= MatAU.NrOfColumns; i++)
                {
                    sum = 0d;
                    for (k = 1; k <= MatAU.NrOfColumns; k++)
                        sum = (sum + MatV[k, i] * MatV[k, i] * temp[k]).FloatChk();
                    VecdX[i] = Borland.Delphi.Units.System.Sqrt(sum);
                }
            }
            temp.Free();
            return result;
        }

        /// <summary>
        /// Fits Coeff so that InData·Coeff best matches OutData, with one InData row per
        /// observation and one column per coefficient. InData is overwritten with U, so a caller
        /// that needs the data must keep a copy. When the decomposition does not converge, the
        /// result is false, Coeff is not written and NearSingular stays false.
        /// </summary>
        internal static bool MultiLinRegI(QuameRa.TMatrix InData, ZenlaVex.TVector OutData, ZenlaVex.TVector Coeff, ZenlaVex.TVector DeltaCoeff, ref bool NearSingular)
        {
            NearSingular = false;
            ZenlaVex.TVector singValues;
            int i;
            bool result;
            QuameRa.TMatrix matV = new QuameRa.TMatrix(null);
            matV.Resize(InData.NrOfColumns, InData.NrOfColumns);
            singValues = new ZenlaVex.TVector(null);
            singValues.NrOfElem = InData.NrOfColumns;
            double threshold, maxValue;
            bool success = SingValDecompI(InData, matV, singValues);
            if (success)
            {
                maxValue = 0d;
                for (i = 1; i <= InData.NrOfColumns; i++)
                {
                    if (singValues[i] > maxValue)
                        maxValue = singValues[i];
                }
                // Singular values below 1e-14 times the largest are zeroed and NearSingular is
                // raised. Example: values 5.0 and 3e-15 give the threshold 5e-14, so the second is
                // dropped from Coeff and DeltaCoeff. If every value is 0, the threshold is 0 and
                // nothing is flagged.
                threshold = (maxValue * 1e-14).FloatChk();
                for (i = 1; i <= InData.NrOfColumns; i++)
                {
                    if (singValues[i] < threshold)
                    {
                        singValues[i] = 0d;
                        NearSingular = true;
                    }
                }
                success = SingValEquSolveI(InData, matV, singValues, OutData, Coeff, DeltaCoeff);
            }
            matV.Free();
            singValues.Free();
            result = success;
            return result;
        }

        /// <summary>|a| with the sign of b.</summary>
        private static double Sign(double a, double b) => b >= 0.0 ? System.Math.Abs(a) : -System.Math.Abs(a);

        private static double Max(double a, double b) => a > b ? a : b;
    }

    internal static class FloatCheck
    {
        /// <summary>
        /// Returns any finite value unchanged and throws OverflowException for NaN and for either
        /// infinity. A division by zero or an overflow therefore ends the computation with an
        /// exception rather than a false result.
        /// </summary>
        internal static double FloatChk(this double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                throw new OverflowException();
            return value;
        }
    }
}
