/*
 * Checks TVector (double) and TIntVector (int): element-wise algebra, descriptive statistics,
 * histogram binning, shuffling and sorting with an exchange callback, and a text file round trip.
 * Both are indexed from 1. The builders V and IV resize first and then write elements 1..n. The
 * file fact writes into a fresh folder from TempFiles.NewDir.
 */
using System.IO;
using System.Linq;
using ZenlaVex;
using Xunit;

namespace Components.Tests
{
    public class VectorTests
    {
        internal static TVector V(params double[] x)
        {
            var v = new TVector(null);
            v.Resize(x.Length);
            for (int i = 0; i < x.Length; i++) v[i + 1] = x[i];
            return v;
        }

        internal static TIntVector IV(params int[] x)
        {
            var v = new TIntVector(null);
            v.Resize(x.Length);
            for (int i = 0; i < x.Length; i++) v[i + 1] = x[i];
            return v;
        }

        [Fact]
        public void StorageAndAlgebra()
        {
            TVector a = V(1, 2, 3), b = V(4, 5, 6);
            a.Add(b);
            // After the add, a is (5, 7, 9).
            Assert.Equal((5.0, 9.0), (a[1], a[3]));
            a.Subtract(b);
            // After the subtract, a is back to (1, 2, 3), and its dot product with b is 4 + 10 +
            // 18 = 32. At lag 1, 1·5 + 2·6 = 17. a[4] lies beyond the end and reads 0.
            Assert.Equal((32.0, 17.0, 0.0), (a.DotProduct(b), a.Correlate(b, 1), a[4]));
            // Adding vectors of different lengths raises an EZenlaVexError.
            Assert.Throws<EZenlaVexError>(() => a.Add(V(1, 2)));
            a.SMult(2);
            var c = V(3, 4);
            Assert.Equal(5.0, c.Leng);
            // Setting Leng scales (3, 4) from length 5 to length 10, a factor of 2.
            c.Leng = 10;
            Assert.Equal((6.0, 8.0), (c[1], c[2]));
            var d = new TVector(null);
            Assert.True(d.IsEmpty);
            d.Clone(a);
            d.Mirror();
            // a is (2, 4, 6) after SMult, so the mirrored clone is (6, 4, 2).
            Assert.Equal((3, 6.0, 2.0), (d.NrOfElem, d[1], d[3]));
            d.CopyFrom(b, 2, 3, 2);
            // b's elements 5 and 6 land at d[2] and d[3], while d[1] keeps 6.
            Assert.Equal((6.0, 5.0, 6.0, false), (d[1], d[2], d[3], d.IsEmpty));
            d.Clear();
            Assert.Equal((0.0, true), (d[1], d.IsEmpty));
            TIntVector ia = IV(1, 2, 3), ib = IV(4, 5, 6);
            ia.Add(ib); ia.Subtract(ib); ia.SMult(2);
            // ia is (2, 4, 6). Its dot product with ib is 8 + 20 + 36 = 64, and at lag 1, 2·5 +
            // 4·6 = 34.
            Assert.Equal((64, 34, 6), (ia.DotProduct(ib), ia.Correlate(ib, 1), ia[3]));
            Assert.Equal(5.0, IV(3, 4).Leng);
            Assert.Throws<EZenlaVexError>(() => ia.Subtract(IV(1)));
        }

