using System.Collections.Generic;
using BelsaRel;
using QuameRa;
using ZenlaVex;
using Xunit;

namespace Components.Tests
{
    public class MatrixTests
    {
        // A matrix of the given column count, filled row by row (m[col, row] is 1-based).
        internal static TMatrix M(int cols, params double[] rowMajor)
        {
            var m = new TMatrix(null);
            m.Resize(cols, rowMajor.Length / cols);
            for (int i = 0; i < rowMajor.Length; i++) m[i % cols + 1, i / cols + 1] = rowMajor[i];
            return m;
        }

        [Fact]
        public void InvertAndDeterminant()
        {
            var m = new TMatrix(null);
            m.Resize(2, 2);
            m[1, 1] = 4; m[2, 1] = 7; m[1, 2] = 2; m[2, 2] = 6;
            // The determinant is 4 * 6 - 7 * 2 = 10, so the inverse is [6, -7; -2, 4] / 10.
            Assert.Equal(10.0, m.Determinant(), 9);
            Assert.True(m.Invert());
            Assert.Equal(0.6, m[1, 1], 9);
            Assert.Equal(-0.7, m[2, 1], 9);
            // LU of a matrix that needs a row swap: the determinant takes the permutation sign.
            var a = M(2, 0, 1, 2, 3);
            TMatrix l = new TMatrix(null), u = new TMatrix(null);
            Assert.True(a.LUdecomposition(ref l, ref u));
            // l has a unit diagonal and zeros above it; u has zeros below it.
            Assert.Equal(1.0, l[1, 1]); Assert.Equal(0.0, l[2, 1]); Assert.Equal(0.0, u[1, 2]);
            // 0 * 3 - 1 * 2 = -2.
            Assert.Equal(-2.0, a.Determinant(), 9);
            var s = M(2, 1, 2, 2, 4);
            Assert.Equal(0.0, s.Determinant());
            Assert.False(s.Invert());
            // A 3 x 2 matrix has no inverse, and Invert returns false rather than throwing.
            Assert.False(M(2, 1, 2, 3, 4, 5, 6).Invert());
        }

        [Fact]
        public void StorageShapeCopyExchangeMirrorTranspose()
        {
            // Each value is 10 * column + row, so every cell names its own starting position.
            var m = M(3, 11, 21, 31, 12, 22, 32);
            int changes = 0;
            m.OnChange += s => changes++;
            m[4, 1] = 99;
            Assert.Equal(0, changes);
            // A write past the size is dropped and raises no OnChange.
            Assert.Equal(0.0, m[4, 1]);
            var n = new TMatrix(null);
            n.Clone(m);
            Assert.Equal(3, n.NrOfColumns); Assert.Equal(2, n.NrOfRows); Assert.Equal(32.0, n[3, 2]);
            m.ExchangeColumns(1, 3); m.ExchangeRows(1, 2);
            Assert.Equal(32.0, m[1, 1]); Assert.Equal(11.0, m[3, 2]);
            m.MirrorColumns(); m.MirrorRows();
            Assert.Equal(11.0, m[1, 1]); Assert.Equal(32.0, m[3, 2]);
            // Each exchange and each mirror raises OnChange once, and mirroring both ways undoes
            // the two exchanges.
            Assert.Equal(4, changes);
            Assert.True(m.Transpose());
            Assert.Equal(2, m.NrOfColumns); Assert.Equal(3, m.NrOfRows);
            // After Transpose, [c, r] holds the old [r, c]: 32 comes from [3, 2] and 12 from [1,
            // 2].
            Assert.Equal(32.0, m[2, 3]); Assert.Equal(12.0, m[2, 1]);
            var k = new TMatrix(null);
            k.Resize(2, 2);
            k.CopyFrom(n, 2, 1, 3, 2, 1, 1);
            // The source rectangle of columns 2..3, rows 1..2 lands with its corner at [1, 1].
            Assert.Equal(21.0, k[1, 1]); Assert.Equal(32.0, k[2, 2]);
            var v = new TVector(null);
            v.Resize(2);
            n.CopyColToVec(v, 3, 1, 2);
            Assert.Equal(31.0, v[1]); Assert.Equal(32.0, v[2]);
            n.CopyRowToVec(v, 2, 1, 3);
            // v holds two elements, so only 12 and 22 are checked.
            Assert.Equal(12.0, v[1]); Assert.Equal(22.0, v[2]);
            k.CopyFromVec(v, 1, 2, 2, 1);
            // v[1..2] go into column 2, rows 1..2.
            Assert.Equal(12.0, k[2, 1]); Assert.Equal(22.0, k[2, 2]);
            k.Fill(5);
            Assert.Equal(20.0, k.Sum(1, 1, 2, 2));
        }

