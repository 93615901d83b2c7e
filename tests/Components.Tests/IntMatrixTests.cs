using QuameRa;
using Xunit;

namespace Components.Tests
{
    /// <summary>
    /// The 2 x 2 of 1..4 is doubled by SMult to 2, 4, 6, 8, and the statistics below are checked on
    /// those values.
    /// </summary>
    public class IntMatrixTests
    {
        // A dense int matrix of the given column count, filled row by row.
        internal static TIntMatrix M(int cols, params int[] rowMajor)
        {
            var m = new TIntMatrix(null);
            m.Resize(cols, rowMajor.Length / cols);
            // Index i goes to column i % cols + 1 and row i / cols + 1, so with two columns i = 3
            // lands at [2, 2]. rowMajor.Length must be a multiple of cols.
            for (int i = 0; i < rowMajor.Length; i++) m[i % cols + 1, i / cols + 1] = rowMajor[i];
            return m;
        }

        [Fact]
        public void DenseArithmeticStatisticsAndSort()
        {
            var a = M(2, 1, 2, 3, 4);
            Assert.True(a.Add(M(2, 1, 1, 1, 1)));
            Assert.True(a.Subtract(M(2, 1, 1, 1, 1)));
            var res = new TIntMatrix(null);
            res.Resize(2, 2);
            Assert.True(a.Multiply(M(2, 5, 6, 7, 8), res));
            // Indices are [col, row]: [1,1] = 1*5 + 2*7 = 19, [2,1] = 1*6 + 2*8 = 22, [1,2] = 3*5
            // + 4*7 = 43.
            Assert.Equal((19, 22, 43), (res[1, 1], res[2, 1], res[1, 2]));
            Assert.Equal(5, a.Trace());
            a.SMult(2);
            int lo = 0, hi = 0;
            double x = 0, y = 0, z = 0;
            Assert.Equal(20, a.Sum(1, 1, 2, 2));
            a.MinMax(1, 1, 2, 2, ref lo, ref hi);
            Assert.Equal((2, 8), (lo, hi));
            a.MeanVar(1, 1, 2, 2, ref x, ref y);
            // The variance divides by n - 1: the squared deviations 9 + 1 + 1 + 9 = 20 are divided
            // by 3.
            Assert.Equal(5.0, x); Assert.Equal(20.0 / 3, y, 9);
            Assert.Equal(System.Math.Pow(384, 0.25), a.GeometricMean(1, 1, 2, 2), 9);
            Assert.Equal(4 / (1 / 2.0 + 1 / 4.0 + 1 / 6.0 + 1 / 8.0), a.HarmonicMean(1, 1, 2, 2), 9);
            Assert.Equal(5.0, a.Percentile(50, 1, 1, 2, 2));
            Assert.True(a.Quartiles(1, 1, 2, 2, ref x, ref y, ref z));
            // Ranks (n + 1) p interpolate: 1.25 gives 2 + 0.25 * 2 = 2.5, and 3.75 gives 6 + 0.75
            // * 2 = 7.5.
            Assert.Equal((2.5, 5.0, 7.5), (x, y, z));
            var b = M(2, 3, 30, 1, 10, 2, 20);
            int swaps = 0;
            // A row exchange reports w = 2, with f..l being the columns 1..2 that moved.
            b.OnSortExchange += (s, w, i1, i2, f, l) => { if (w == 2 && f == 1 && l == 2) swaps++; };
            b.SortRows(1, true, 1, 1, 2, 3);
            Assert.True(swaps > 0);
            // Sorted on column 1, the rows become (1,10), (2,20), (3,30).
            Assert.Equal((1, 30), (b[1, 1], b[2, 3]));
            Assert.Equal(2, b.FindInSortedColumn(2, true, 19));
            // All-zero corners search the whole matrix for the element nearest 12, which is 10 at
            // column 2, row 1.
            b.Find(0, 0, 0, 0, 12, ref lo, ref hi);
            Assert.Equal((2, 1), (lo, hi));
            b.MirrorRows(); b.ExchangeColumns(1, 2);
            // Mirroring gives rows (3,30), (2,20), (1,10), and then the columns swap.
            Assert.Equal((30, 1), (b[1, 1], b[2, 3]));
            Assert.True(b.Transpose());
            Assert.Equal((3, 2, 20), (b.NrOfColumns, b.NrOfRows, b[2, 1]));
        }