        [Fact]
        public void StatisticsAndMode()
        {
            var v = V(1, 2, 4, 8, 2);
            double x = 0, y = 0, z = 0;
            Assert.Equal(17.0, v.Sum(1, 5));
            v.MinMax(1, 5, ref x, ref y);
            Assert.Equal((1.0, 8.0), (x, y));
            v.MeanVar(1, 5, ref x, ref y);
            // The mean is 17/5 = 3.4. The squared deviations add up to 31.2, and 31.2/(5-1) = 7.8,
            // so the variance divides by n - 1.
            Assert.Equal(3.4, x, 9); Assert.Equal(7.8, y, 9);
            Assert.Equal(2.0, v.Mode(1, 5));
            // The product is 128 = 2^7, and its fifth root is 2^1.4. The reciprocals add up to
            // 2.375.
            Assert.Equal(System.Math.Pow(2, 1.4), v.GeometricMean(1, 5), 9);
            Assert.Equal(5 / 2.375, v.HarmonicMean(1, 5), 9);
            // The sorted values are 1, 2, 2, 4, 8, so the median is 2 and the quartiles are 1.5, 2
            // and 6.
            Assert.Equal(2.0, v.Percentile(50, 1, 5));
            Assert.True(v.Quartiles(1, 5, ref x, ref y, ref z));
            Assert.Equal((1.5, 2.0, 6.0), (x, y, z));
            Assert.Equal(3, v.Find(0, 0, 5));
            var h = new TIntVector(null);
            int under = 0, over = 0, max = 0;
            // With bins 2 wide over 0..4, the counts are 1 | 2, 2 | 4. The value 8 counts as over,
            // and max is the largest bin count, 2.
            Assert.True(v.Histogram(1, 5, 0, 4, 2, h, ref under, ref over, ref max));
            Assert.Equal(new[] { 1, 2, 1 }, new[] { h[1], h[2], h[3] });
            Assert.Equal((0, 1, 2), (under, over, max));
            Assert.True(v.Histogram(1, 5, 0, 2.9, 2, h, ref under, ref over, ref max));   // 2 bins: 4 lies past them
            Assert.Equal((1, 2, 0, 2), (h[1], h[2], under, over));
            var w = V(1, 2, 3, 4, 5);
            w.SkewKurt(1, 5, ref x, ref y);
            // 1..5 is symmetric, so the skew is 0. The fourth moment 6.8 is divided by the sample
            // variance squared, 2.5² = 6.25, and 3 is taken off.
            Assert.Equal(0.0, x, 9); Assert.Equal(6.8 / 6.25 - 3, y, 9);
            Assert.Equal(3, w.FindInSortedVector(true, 3.4));
            var iv = IV(1, 2, 4, 8, 2);
            int lo = 0, hi = 0;
            iv.MinMax(1, 5, ref lo, ref hi);
            // The int vector gives the same sum, extremes, mode and statistics as the double one.
            Assert.Equal((17, 1, 8, 2), (iv.Sum(1, 5), lo, hi, iv.Mode(1, 5)));
            iv.MeanVar(1, 5, ref x, ref y);
            Assert.Equal(7.8, y, 9);
            Assert.Equal(5 / 2.375, iv.HarmonicMean(1, 5), 9);
            Assert.True(iv.Quartiles(1, 5, ref x, ref y, ref z));
            Assert.Equal((1.5, 2.0, 6.0), (x, y, z));
            Assert.Equal((4, 2), (iv.Find(0, 0, 7), IV(1, 3, 5).FindInSortedVector(true, 3)));
        }

        [Fact]
        public void ShuffleAndSortWithExchangeEvent()
        {
            var v = V(Enumerable.Range(1, 20).Select(i => (double)i).ToArray());
            v.ShuffleElems();
            // tag holds the original number at each position after the shuffle.
            var tag = Enumerable.Range(1, 20).Select(i => (int)v[i]).ToArray();
            Assert.Equal(Enumerable.Range(1, 20), tag.OrderBy(t => t));
            Assert.NotEqual(Enumerable.Range(1, 20), tag);   // moved: one order in 20! keeps them in place
            bool plain = true;
            // The handler repeats every swap on tag, so tag follows v through the sort. plain
            // stays true only while the three extra arguments are all 0.
            v.OnSortExchange += (s, w, i1, i2, f, l) => { plain &= w == 0 && f == 0 && l == 0; (tag[i1 - 1], tag[i2 - 1]) = (tag[i2 - 1], tag[i1 - 1]); };
            // false sorts in descending order, which puts 20 first.
            v.SortElems(false, 1, 20);
            Assert.Equal(Enumerable.Range(1, 20).Reverse(), tag);
            Assert.True(plain);
            Assert.Equal((20.0, 1.0), (v[1], v[20]));
            var iv = IV(Enumerable.Range(1, 20).ToArray());
            iv.ShuffleElems();
            Assert.NotEqual(Enumerable.Range(1, 20), Enumerable.Range(1, 20).Select(i => iv[i]));
            iv.SortElems(true, 1, 20);
            Assert.Equal(Enumerable.Range(1, 20), Enumerable.Range(1, 20).Select(i => iv[i]));
        }

        [Fact]
        public void TextFileRoundTrip()
        {
            string dir = TempFiles.NewDir(), p = Path.Combine(dir, "v.txt"), q = Path.Combine(dir, "iv.txt");
            Assert.True(V(1.5, -2.25, 3).StoreOnFile(1, 3, 4, p));
            // The file holds a header line "1 3" and then one value per line with four decimals.
            Assert.Equal(new[] { "1 3", "1.5000", "-2.2500", "3.0000" }, File.ReadAllLines(p));
            var w = new TVector(null);
            Assert.False(w.LoadFromFile(p, false));
            Assert.True(w.LoadFromFile(p, true));
            Assert.Equal((3, 1.5, -2.25, 3.0), (w.NrOfElem, w[1], w[2], w[3]));
            Assert.True(IV(7, -8, 9).StoreOnFile(3, 2, q));
            var iw = new TIntVector(null);
            Assert.True(iw.LoadFromFile(q, true));
            // Only elements 2 and 3 come back. NrOfElem is still 3, and element 1 reads 0.
            Assert.Equal((3, 0, -8, 9), (iw.NrOfElem, iw[1], iw[2], iw[3]));
            // A missing file makes LoadFromFile return false.
            Assert.False(iw.LoadFromFile(Path.Combine(dir, "none.txt"), true));
        }
    }
}