        [Fact]
        public void ArithmeticAndTrace()
        {
            var a = M(2, 1, 2, 3, 4);
            Assert.True(a.Add(M(2, 1, 1, 1, 1)));
            Assert.Equal(5.0, a[2, 2]);
            Assert.True(a.Subtract(M(2, 1, 1, 1, 1)));
            // Add refuses operands of different sizes.
            Assert.False(a.Add(M(1, 1, 1)));
            var res = new TMatrix(null);
            res.Resize(2, 2);
            Assert.True(a.Multiply(M(2, 5, 6, 7, 8), res));
            Assert.Equal(19.0, res[1, 1]); Assert.Equal(22.0, res[2, 1]); Assert.Equal(43.0, res[1, 2]);
            Assert.False(a.Multiply(M(3, 1, 2, 3, 4, 5, 6), res));
            Assert.Equal(5.0, a.Trace());
            a.SMult(2);
            Assert.Equal(8.0, a[2, 2]);
            // A non-square matrix has trace 0.
            Assert.Equal(0.0, M(2, 1, 2).Trace());
        }

        [Fact]
        public void RectangleStatistics()
        {
            var m = M(4, 1, 2, 4, 8, 1, 2, 3, 7);
            double a = 0, b = 0, c = 0;
            Assert.Equal(15.0, m.Sum(1, 1, 4, 1));
            // Corners past the size are clipped to the matrix.
            m.MinMax(0, 0, 9, 9, ref a, ref b);
            Assert.Equal((1.0, 8.0), (a, b));
            m.MeanVar(1, 1, 4, 1, ref a, ref b);
            // Row 1 is 1, 2, 4, 8: the mean is 3.75, and the squared deviations sum to 28.75,
            // divided by n - 1 = 3.
            Assert.Equal(3.75, a, 9); Assert.Equal(115.0 / 12, b, 9);
            m.SkewKurt(1, 2, 3, 2, ref a, ref b);
            // Row 2, columns 1..3, is 1, 2, 3, which is symmetric, so the skewness is 0.
            Assert.Equal(0.0, a, 9); Assert.Equal(-7.0 / 3, b, 9);
            // (1 * 2 * 4 * 8)^(1/4) = 64^(1/4) = 2^1.5.
            Assert.Equal(System.Math.Pow(2, 1.5), m.GeometricMean(1, 1, 4, 1), 9);
            Assert.Equal(4 / 1.875, m.HarmonicMean(1, 1, 4, 1), 9);
            // A negative value makes the geometric mean throw.
            Assert.Throws<EQuameRaError>(() => M(1, -1).GeometricMean(1, 1, 1, 1));
            Assert.Equal(3.0, m.Percentile(50, 1, 1, 4, 1), 9);
            Assert.True(m.Quartiles(4, 1, 1, 1, ref a, ref b, ref c));
            // Corners may come in either order, so (4, 1)-(1, 1) is row 1. Ranks 1.25, 2.5 and
            // 3.75 give 1.25, 3 and 4 + 0.75 * 4 = 7.
            Assert.Equal((1.25, 3.0, 7.0), (a, b, c));
            var h = new TIntVector(null);
            int under = 0, over = 0, max = 0;
            Assert.True(m.Histogram(1, 1, 4, 2, 2, 6, 2, h, ref under, ref over, ref max));
            Assert.Equal(new[] { 3, 1, 1 }, new[] { h[1], h[2], h[3] });
            // The values 2, 2, 3 fall in bin 1, 4 in bin 2 and 7 in bin 3. The two 1s count as
            // under and 8 as over, and max is the largest bin count.
            Assert.Equal((2, 1, 3), (under, over, max));
            Assert.False(m.Histogram(1, 1, 1, 1, 0, 1000, 1, h, ref under, ref over, ref max));
        }

