/*
 * Checks the numeric components by building fresh instances with a null owner in each fact, so no
 * state passes from one fact to the next. The facts cover complex arithmetic and polar form, an
 * outlier test, normal-distribution and special functions, kernel density, a table-driven random
 * generator, FFT and wavelet round trips, a Kohonen map and straight-line geometry. Vectors come
 * from Vec and are indexed from 1. Several facts also require that a refused call raises
 * ESDLError, or EGarreTiaError for complex division by zero.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BelsaRel;
using GarreTia;
using GalmeTro;
using MidaRex;
using QuameRa;
using RalleFen;
using TorvaTia;
using ValtaTo;
using ZenlaVex;
using Xunit;
using Cpx = GarreTia.Units.GarreTia;
using Stat = TorvaTia.Units.TorvaTia;

namespace Components.Tests
{
    public class QuameRaTests
    {
        /// <summary>
        /// Sets NrOfElem before the loop so that indices 1..v.Length exist when they are written.
        /// For example, Vec(10.1, 10.2) gives t[1] = 10.1 and t[2] = 10.2.
        /// </summary>
        static TVector Vec(params double[] v)
        {
            var t = new TVector(null);
            t.NrOfElem = v.Length;
            for (int i = 0; i < v.Length; i++) t[i + 1] = v[i];
            return t;
        }

        [Fact]
        public void ComplexArithmeticAndPolarForm()
        {
            // (1+2i)/(3+4i) = (1+2i)(3-4i)/25 = (11+2i)/25 = 0.44+0.08i. Rounding to 12 places
            // absorbs floating error before the tuple compare.
            TComplex z = Cpx.CpxDiv(Cpx.Cpx(1, 2), Cpx.Cpx(3, 4));
            Assert.Equal((0.44, 0.08), (Math.Round(z.re, 12), Math.Round(z.im, 12)));
            // Multiplying the quotient by the divisor must give back the dividend within the
            // tolerance of CpxIsNearEqual.
            Assert.True(Cpx.CpxIsNearEqual(Cpx.CpxMult(z, Cpx.Cpx(3, 4)), Cpx.Cpx(1, 2)));
            Assert.Throws<EGarreTiaError>(() => Cpx.CpxDiv(Cpx.COMPLEX_1, Cpx.COMPLEX_0));
            // 0-2i lies on the negative imaginary axis, so r = 2 and the angle comes back as -π/2
            // rather than 3π/2.
            TComplexPolar p = Cpx.ConvertRectToPolar(Cpx.Cpx(0, -2));
            Assert.Equal((2.0, -Math.PI / 2), (p.r, p.phi));
            TComplex back = Cpx.ConvertPolarToRect(p);
            Assert.True(Cpx.CpxIsNearEqual(back, Cpx.Cpx(0, -2)));
        }

        [Fact]
        public void OutlierTestNormalDistributionAndSpecialFunctions()
        {
            double stat = 0;
            // The return value is the index of the outlier: 14.0 is element 6 of the six samples.
            // The evenly spaced series on the next line has none, so the result there is 0.
            Assert.Equal(6, Stat.DeanDixonTest(Vec(10.1, 10.2, 9.9, 10.0, 10.1, 14.0), TSignifLevelEx.Dot050, ref stat));
            Assert.Equal(0, Stat.DeanDixonTest(Vec(1, 2, 3, 4, 5), TSignifLevelEx.Dot050, ref stat));
            // The standard normal density at 0 is 1/√(2π). The integral and the quantile on the
            // next two lines invert each other at 0.975.
            Assert.Equal(0.3989422804, Stat.nDistriDensity(0), 9);
            Assert.Equal(0.975, Stat.nDistriIntegral(1.959964), 6);
            Assert.Equal(1.959964, Stat.nDistriQuantile(0.975), 5);
            // LnGamma(5) = ln(4!) = ln 24.
            Assert.Equal(Math.Log(24), Stat.LnGamma(5), 9);
            // 1 - e^-2 is the regularised lower incomplete gamma with shape 1 at x = 2, so the
            // first argument acts as x and the second as the shape.
            Assert.Equal(1 - Math.Exp(-2), Stat.IncompleteGamma(2, 1), 7);
            Assert.Equal(0.8427007929, Stat.Erf(1), 7);
            // I_0.5(3, 3) is 0.5 because equal shapes make the beta distribution symmetric about
            // 0.5. BinomCoeff(10, 5) = 10!/(5!·5!) = 252.
            Assert.Equal(0.5, Stat.IncompleteBeta(0.5, 3, 3), 7);
            Assert.Equal(252, Stat.BinomCoeff(10, 5));
        }

        [Fact]
        public void QuantileAndGammaSeriesEndForExtremeArguments()
        {
            // Each call runs in a task with a 5-second wait, so an iteration that never ends fails
            // the assertion instead of hanging the run. The second call checks only that it ends;
            // its result is not compared.
            var q = Task.Run(() => Stat.nDistriQuantile(1e-12));
            Assert.True(q.Wait(5000));
            Assert.Equal(-7.034484, q.Result, 3);
            var g = Task.Run(() => Stat.IncompleteGamma(1, double.PositiveInfinity));
            Assert.True(g.Wait(5000));
        }

        [Fact]
        public void KernelDensityIsShiftInvariant()
        {
            double[] d = { 1, 1.5, 2, 2.2, 4, 4.1, 4.3, 6 };
            TVector p1 = new TVector(null), p2 = new TVector(null);
            int lo = 0, hi = 0;
            // 40 intervals give 40 + 1 = 41 density points. Moving the data and the range 0..8 up
            // by 100 must leave every point equal to 12 places.
            Stat.EstimateProbDensity(Vec(d), ref p1, 0, 8, 1, 3, 40, ref lo, ref hi, null);
            Stat.EstimateProbDensity(Vec(d.Select(x => x + 100).ToArray()), ref p2, 100, 108, 1, 3, 40, ref lo, ref hi, null);
            Assert.Equal(41, p1.NrOfElem);
            for (int i = 1; i <= 41; i++) Assert.Equal(p1[i], p2[i], 12);
            // A point inside the data must get more density than the first point.
            Assert.True(p1[17] > p1[1]);
        }

        [Fact]
        public void EditionLimitedDistributionsRefuse()
        {
            // ThrowsAny accepts ESDLError or any subclass. Each call here, including the
            // generator's tDistri, must raise one.
            Assert.ThrowsAny<ESDLError>(() => Stat.tDistriQuantile(0.95, 5));
            Assert.ThrowsAny<ESDLError>(() => Stat.chi2DistriIntegral(3, 2));
            Assert.ThrowsAny<ESDLError>(() => Stat.FDistriDensity(1, 2, 3));
            Assert.ThrowsAny<ESDLError>(() => Stat.UDistriQuantile(5, 5, 0.05));
            Assert.ThrowsAny<ESDLError>(() => new TRandGen(null).tDistri(3));
        }

        [Fact]
        public void RandomNumbersFollowTheDensityTable()
        {
            var g = new TRandGen(null) { LowBorder = 0, HighBorder = 10, Resolution = 100 };
            // 100 bins over 0..10 are 0.1 wide, and bin i sits at (i-1)·0.1, so bin 51 is at 5.0.
            // IndexOfLambda(5.05) maps back to that same bin.
            Assert.Equal(5.0, g[51], 12);
            Assert.Equal(51, g.IndexOfLambda(5.05));
            g.NormalDistri(5, 1);
            // The table entry at the mean (bin 51) is 1.0, not the density value 0.399.
            Assert.Equal(1.0, g.get_Probability(51), 12);
            g.WeibullDistri(2, 3);   // density (2/3)(x/3) exp(-(x/3)^2): 0 at x = 0, 2/(3e) at x = 3
            // Bin 1 is x = 0 and bin 31 is x = 3, the two points named in the comment above.
            Assert.Equal(0.0, g.get_Probability(1));
            Assert.Equal(2 / (3 * Math.E), g.get_Probability(31), 12);
            Assert.True(g.Standardize());
            g.UniformDistri();
            // UniformDistri sets the entries to 1.0, as bins 1 and 77 show.
            Assert.Equal((1.0, 1.0), (g.get_Probability(1), g.get_Probability(77)));
            // Only bins 21..30 (x = 2.0..2.9) keep weight, so every draw must land near that span.
            // The margin of 0.1 at each end allows for the bin width.
            for (int i = 1; i <= 100; i++) g.set_Probability(i, i > 20 && i <= 30 ? 1 : 0);
            for (int i = 0; i < 200; i++) Assert.InRange(g.Random, 1.9, 3.1);
        }

        [Fact]
        public void FourierTransformSpectraAndWindows()
        {
            var f = new TFastFourier(null) { SpectrumSize = 16 };
            double[] x = Enumerable.Range(0, 16).Select(n => Math.Cos(2 * Math.PI * 2 * n / 16 + 0.5) + 1).ToArray();
            for (int i = 1; i <= 16; i++) f[i] = x[i - 1];
            f.Transform();
            Assert.Equal(-0.5, f.get_Phase(2), 9);   // the forward pass takes exp(+i...), so a lead of 0.5 shows as -0.5
            Assert.Equal(2, Enumerable.Range(1, 8).OrderByDescending(f.get_PowerSpec).First());
            Assert.Equal(f.get_PowerSpec(2), f.PowerMax, 9);
            Assert.Equal(f.get_Magnitude(2), f.MagniMax, 9);
            Assert.Equal(100.0 / 16, f.FreqOfLine(1, 0.01), 9);
            Assert.Equal(2, f.LineOfFreq(12.5, 0.01));
            f.InverseTransform();
            // The inverse transform must restore every sample to 9 places.
            for (int i = 1; i <= 16; i++) Assert.Equal(x[i - 1], f[i], 9);
            f.WeightingWindow = TFastFourierWgtWin.fwTriangle;
            // The imaginary parts are cleared as well, because the previous inverse transform left
            // them set.
            for (int i = 1; i <= 16; i++) { f[i] = 1; f.set_ImagSpec(i, 0); }
            f.Transform();
            Assert.Equal(9.0, f[1], 9);     // sum of the triangle factors 2 * (1 + ... + 8) / 8
            // The size 2048 is refused and raises an ESDLError.
            Assert.ThrowsAny<ESDLError>(() => f.SpectrumSize = 2048);
        }

        [Fact]
        public void PowerMaxIncludesTheNyquistLine()
        {
            var f = new TFastFourier(null) { SpectrumSize = 16 };
            for (int i = 1; i <= 16; i++) f[i] = i % 2 == 0 ? -1 : 1;
            f.Transform();
            Assert.Equal(f.get_PowerSpec(8), f.PowerMax, 9);
            // the Nyquist line is its own mirror, so it counts once: power 16, amplitude and RMS 1
            Assert.Equal(16.0, f.PowerMax, 9);
            // Each value is rounded to 9 places so that the whole tuple can be compared exactly.
            Assert.Equal((1.0, 1.0, 1.0, 1.0), (Math.Round(f.get_Magnitude(8), 9), Math.Round(f.MagniMax, 9), Math.Round(f.RMS(0, 8), 9), Math.Round(f.get_FourSerCosCoeff(8), 9)));
        }

        [Fact]
        public void WaveletRoundTripAtEveryLevelAndSignalExtensions()
        {
            double[] x = Enumerable.Range(1, 16).Select(i => Math.Sin(i) + i / 4.0).ToArray();
            var w = new TWavelet1D(null) { Size = 16 };
            // The transform works in place on w, so Load restores the input before every pass.
            void Load() { for (int i = 1; i <= 16; i++) w[i] = x[i - 1]; }
            // Haar (order 1) needs no extension and inverts in every mode; longer wavelets
            // invert exactly with the periodic (wrap) extension
            foreach (var (order, mode) in new[] { (1, TWLSigExtMode.wseZeroPad), (1, TWLSigExtMode.wseSymmetric), (2, TWLSigExtMode.wseWrap), (3, TWLSigExtMode.wseWrap) })
                for (int level = 1; level <= 4; level++)
                {
                    w.Order = order; w.SignalExtMode = mode; Load();
                    w.Transform(level);
                    // The transform must change the last sample, so that the inverse in the next
                    // step has real work to do.
                    Assert.NotEqual(x[15], w[16], 6);
                    w.InverseTransform(level);
                    for (int i = 1; i <= 16; i++) Assert.Equal(x[i - 1], w[i], 9);
                }
            w.Order = 2;
            // first is a lazy query. Distinct().Count() runs it once, setting each mode, reloading
            // and transforming in turn. With order 2, the three extension modes must give three
            // different first coefficients.
            var first = new[] { TWLSigExtMode.wseWrap, TWLSigExtMode.wseZeroPad, TWLSigExtMode.wseSymmetric }
                .Select(m => { w.SignalExtMode = m; Load(); w.Transform(1); return Math.Round(w[1], 9); });
            Assert.Equal(3, first.Distinct().Count());
            // The size 2048 is refused and raises an ESDLError.
            Assert.ThrowsAny<ESDLError>(() => w.Size = 2048);
        }

        [Fact]
        public void KohonenMapFindsTheClusterOfASample()
        {
            var data = new TMatrix(null);
            // Each sample r has two coordinates. Samples 1..10 lie in [0,1)² and samples 11..20
            // lie in [10,11)², which gives two separate clusters.
            data.Resize(2, 20);
            // The fixed seed makes the data the same on every run.
            var rnd = new Random(3);
            for (int r = 1; r <= 20; r++)
            {
                double c = r <= 10 ? 0 : 10;
                data[1, r] = c + rnd.NextDouble(); data[2, r] = c + rnd.NextDouble();
            }
            // A 2×1 grid gives one unit for each cluster.
            var k = new TKohonen(null) { SizeX = 2, SizeY = 1, NrOfTrnSteps = 100 };
            k.TrainData = data;
            int percent = 0;
            // The handler keeps the last reported percentage; a value above 0 shows that training
            // reported progress.
            k.OnFeedback += (s, p) => percent = p;
            k.Trainit();
            Assert.True(percent > 0);
            int ax = 0, ay = 0, bx = 0, by = 0;
            double dist = 0;
            k.ApplyIt(Vec(0.5, 0.5), ref ax, ref ay, ref dist);
            k.ApplyIt(Vec(10.5, 10.5), ref bx, ref by, ref dist);
            // Samples at the two cluster centres must map to different x positions on the grid.
            Assert.NotEqual(ax, bx);
            Assert.ThrowsAny<ESDLError>(() => k.SaveAsXMLFile("k.xml", "id"));
        }

        [Fact]
        public void StraightLinesIntersectionDistanceAngleAndClipping()
        {
            var a = new TSLine(null);
            Assert.True(a.LineFrom2Points(0, 0, 2, 2));
            Assert.Equal(1.0, a.Slope, 12);
            Assert.Equal(3.0, a.CalcY(3), 12);
            // The line through (0,0) and (2,2) is y = x. Its distance from (2,0) is |2-0|/√2 = √2.
            Assert.Equal(Math.Sqrt(2), a.Distance(2, 0), 12);
            var b = new TSLine(null);
            b.LineFromSlopeIcpt(-1, 4);
            // b is y = -x + 4, which meets y = 0 at x = 4 and meets a at (2,2). Slopes of 1 and -1
            // make the lines perpendicular.
            Assert.Equal(4.0, b.CalcX(0), 12);
            double x = 0, y = 0, x2 = 0, y2 = 0;
            Assert.True(a.InterSection(b, ref x, ref y));
            Assert.Equal((2.0, 2.0), (Math.Round(x, 12), Math.Round(y, 12)));
            Assert.Equal(Math.PI / 2, Math.Abs(a.AngleBetweenLines(b)), 9);
            // b becomes the parallel to a through (0,1), which is y = x + 1, so it has no
            // intersection with a.
            b.ParallelLine(0, 1, a);
            Assert.False(a.InterSection(b, ref x, ref y));
            Assert.True(b.ClipBox(-2, -2, 2, 2, ref x, ref y, ref x2, ref y2));
            // y = x + 1 enters the box -2..2 at (-2,-1) and leaves it at (1,2). Min and max are
            // used so that the check does not depend on which end comes first.
            Assert.Equal(new[] { -2.0, -1, 1, 2 }, new[] { Math.Min(x, x2), Math.Min(y, y2), Math.Max(x, x2), Math.Max(y, y2) });
            a.LineFromSlopeIcpt(2, 0);   // through the box's corner (0, 0): the corner once, then the top edge
            Assert.True(a.ClipBox(0, 0, 10, 10, ref x, ref y, ref x2, ref y2));
            Assert.Equal((0.0, 0.0, 5.0, 10.0), (x, y, x2, y2));
        }
    }
}
