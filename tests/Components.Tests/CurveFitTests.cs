using System.IO;
using System.Linq;
using BelsaRel;
using CytaRa;
using Xunit;

namespace Components.Tests
{
    public class CurveFitTests
    {
        static TCurveFit Fit(double[] x, System.Func<double, double> f)
        {
            var c = new TCurveFit(null);
            foreach (double v in x) c.EnterStatValue(v, f(v));
            return c;
        }

        [Fact]
        public void RunningSumsAndDescriptiveStatistics()
        {
            var c = Fit(new double[] { 1, 2, 3, 4, 5 }, x => 2 * x + 1);
            c.EnterStatValue(100, 0);
            c.RemoveStatValue(6);
            Assert.Equal(5, c.NumData);
            Assert.Equal((3.0, 7.0), (c.MeanX, c.MeanY));
            Assert.Equal(System.Math.Sqrt(2.5), c.StdDevX, 9);
            Assert.Equal(1.0, c.CorrCoeff, 9);
            Assert.Equal((1.0, 5.0, 3.0, 11.0), (c.MinX, c.MaxX, c.MinY, c.MaxY));   // (100, 0) is gone
            double q1 = 0, q2 = 0, q3 = 0;
            Assert.True(c.QuartilesX(ref q1, ref q2, ref q3));
            Assert.Equal(3.0, q2);
        }