        [Fact]
        public void MeanCenterAndStandardize()
        {
            var m = M(2, 1, 2, 2, 4, 3, 6);
            var means = new TVector(null); means.Resize(2);
            m.MeanCenterColumns(means);
            Assert.Equal((2.0, 4.0), (means[1], means[2]));
            // The column means 2 and 4 are subtracted: 1 - 2 = -1 and 6 - 4 = 2.
            Assert.Equal((-1.0, 2.0), (m[1, 1], m[2, 3]));
            var r = M(3, 1, 2, 3, 5, 5, 5);
            var sds = new TVector(null); sds.Resize(2);
            r.StandardizeRows(means, sds);
            Assert.Equal((-1.0, 1.0, 5.0), (r[1, 1], r[3, 1], r[1, 2]));
            // Row 1 has mean 2 and an n - 1 deviation of 1. The constant row 2 has deviation 0 and
            // keeps its values.
            Assert.Equal((1.0, 0.0, 5.0), (sds[1], sds[2], means[2]));
        }

        [Fact]
        public void FindAndSortWithExchangeEvent()
        {
            var m = M(2, 3, 30, 1, 10, 4, 40, 2, 20);
            int col = 0, row = 0;
            m.Find(0, 0, 0, 0, 21, ref col, ref row);
            Assert.Equal((2, 4), (col, row));
            var tag = new List<int> { 3, 1, 4, 2 };
            var what = new HashSet<int>();
            // The tag list replays each reported 1-based swap, so it ends sorted only if every
            // exchange is reported.
            m.OnSortExchange += (s, w, i1, i2, f, l) => { what.Add(w * 100 + f * 10 + l); (tag[i1 - 1], tag[i2 - 1]) = (tag[i2 - 1], tag[i1 - 1]); };
            m.SortRows(1, true, 1, 1, 2, 4);
            Assert.Equal(new[] { 1, 2, 3, 4 }, tag);
            // 212 means a row exchange (w = 2) across columns 1..2.
            Assert.Equal(new[] { 212 }, what);
            Assert.Equal((1.0, 40.0), (m[1, 1], m[2, 4]));
            // Column 1 now runs 1..4, and 2.6 gives row 3; in column 2, 15 gives row 2.
            Assert.Equal(3, m.FindInSortedColumn(1, true, 2.6));
            Assert.Equal(2, m.FindInSortedColumn(2, true, 15));
            what.Clear();
            m.SortCols(1, false, 1, 1, 2, 4);
            // 114 means a column exchange (w = 1) across rows 1..4. Sorting row 1 descending puts
            // 10 before 1.
            Assert.Equal(new[] { 114 }, what);
            Assert.Equal((10.0, 4.0), (m[1, 1], m[2, 4]));
        }

