// The host program's part: it creates the library's classes and uses them.
using System;
using QuameRa;
using ZenlaVex;

class Program
{
    static void Main()
    {
        var m = new TMatrix(null);
        m.Resize(3, 3);
        double[] v = { 2, 1, 0, 1, 3, 1, 0, 1, 4 };
        // v lists the matrix with the first index varying fastest: i = 5 sets m[3, 2] = v[5] = 1.
        // The matrix is symmetric, so reading v the other way round would give the same matrix.
        for (int i = 0; i < 9; i++) m[i % 3 + 1, i / 3 + 1] = v[i];
        // For this matrix the determinant is 2·(3·4 − 1·1) − 1·(1·4 − 1·0) = 18.
        Console.WriteLine("determinant: " + m.Determinant());
        // Invert replaces the entries of m, so the loop below prints the inverse.
        m.Invert();
        for (int r = 1; r <= 3; r++)
            Console.WriteLine("inverse row " + r + ": " + string.Join("  ", m[1, r].ToString("F4"), m[2, r].ToString("F4"), m[3, r].ToString("F4")));

        var vec = new TVector(null);
        vec.Resize(6);
        double[] data = { 3, 1, 4, 1, 5, 9 };
        // The vector is indexed from 1, so data[0] goes to vec[1].
        for (int i = 0; i < data.Length; i++) vec[i + 1] = data[i];
        double mean = 0, variance = 0;
        // MeanVar covers elements 1..6 and returns its results through the ref arguments. The mean
        // of 3, 1, 4, 1, 5, 9 is 23/6 ≈ 3.8333.
        vec.MeanVar(1, 6, ref mean, ref variance);
        Console.WriteLine("vector mean: " + mean.ToString("F4") + "  variance: " + variance.ToString("F4") + "  median: " + vec.Percentile(50, 1, 6));

        var grep = new EvraNix.TGrep(null) { RegExp = "b[0-9]+c" };
        int pos = 0;
        if (grep.MatchString("ab123cd", ref pos)) Console.WriteLine("TGrep match at " + grep.MatchStartPos + ".." + grep.MatchEndPos);
        Console.WriteLine("URL encoded: " + BelmeTo.Units.BelmeTo.URLEncode("it's a b&c"));

        // GetFullPath resolves the name against the current directory, so both PNG files are
        // written there.
        string png = System.IO.Path.GetFullPath("sevenseg.png");
        ShowControl.Run(png);
        Console.WriteLine("seven-segment display written to " + png);

        png = System.IO.Path.GetFullPath("chart.png");
        ShowChart.Run(png);
        Console.WriteLine("chart written to " + png);
    }
}