        [Fact]
        public void RankCorrelations()
        {
            var c = Fit(new double[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, x => x * x);
            Assert.Equal(1.0, c.SpearmanRankCorr, 9);
            Assert.Equal(1.0, c.KendallsTau, 9);
            Assert.Equal(1.0, c.KruskalGamma, 9);
            c.EnterStatValue(11, 0);
            Assert.Equal(2.0 * (45 - 10) / (11 * 10), c.KendallsTau, 9);
        }

        [Fact]
        public void AnovaOfObservedAgainstFitted()
        {
            var c = new TCurveFit(null);
            double[] obs = { 1, 2, 3, 4 }, fit = { 1.1, 1.9, 3.2, 3.8 };
            for (int i = 0; i < 4; i++) c.EnterStatValue(obs[i], fit[i]);
            int dfreg = 0, dfres = 0, dft = 0;
            double sse = 0, ssr = 0, sst = 0, mse = 0, msr = 0, f = 0;
            c.CalcAnovaReg(1, true, ref dfreg, ref dfres, ref dft, ref sse, ref ssr, ref sst, ref mse, ref msr, ref f);
            Assert.Equal((1, 2, 3), (dfreg, dfres, dft));
            Assert.Equal(0.1, sse, 9);
            Assert.Equal(5.0, sst, 9);
            Assert.Equal(90.0, f, 6);
        }

        [Fact]
        public void LineParabolaCircleAndPolynomialFits()
        {
            double k = 0, d = 0, q = 0, k0 = 0, k1 = 0, k2 = 0, r = 0, dx = 0, dy = 0;
            Fit(new double[] { 0, 1, 2, 3 }, x => 3 * x - 2).CalcLinFit(ref k, ref d, ref q);
            Assert.Equal((3.0, -2.0), (System.Math.Round(k, 9), System.Math.Round(d, 9)));
            Fit(new double[] { -2, -1, 0, 1, 2 }, x => 1 + 2 * x + 3 * x * x).CalcParabolFit(ref k0, ref k1, ref k2, ref q);
            Assert.Equal((1.0, 2.0, 3.0), (System.Math.Round(k0, 9), System.Math.Round(k1, 9), System.Math.Round(k2, 9)));
            var circle = new TCurveFit(null);
            for (int i = 0; i < 8; i++)
                circle.EnterStatValue(1 + 2 * System.Math.Cos(i * 0.7), -1 + 2 * System.Math.Sin(i * 0.7));
            circle.CalcCircleFit(ref r, ref dx, ref dy);
            Assert.Equal((2.0, 1.0, -1.0), (System.Math.Round(r, 9), System.Math.Round(dx, 9), System.Math.Round(dy, 9)));
            double[] coef = new double[4];
            bool singular = false;
            Assert.True(Fit(new double[] { 0, 1, 2, 3, 4, 5 }, x => 1 - x + 0.5 * x * x * x).CalcPolyFit(3, ref coef, ref q, ref singular));
            Assert.Equal(new[] { 1.0, -1.0, 0.0, 0.5 }, System.Array.ConvertAll(coef, v => System.Math.Round(v, 6) + 0.0));
        }

        [Fact]
        public void SingularValueDecompositionOfARankDeficientMatrix()
        {
            // a zero first column gives a zero singular value above a block of three
            double[,] m = { { 0, 1, 0, 0 }, { 0, 1, 1, 0 }, { 0, 0, 1, 1 }, { 0, 0, 0, 1 } };   // [row, col]
            var u = new QuameRa.TMatrix(null);
            var v = new QuameRa.TMatrix(null);
            var w = new ZenlaVex.TVector(null) { NrOfElem = 4 };
            u.Resize(4, 4);
            v.Resize(4, 4);
            for (int r = 1; r <= 4; r++)
                for (int c = 1; c <= 4; c++) u[c, r] = m[r - 1, c - 1];
            Assert.True(CytaRa.Units.CytaRa.SingValDecompI(u, v, w));
            for (int r = 1; r <= 4; r++)   // U W V' gives the matrix back
                for (int c = 1; c <= 4; c++)
                    Assert.Equal(m[r - 1, c - 1], Enumerable.Range(1, 4).Sum(k => u[k, r] * w[k] * v[k, c]), 9);
        }

        [Fact]
        public void ExportAndImportOfAscFiles()
        {
            string dir = TempFiles.NewDir();
            var c = Fit(new double[] { 1, 2 }, x => x / 4);
            Assert.Equal("", c.ExportAsASC(Path.Combine(dir, "e.asc"), "two points", 2));
            string[] lines = File.ReadAllLines(Path.Combine(dir, "e.asc"));
            Assert.Equal(("two points", "2.00\t0.50"), (lines[0], lines[6]));
            // importing replaces the data and their sums
            File.WriteAllText(Path.Combine(dir, "i.asc"), "plain\r\n2\r\n3\r\nFALSE FALSE FALSE\r\n1 10\r\n2 20\r\n3 30\r\n");
            Assert.Equal(0, c.ImportASC(Path.Combine(dir, "i.asc")));
            Assert.Equal((3, 2.0, 20.0), (c.NumData, c.MeanX, c.MeanY));
            Assert.ThrowsAny<ESDLError>(() => c.ImportASC(Path.Combine(dir, "e.asc")));
        }

        [Fact]
        public void EditionLimitsRefuseAndFreeWorksWithoutSplines()
        {
            var c = Fit(new double[] { 1, 2, 3 }, x => x);
            var full = Fit(Enumerable.Range(1, 1000).Select(i => (double)i).ToArray(), x => x);
            Assert.ThrowsAny<ESDLError>(() => full.EnterStatValue(5000, 5000));
            Assert.Equal((1000, 500.5, 1000.0), (full.NumData, full.MeanX, full.MaxY));   // the refused point left no trace
            double a = 0, b = 0, q = 0;
            bool valid = false;
            Assert.ThrowsAny<ESDLError>(() => c.CalcExponentialFit(ref a, ref b, ref q));
            Assert.ThrowsAny<ESDLError>(() => c.CalcPowerFit(ref a, ref b, ref q));
            Assert.ThrowsAny<ESDLError>(() => c.CubicSpline(1.5));
            Assert.ThrowsAny<ESDLError>(() => c.SmoothedSpline(1.5, ref q, ref valid));
            c.Free();
        }
    }
}