        [Fact]
        public void DistanceMatrix()
        {
            var m = M(2, 0, 0, 3, 4, 1, 0);
            var d = new TMatrix(null);
            d.Resize(3, 3);
            // The rows are the points (0,0), (3,4) and (1,0), and a return of 0 means success.
            Assert.Equal(0, m.CalcDistMat(TDistMode.dmEuclid, d));
            Assert.Equal((5.0, 5.0, 0.0), (d[1, 2], d[2, 1], d[3, 3]));
            // sqrt((3 - 1)^2 + 4^2) = sqrt(20).
            Assert.Equal(System.Math.Sqrt(20), d[2, 3], 9);
            m.CalcDistMat(TDistMode.dmManhattan, d);
            Assert.Equal(7.0, d[2, 1]);
            m.CalcDistMat(TDistMode.dmUserDef, d);
            // Without an OnCalcDistance handler, a user-defined distance is 0.
            Assert.Equal(0.0, d[1, 3]);
            m.OnCalcDistance += (object s, int r1, int r2, ref double dist) => dist = r1 * 10 + r2;
            m.CalcDistMat(TDistMode.dmUserDef, d);
            // The handler is called once per pair with r1 < r2, and both mirrored cells take the
            // result: [1, 3] and [3, 1] get 13, and [3, 2] gets 23.
            Assert.Equal((13.0, 13.0, 23.0), (d[1, 3], d[3, 1], d[3, 2]));
            d.Resize(3, 2);
            // A non-square target gives -1, and a square target of the wrong size gives -2.
            Assert.Equal(-1, m.CalcDistMat(TDistMode.dmEuclid, d));
            d.Resize(2, 2);
            Assert.Equal(-2, m.CalcDistMat(TDistMode.dmEuclid, d));
        }

        [Fact]
        public void EditionLimitsRefuse()
        {
            var m = new TMatrix(null);
            Assert.True(m.Resize(50, 40));
            Assert.ThrowsAny<ESDLError>(() => m.Resize(50, 41));
            // Resize past the limit throws, and the previous size stays.
            Assert.Equal(50, m.NrOfColumns);
            Assert.ThrowsAny<ESDLError>(() => m.LoadFromFile("any.txt", true));
            Assert.ThrowsAny<ESDLError>(() => new TIntMatrix(null).Resize(41, 50));
            Assert.ThrowsAny<ESDLError>(() => new TIntMatrix(null, 4).Resize(2001, 1));
            Assert.ThrowsAny<ESDLError>(() => new TMat3D(null).Resize(20, 10, 11));
            Assert.ThrowsAny<ESDLError>(() => new TVector(null).Resize(2001));
            Assert.ThrowsAny<ESDLError>(() => new TIntVector(null).Resize(2001));
        }

        // A rank at or past n gives the maximum, in all four classes.
        [Fact]
        public void PercentileAndQuartilesTopRankGiveMaximum()
        {
            double q1 = 0, q2 = 0, q3 = 0;
            // The 90th percentile of 4 values is rank 4.5, which is past n, so the result is the
            // maximum.
            Assert.Equal(40.0, M(4, 10, 20, 30, 40).Percentile(90, 1, 1, 4, 1));
            M(2, 1, 5).Quartiles(1, 1, 2, 1, ref q1, ref q2, ref q3);
            Assert.Equal((1.0, 3.0, 5.0), (q1, q2, q3));
            var im = IntMatrixTests.M(2, 10, 20, 30, 40);
            Assert.Equal(40.0, im.Percentile(90, 1, 1, 2, 2));
            IntMatrixTests.M(2, 1, 5).Quartiles(1, 1, 2, 1, ref q1, ref q2, ref q3);
            Assert.Equal(5.0, q3);
            var v = VectorTests.V(10, 20, 30, 40);
            Assert.Equal(40.0, v.Percentile(90, 1, 4));
            VectorTests.V(1, 5).Quartiles(1, 2, ref q1, ref q2, ref q3);
            Assert.Equal(5.0, q3);
            var iv = VectorTests.IV(10, 20, 30, 40);
            Assert.Equal(40.0, iv.Percentile(90, 1, 4));
            VectorTests.IV(1, 5).Quartiles(1, 2, ref q1, ref q2, ref q3);
            Assert.Equal(5.0, q3);
        }
    }
}