        [Fact]
        public void SparseStorageAndConversion()
        {
            var s = new TIntMatrix(null, 2, MatrixKind.Standard);
            Assert.Equal((0, 0), (s.NrOfColumns, s.NrOfRows));
            // A write past the current size grows a sparse matrix. The second write to [2, 1]
            // replaces -1, so -1 never counts below.
            s[3, 3] = 1; s[2, 1] = -1; s[4, 4] = 5; s[2, 1] = 3; s[4, 2] = 6; s[3, 4] = 2;
            Assert.Equal((4, 4), (s.NrOfColumns, s.NrOfRows));
            Assert.Equal((3, 0, 6, 2), (s[2, 1], s[1, 1], s[4, 2], s[3, 4]));
            Assert.Equal(17, s.Sum(1, 1, 4, 4));
            Assert.Equal(6, s.Trace());
            int lo = 0, hi = 0;
            s.MinMax(1, 1, 4, 4, ref lo, ref hi);
            // The minimum is 1, not 0, because unset sparse cells take no part in MinMax.
            Assert.Equal((1, 6), (lo, hi));
            var d = new TIntMatrix(null);
            d.Resize(4, 4);
            Assert.True(d.Add(s));
            // A dense matrix adds a sparse one, but a sparse matrix refuses a dense addend.
            Assert.False(s.Add(d));
            Assert.Equal(17, d.Sum(1, 1, 4, 4));
            s[1, 5] = -2;
            Assert.True(s.Transpose());
            Assert.Equal((5, 4), (s.NrOfColumns, s.NrOfRows));
            Assert.Equal((-2, 3, 2), (s[5, 1], s[1, 2], s[4, 3]));
            double mean = 0, v = 0;
            s.MeanVar(0, 0, 9, 9, ref mean, ref v);
            // The corners are clipped to 5 x 4 and unset cells count as zero, so the mean is (17 -
            // 2) / 20.
            Assert.Equal(15 / 20.0, mean, 9);
            s.SparseToArray();
            Assert.Equal((5, 4, -2, 6), (s.NrOfColumns, s.NrOfRows, s[5, 1], s[2, 4]));
            s.ArrayToSparse(3);
            s[1, 1] = 4;
            // ArrayToSparse keeps every value, so 15 + 4 gives 19.
            Assert.Equal((19, 4, 5), (s.Sum(1, 1, 5, 4), s[1, 1], s[4, 4]));
        }

        // Methods that read only the dense storage leave defaults once the matrix is sparse.
        [Fact]
        public void SparseConvertedMatrixDenseOnlyMethodsReturnDefaults()
        {
            var m = M(2, 1, 2, 3, 4);
            m.ArrayToSparse(4);
            int c = 9, r = 9;
            double q1 = 9, q2 = 9, q3 = 9;
            m.Find(0, 0, 0, 0, 3, ref c, ref r);
            Assert.Equal((0, 0), (c, r));
            Assert.Equal(0.0, m.GeometricMean(1, 1, 2, 2));
            Assert.Equal(0.0, m.Percentile(50, 1, 1, 2, 2));
            Assert.False(m.Quartiles(1, 1, 2, 2, ref q1, ref q2, ref q3));
            Assert.Equal((0.0, 3), (q3, m[1, 2]));
        }

        // A sparse clone takes over the column and row counts.
        [Fact]
        public void SparseCloneCopiesSize()
        {
            var a = new TIntMatrix(null, 4);
            a[3, 2] = 7;
            var b = new TIntMatrix(null, 4);
            b.Clone(a);
            Assert.Equal((3, 2, 7), (b.NrOfColumns, b.NrOfRows, b[3, 2]));
        }
    }
}
