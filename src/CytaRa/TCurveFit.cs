/*
 * Accumulates (x, y) points in FData, whose column 1 holds x and column 2 holds y in rows 1 to
 * FNumData, and keeps running sums of powers, reciprocals and logarithms in step with every insert
 * and removal. EnterStatValue and RemoveStatValue are the update path: they change FData, adjust
 * the sums through AdjustSums or the matching subtractions, and clear the cached Kendall and
 * spline validity flags. Means, standard deviations, Pearson correlation, the circle fit and the
 * ANOVA table read only the sums. Rank correlations, the linear, parabolic and polynomial fits,
 * quartiles and moments read the stored rows. ImportASC replaces all data by calling Init and then
 * rebuilding the sums, and ExportAsASC writes the rows in the text layout that ImportASC skips
 * over.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using EvraNix;
using QuameRa;
using ZenlaVex;
using BelsaRel;
using Borland.Delphi;
using Borland.Vcl;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.SysUtils;
using static Borland.Vcl.Units.Math;
using static SDL_univconst.Units.SDL_univconst;

namespace CytaRa
{
 /// curve fitting methods
   public partial class TCurveFit: System.ComponentModel.Component, IDisposable
   {
    // fields
    private TMatrix FData;
    /// <summary>
    /// Count of active rows in FData; rows after it are spare capacity and are never read as data.
    /// </summary>
    private int FNumData;
    /// <summary>
    /// Running sums over all active points, kept current by AdjustSums and reversed by
    /// RemoveStatValue; a trailing q means squared, so sumxq adds x*x per point, and sumDiff adds x
    /// - y.
    /// </summary>
    private double sumx, sumy, sumxq, sumyq, sumxy, sumx2y, sumxy2, sumx3, sumy3, sumx4, sumy4;
    /// <summary>
    /// Reciprocal sums; a point with |x| or |y| at or below 1e-30 contributes uc_MaxReal in place
    /// of the reciprocal, so insert and removal must take the same branch to cancel.
    /// </summary>
    private double sumDiff, SumDiffq, sum1byy, sum1byxy, sum1byyq, sumxbyy, sumybyx, sum1byx, sum1byxq;
    /// <summary>
    /// Logarithmic sums; a point adds to them only when the argument of each Ln is positive, so
    /// these sums may cover fewer points than FNumData.
    /// </summary>
    private double sumlnx, sumlnxlny, sumlnxq, sumylnx, sumxlnx, sumlnxbyy, sumlny, sumlnyq, sumxlny, sumxqlny;
    /// <summary>
    /// Extremes of the active points; Init sets them to +MaxDouble and -MaxDouble, so the first
    /// point entered replaces both and an empty set reports these sentinels.
    /// </summary>
    private double FMinX, FMaxX, FMinY, FMaxY;
    /// <summary>
    /// Error flags are combined with OR as points arrive and are cleared only by Init; removing the
    /// offending point leaves its flag set.
    /// </summary>
    private CurveFitErrorFlags FErrIndic;
    /// <summary>
    /// Pair counts used by Kendall's tau and Kruskal's gamma, valid only while FKendallValid is
    /// true.
    /// </summary>
    private int FKendallConcord, FKendallDiscord, FKendallTies;
    /// <summary>
    /// Validity flags are cleared on every data change so cached rank counts are rebuilt on next
    /// use.
    /// </summary>
    private bool FKendallValid, FSplineValid, FPenSplineValid, FNatural1, FNaturalN;
    /// <summary>
    /// Spline settings; changing them through the setters clears the matching validity flag.
    /// </summary>
    private double FPSplineSmooth, FY1Dash, FYNDash, FPSplineFQ;
    /// <summary>
    /// Spline work vectors, released in Dispose only when they are non-null.
    /// </summary>
    private TVector Spl2Deriv, SplSortedX, SplSortedY;
    /// <summary>
    /// Scratch name and parser state for ParseQuotedName while reading quoted names from an ASC
    /// file; the parsed names are not kept.
    /// </summary>
    private string FVNName;
    private TQuotedStrState FVNState;
    /// <summary>
    /// Makes Dispose run its cleanup at most once.
    /// </summary>
    private bool Disposed_;

    /// <summary>
    /// Adds one point to every running sum and widens the extremes; the caller stores the point and
    /// increments FNumData, and RemoveStatValue mirrors these branches to take the point out again.
    /// </summary>
    internal void AdjustSums(double x, double y)
    {
     if (x < FMinX)
      FMinX = x;
     if (y < FMinY)
      FMinY = y;
     if (x > FMaxX)
      FMaxX = x;
     if (y > FMaxY)
      FMaxY = y;

     sumx = sumx + x;
     sumy = sumy + y;
     sumxq = sumxq + x * x;
     sumyq = sumyq + y * y;
     // Adds x - y to sumDiff, so the sum is of the point differences, e.g. x=5, y=3 adds 2.
     sumDiff = sumDiff + x - y;
     SumDiffq = SumDiffq + (x - y) * (x - y);
     sumxy = sumxy + x * y;
     sumx2y = sumx2y + x * x * y;
     sumxy2 = sumxy2 + y * y * x;
     sumx3 = sumx3 + x * x * x;
     sumy3 = sumy3 + y * y * y;
     sumx4 = sumx4 + x * x * (x * x);
     sumy4 = sumy4 + y * y * (y * y);

     // Reciprocals of y are taken only when |y| exceeds 1e-30; otherwise uc_MaxReal stands in for
     // 1/y and cfeYEQ0 is set.
     if (Math.Abs(y) > 1e-30)
     {
      sum1byy = sum1byy + 1 / y;
      sum1byyq = sum1byyq + 1 / (y * y);
      sumxbyy = sumxbyy + x / y;
      if (Math.Abs(x) > 1e-30)
      {
       sum1byxy = sum1byxy + 1 / x / y;
      }
      else
      {
       // With y usable but x near zero, 1/(x*y) is replaced by uc_MaxReal / y and the x-zero flag
       // is recorded.
       FErrIndic = FErrIndic | CurveFitErrorFlags.cfeXEQ0;
       sum1byxy = sum1byxy + uc_MaxReal / y;
      }
     }
     else
     {
      // Near-zero y: every 1/y term is replaced by uc_MaxReal, e.g. sumxbyy gains x * uc_MaxReal
      // instead of x / y.
      FErrIndic = FErrIndic | CurveFitErrorFlags.cfeYEQ0;
      sum1byy = sum1byy + uc_MaxReal;
      sum1byyq = sum1byyq + uc_MaxReal * uc_MaxReal;
      sumxbyy = sumxbyy + x * uc_MaxReal;
      if (Math.Abs(x) > 1e-30)
       sum1byxy = sum1byxy + uc_MaxReal / x;
      else
      {
       sum1byxy = sum1byxy + uc_MaxReal;
       FErrIndic = FErrIndic | CurveFitErrorFlags.cfeXEQ0;
      }
     }

     // Reciprocals of x follow the same 1e-30 threshold and substitution as those of y.
     if (Math.Abs(x) > 1e-30)
     {
      sum1byx = sum1byx + 1 / x;
      sum1byxq = sum1byxq + 1 / (x * x);
      sumybyx = sumybyx + y / x;
     }
     else
     {
      FErrIndic = FErrIndic | CurveFitErrorFlags.cfeXEQ0;
      sum1byx = sum1byx + uc_MaxReal;
      sum1byxq = sum1byxq + uc_MaxReal * uc_MaxReal;
      sumybyx = sumybyx + y * uc_MaxReal;
     }

     // Ln(x) terms are added only for positive x; for x=-2 none of these sums change and cfeXLE0
     // is set.
     if (x > 0)
     {
      sumlnx = sumlnx + Ln(x);
      sumlnxq = sumlnxq + Ln(x) * Ln(x);
      sumylnx = sumylnx + y * Ln(x);
      sumxlnx = sumxlnx + x * Ln(x);
      // Exactly zero y is tested here, not the 1e-30 threshold, so a tiny nonzero y still adds
      // Ln(x) / y.
      if (y != 0)
      {
       sumlnxbyy = sumlnxbyy + Ln(x) / y;
      }
      else
      {
       FErrIndic = FErrIndic | CurveFitErrorFlags.cfeYEQ0;
      }
      // Ln(x)*Ln(y) needs both positive; a non-positive y leaves sumlnxlny unchanged even when x
      // is valid.
      if (y > 0)
      {
       sumlnxlny = sumlnxlny + Ln(x) * Ln(y);
      }
      else
      {
       FErrIndic = FErrIndic | CurveFitErrorFlags.cfeYLE0;
      }
     }
     else
     {
      FErrIndic = FErrIndic | CurveFitErrorFlags.cfeXLE0;
     }

     // Ln(y) terms are added only for positive y, independently of x.
     if (y > 0)
     {
      sumlny = sumlny + Ln(y);
      sumlnyq = sumlnyq + Ln(y) * Ln(y);
      sumxlny = sumxlny + x * Ln(y);
      sumxqlny = sumxqlny + x * x * Ln(y);
     }
     else
     {
      FErrIndic = FErrIndic | CurveFitErrorFlags.cfeYLE0;
     }
    }

    /// <summary>
    /// Circular mean of one column read as degrees: it sums the sines and cosines of rows 1 to
    /// FNumData and turns their ratio back into an angle. Example: 350 and 10 give sx=0 and
    /// sy&gt;0, so the result is 0 rather than the arithmetic 180.
    /// </summary>
    internal double CalcMeanDegrees(int col)
    {
     double sx = 0.0d;
     double sy;
     sy = 0.0d;
     int FOR_limit = FNumData;
     for (int i = 1; i <= FOR_limit; i++)
     {
      sx = sx + Sin(3.141592653589793 * FData[col, i] / 180.0d);
      sy = sy + Cos(3.141592653589793 * FData[col, i] / 180.0d);
     }
     // ArcTan only covers -90 to 90 degrees, so the signs of sx and sy select the quadrant; 90 and
     // 180 give sx=1, sy=-1, ArcTan gives -45 and adding 180 yields 135.
     double Result = ArcTan(sx / sy) / 3.141592653589793 * 180.0d;
     if (sx < 0)
     {
      if (sy < 0)
       Result = 180.0d + Result;
      else
       Result = 360.0d + Result;
     }
     else
     {
      if (sy < 0)
       Result = 180.0d + Result;
     }

     return Result;
    }

    /// <summary>
    /// Divides the running sum by the count; with no points the division by zero yields a value
    /// that is not a finite number.
    /// </summary>
    internal double GetMeanX()
    {
     double Result;
     if (FNumData > 0)
      Result = sumx / FNumData;
     else
      Result = sumx / FNumData;
     return Result;
    }

    internal double GetMeanXDegrees()
    {
     return CalcMeanDegrees(1);
    }

    internal double GetMeanY()
    {
     double Result;
     if (FNumData > 0)
      Result = sumy / FNumData;
     else
      Result = sumy / FNumData;
     return Result;
    }

    internal double GetMeanYDegrees()
    {
     return CalcMeanDegrees(2);
    }

    /// <summary>
    /// Sample standard deviation from the running sums with divisor n-1, returned as 0 below three
    /// points; Math.Abs keeps rounding from producing a negative root argument. Example: x = 1,2,3
    /// gives (14 - 36/3)/2 = 1, so 1.
    /// </summary>
    internal double GetStdDevX()
    {
     double Result;
     if (FNumData >= 3)
      Result = Sqrt(Math.Abs((sumxq - sumx * sumx / FNumData) / (FNumData - 1)));
     else
      Result = 0;
     return Result;
    }

    internal double GetStdDevY()
    {
     double Result;
     if (FNumData >= 3)
      Result = Sqrt(Math.Abs((sumyq - sumy * sumy / FNumData) / (FNumData - 1)));
     else
      Result = 0;
     return Result;
    }

    /// <summary>
    /// Skewness as computed by FData.SkewKurtSample for column 1 up to row FNumData; the kurtosis
    /// output of the same call is discarded.
    /// </summary>
    internal double GetSkewnessX()
    {
     double Result;
     double sk = 0.0d;
     double ku = 0.0d;
     FData.SkewKurtSample(1, 1, 1, FNumData, ref sk, ref ku);
     Result = sk;
     return Result;
    }

    /// <summary>
    /// Same as the x version but passes column 2, so the y values are used.
    /// </summary>
    internal double GetSkewnessY()
    {
     double Result;
     double sk = 0.0d;
     double ku = 0.0d;
     FData.SkewKurtSample(2, 1, 2, FNumData, ref sk, ref ku);
     Result = sk;
     return Result;
    }

    /// <summary>
    /// Kurtosis from the same SkewKurtSample call; the skewness output is discarded.
    /// </summary>
    internal double GetKurtosisX()
    {
     double Result;
     double sk = 0.0d;
     double ku = 0.0d;
     FData.SkewKurtSample(1, 1, 1, FNumData, ref sk, ref ku);
     Result = ku;
     return Result;
    }

    internal double GetKurtosisY()
    {
     double Result;
     double sk = 0.0d;
     double ku = 0.0d;
     FData.SkewKurtSample(2, 1, 2, FNumData, ref sk, ref ku);
     Result = ku;
     return Result;
    }

    /// <summary>
    /// Mean of x - y over the active points, from sumDiff.
    /// </summary>
    internal double GetMeanDiff()
    {
     double Result;
     if (FNumData > 0)
      Result = sumDiff / FNumData;
     else
      Result = sumDiff / FNumData;
     return Result;
    }

    /// <summary>
    /// Standard deviation of x - y, using the same n-1 formula and three-point minimum as the x and
    /// y versions.
    /// </summary>
    internal double GetStdDevDiff()
    {
     double Result;
     if (FNumData >= 3)
      Result = Sqrt(Math.Abs((SumDiffq - sumDiff * sumDiff / FNumData) / (FNumData - 1)));
     else
      Result = 0;
     return Result;
    }

    /// <summary>
    /// Pearson correlation from the running sums: centered cross sum over the root of the product
    /// of centered square sums. Returns 0 below three points or when either spread is zero.
    /// Example: (1,2),(2,4),(3,6) gives a=2, b=8, cross sum 4, so 4/4 = 1.
    /// </summary>
    internal double GetRxy()
    {
     double Result = 0.0d;
     if (FNumData < 3)
      return Result;
     if (!(sumxq > 0.0d && sumyq > 0.0d))
      return Result;
     double a = sumxq - sumx * sumx / FNumData;
     double b = sumyq - sumy * sumy / FNumData;
     if (!(a != 0.0d && b != 0.0d))
      return Result;
     Result = (sumxy - sumx * sumy / FNumData) / Sqrt(Math.Abs(a * b));
     return Result;
    }

    /// <summary>
    /// Rank counts are cached and recomputed only after the data changed. Ties are not counted;
    /// the difference of concordant and discordant pairs is divided by the pair count n(n-1)/2.
    /// </summary>
    internal double GetKendallsTau()
    {
     if (!FKendallValid)
      BasicRankCounts();
     // Below three points the counts stay zero, so n=2 returns 0 while n of 0 or 1 divides zero by
     // zero. Example: n=4 with 5 concordant and 1 discordant pair gives 2*4/4/3 = 0.667.
     return 2.0 * (FKendallConcord - FKendallDiscord) / FNumData / (FNumData - 1);
    }

    internal double GetKruskalGamma()
    {
     if (!FKendallValid)
      BasicRankCounts();
     // Only concordant and discordant pairs enter; if there are none the floating division 0/0
     // gives NaN.
     return (double)(FKendallConcord - FKendallDiscord) / (FKendallConcord + FKendallDiscord);
    }

    // tie handling method seems to be not efficient if there are many successive ties
    internal double GetSpearman()
    {
     double Result = 0.0d;
     if (FNumData < 3)
      return Result;
     TMatrix VA = new TMatrix(null);
     VA.Clone(FData);
     // Two columns are added for the ranks and the row count is cut to FNumData so spare zero rows
     // of FData do not join the sort.
     VA.Resize(VA.NrOfColumns + 2, FNumData);
     // Rows move as a whole when sorted by column 1, so each x rank written next stays with its
     // own y value.
     VA.SortRows(1, true, 1, 1, VA.NrOfColumns, VA.NrOfRows);
     int FOR_limit = FNumData;
     for (int i = 1; i <= FOR_limit; i++)
      VA[3, i] = i;
     // TieCount sums the positional ranks of the current run of equal x values; when the value
     // changes, a run of two or more gets the mean. Example: sorted x 5,5,7 has ranks 1,2,3, which
     // become 1.5,1.5,3.
     double TieCount = VA[3, 1];
     int StartTie = 1;
     int k = 1;
     while (k < FNumData)
     {
      k = k + 1;
      if (VA[1, k] == VA[1, StartTie])
       TieCount = TieCount + VA[3, k];
      else
      {
       if (k > StartTie + 1)
       {
        int FOR_limit1 = k - 1;
        for (int i = StartTie; i <= FOR_limit1; i++)
         VA[3, i] = TieCount / (k - StartTie);
       }
       StartTie = k;
       TieCount = VA[3, k];
      }
     }
     // Closes a run of ties that reaches the last row, which the loop never closes; sorted x 4,6,6
     // ends with StartTie=2 and both 6s get (2+3)/2 = 2.5.
     if (FNumData > StartTie)
     {
      for (int i = StartTie; i <= FNumData; i++)
       VA[3, i] = TieCount / (FNumData - StartTie + 1);
     }
     // Sorting by column 2 reorders rows again; the x ranks in column 3 travel with their rows, so
     // each row pairs its x rank with the y rank assigned next.
     VA.SortRows(2, true, 1, 1, VA.NrOfColumns, VA.NrOfRows);
     FOR_limit = FNumData;
     for (int i = 1; i <= FOR_limit; i++)
      VA[4, i] = i;
     TieCount = VA[4, 1];
     StartTie = 1;
     k = 1;
     while (k < FNumData)
     {
      k = k + 1;
      if (VA[2, k] == VA[2, StartTie])
       TieCount = TieCount + VA[4, k];
      else
      {
       if (k > StartTie + 1)
       {
        int FOR_limit1 = k - 1;
        for (int i = StartTie; i <= FOR_limit1; i++)
         VA[4, i] = TieCount / (k - StartTie);
       }
       StartTie = k;
       TieCount = VA[4, k];
      }
     }
     if (FNumData > StartTie)
     {
      for (int i = StartTie; i <= FNumData; i++)
       VA[4, i] = TieCount / (FNumData - StartTie + 1);
     }
     // Sums the squared rank differences per point; identical rankings give 0 and so rho = 1.
     double SqSum = 0.0d;
     FOR_limit = FNumData;
     for (int i = 1; i <= FOR_limit; i++)
      SqSum = SqSum + (VA[3, i] - VA[4, i]) * (VA[3, i] - VA[4, i]);
     // Example with n=3: ranks 1,2,3 against 3,2,1 give SqSum=8 and 1 - 48/24 = -1.
     Result = 1 - 6 * SqSum / (1.0d * FNumData * (FNumData * FNumData - 1));
     VA.Free();
     return Result;
    }

    /// <summary>
    /// 1-based index into the active rows; any index outside 1 to FNumData yields 0 instead of an
    /// error.
    /// </summary>
    internal double GetDataX(int ix)
    {
     double Result;
     if (ix >= 1 && ix <= FNumData)
      Result = FData[1, ix];
     else
      Result = 0;
     return Result;
    }

    internal double GetDataY(int ix)
    {
     double Result;
     if (ix >= 1 && ix <= FNumData)
      Result = FData[2, ix];
     else
      Result = 0;
     return Result;
    }

    /// <summary>
    /// Each spline setting clears FSplineValid so a cached spline cannot be reused with the new
    /// setting.
    /// </summary>
    internal void SetNatural1(bool value)
    {
     FNatural1 = value;
     FSplineValid = false;
    }

    internal void SetNaturalN(bool value)
    {
     FNaturalN = value;
     FSplineValid = false;
    }

    internal void SetY1Dash(double value)
    {
     FY1Dash = value;
     FSplineValid = false;
    }

    internal void SetYNDash(double value)
    {
     FYNDash = value;
     FSplineValid = false;
    }

    /// <summary>
    /// Changing the smoothing factor clears only the penalty spline flag.
    /// </summary>
    internal void SetSplineSmoothing(double value)
    {
     FPSplineSmooth = value;
     FPenSplineValid = false;
    }

    /// <summary>
    /// Counts every pair i&lt;k by the sign of (y difference)/(x difference): positive is
    /// concordant, negative discordant, zero a tie. Pairs with equal x are skipped entirely. This
    /// is O(n squared) and is cached by setting FKendallValid, also when fewer than three points
    /// leave all counts at zero.
    /// </summary>
    internal void BasicRankCounts()
    {
     FKendallConcord = 0;
     FKendallDiscord = 0;
     FKendallTies = 0;
     if (FNumData >= 3)
     {
      double x;
      double y;
      double xp;
      int FOR_limit = FNumData - 1;
      for (int i = 1; i <= FOR_limit; i++)
      {
       int FOR_limit1 = FNumData;
       for (int k = i + 1; k <= FOR_limit1; k++)
       {
        y = FData[2, i] - FData[2, k];
        x = FData[1, i] - FData[1, k];
        if (x != 0)
        {
         xp = y / x;
         if (xp > 0)
          FKendallConcord = FKendallConcord + 1;
         if (xp < 0)
          FKendallDiscord = FKendallDiscord + 1;
         if (xp == 0)
          FKendallTies = FKendallTies + 1;
        }
       }
      }
     }
     FKendallValid = true;
    }

    /// <summary>
    /// FData starts with two columns and room for 1000 rows; FData must exist before Init because
    /// Init fills it with zeros. Splines default to natural ends and smoothing 0.5.
    /// </summary>
    public TCurveFit(System.ComponentModel.Component AOwner)
    {
     TComponentHelper.Create(this, AOwner);
     this.FData = new TMatrix(null);
     this.FData.Resize(2, 1000);
     this.FKendallConcord = 0;
     this.FKendallDiscord = 0;
     this.FKendallTies = 0;
     this.FKendallValid = false;
     this.FSplineValid = false;
     this.FPenSplineValid = false;
     this.FPSplineSmooth = 0.5d;
     this.FNatural1 = true;
     this.FNaturalN = true;
     this.FY1Dash = 0.0d;
     this.FYNDash = 0.0d;
     Init();
    }

    /// <summary>
    /// Releases the spline vectors if they were created and the data matrix, then the base
    /// component, once only.
    /// </summary>
    public virtual void Dispose()
    {
     if (!this.Disposed_)
     {
      this.Spl2Deriv?.Free();
      this.SplSortedX?.Free();
      this.SplSortedY?.Free();
      this.FData.Free();
      base.Dispose();
      this.Disposed_ = true;
     }
    }

    /// <summary>
    /// Releases the component through TObjectHelper.Free.
    /// </summary>
    public void Free()
    {
     TObjectHelper.Free(this);
    }

    /// <summary>
    /// Clears all running sums, the count and the error flags, and zeroes FData while keeping its
    /// current row capacity.
    /// </summary>
    public void Init()
    {
     sumx = 0;
     sumy = 0;
     sumxq = 0;
     sumyq = 0;
     sumxy = 0;
     sumx2y = 0;
     sumxy2 = 0;
     sumx3 = 0;
     sumy3 = 0;
     sumx4 = 0;
     sumy4 = 0;
     sumDiff = 0;
     SumDiffq = 0;
     sum1byy = 0;
     sum1byxy = 0;
     sum1byyq = 0;
     sumxbyy = 0;
     sumybyx = 0;
     sum1byx = 0;
     sum1byxq = 0;
     sumlnx = 0;
     sumlnxlny = 0;
     sumlnxq = 0;
     sumylnx = 0;
     sumxlnx = 0;
     sumlnxbyy = 0;
     sumlny = 0;
     sumlnyq = 0;
     sumxlny = 0;
     sumxqlny = 0;
     FNumData = 0;
     FPSplineFQ = 0;
     FData.Fill(0.0d);
     // Sentinel extremes so that the first AdjustSums call replaces them.
     FMinX = MaxDouble;
     FMaxX = -MaxDouble;
     FMinY = MaxDouble;
     FMaxY = -MaxDouble;
     FErrIndic = 0;
    }

    // enter Data and recalc statistics
    public void EnterStatValue(double x, double y)
    {
     // The matrix grows by 1000 rows whenever the new point would not fit; then the sums are
     // updated, the count is incremented and the row is stored.
     if (FNumData + 1 > FData.NrOfRows)
      FData.Resize(2, FData.NrOfRows + 1000);
     // Sums are updated before the count changes; AdjustSums does not read FNumData, so the order
     // does not change the sums.
     AdjustSums(x, y);
     FNumData = FNumData + 1;
     FData[1, FNumData] = x;
     FData[2, FNumData] = y;
     // Any new point makes cached spline and Kendall results stale.
     FSplineValid = false;
     FKendallValid = false;
     FPenSplineValid = false;
    }

    // remove Data sequence ix and recalc statistics
    public void RemoveStatValue(int ix)
    {
     double x;
     double y;
     // An index outside 1 to NumData changes no data, but the caches below are still invalidated.
     if (ix >= 1 && ix <= NumData)
     {
      // The point's terms are subtracted through the same branches AdjustSums used to add them, so
      // each sum returns to its earlier value apart from rounding; error flags stay set.
      x = FData[1, ix];
      y = FData[2, ix];
      sumx = sumx - x;
      sumy = sumy - y;
      sumxq = sumxq - x * x;
      sumyq = sumyq - y * y;
      sumDiff = sumDiff - (x - y);
      SumDiffq = SumDiffq - (x - y) * (x - y);
      sumxy = sumxy - x * y;
      sumx2y = sumx2y - x * x * y;
      sumxy2 = sumxy2 - y * y * x;
      sumx3 = sumx3 - x * x * x;
      sumy3 = sumy3 - y * y * y;
      sumx4 = sumx4 - x * x * (x * x);
      sumy4 = sumy4 - y * y * (y * y);

      if (Math.Abs(y) > 1e-30)
      {
       sum1byy = sum1byy - 1 / y;
       sum1byyq = sum1byyq - 1 / (y * y);
       sumxbyy = sumxbyy - x / y;
       if (Math.Abs(x) > 1e-30)
        sum1byxy = sum1byxy - 1 / x / y;
       else
        sum1byxy = sum1byxy - uc_MaxReal / y;
      }
      else
      {
       sum1byy = sum1byy - uc_MaxReal;
       sum1byyq = sum1byyq - uc_MaxReal * uc_MaxReal;
       sumxbyy = sumxbyy - x * uc_MaxReal;
       if (Math.Abs(x) > 1e-30)
        sum1byxy = sum1byxy - uc_MaxReal / x;
       else
        sum1byxy = sum1byxy - uc_MaxReal;
      }

      if (Math.Abs(x) > 1e-30)
      {
       sum1byx = sum1byx - 1 / x;
       sum1byxq = sum1byxq - 1 / (x * x);
       sumybyx = sumybyx - y / x;
      }
      else
      {
       sum1byx = sum1byx - uc_MaxReal;
       sum1byxq = sum1byxq - uc_MaxReal * uc_MaxReal;
       sumybyx = sumybyx - y * uc_MaxReal;
      }

      if (x > 0)
      {
       sumlnx = sumlnx - Ln(x);
       sumlnxq = sumlnxq - Ln(x) * Ln(x);
       sumylnx = sumylnx - y * Ln(x);
       sumxlnx = sumxlnx - x * Ln(x);
       if (y != 0)
        sumlnxbyy = sumlnxbyy - Ln(x) / y;
       if (y > 0)
        sumlnxlny = sumlnxlny - Ln(x) * Ln(y);
      }

      if (y > 0)
      {
       sumlny = sumlny - Ln(y);
       sumlnyq = sumlnyq - Ln(y) * Ln(y);
       sumxlny = sumxlny - x * Ln(y);
       sumxqlny = sumxqlny - x * x * Ln(y);
      }

      // Later rows move up one place to close the gap; with n=4 and ix=2, rows 3 and 4 become rows
      // 2 and 3 and old row 4 stays behind as spare capacity.
      if (ix < FNumData)
      {
       int TO_limit = FNumData;
       for (int i = ix + 1; i <= TO_limit; i++)
       {
        FData[1, i - 1] = FData[1, i];
        FData[2, i - 1] = FData[2, i];
       }
      }

      FNumData = FNumData - 1;
      // The extremes are found again among the points that are left.
      FMinX = MaxDouble;
      FMaxX = -MaxDouble;
      FMinY = MaxDouble;
      FMaxY = -MaxDouble;
      for (int i = 1; i <= FNumData; i++)
      {
       if (FData[1, i] < FMinX)
        FMinX = FData[1, i];
       if (FData[1, i] > FMaxX)
        FMaxX = FData[1, i];
       if (FData[2, i] < FMinY)
        FMinY = FData[2, i];
       if (FData[2, i] > FMaxY)
        FMaxY = FData[2, i];
      }
     }
     FSplineValid = false;
     FKendallValid = false;
     FPenSplineValid = false;
    }

    // calc ANOVA table for a regression equation with NumVars independent variables;
    // if IncludeConst is true then a constant is also part of the model
    public void CalcAnovaReg(int NumVars, bool IncludeConst, ref int dfreg, ref int dfres, ref int dftotal, ref double SSE, ref double SSR, ref double SST, ref double MSE, ref double MSR, ref double F)
    {
     dfreg = NumVars;

     double ym;
     if (IncludeConst)
     {
      dftotal = FNumData - 1;
      ym = sumx / FNumData;
     }
     else
     {
      dftotal = FNumData;
      ym = 0;
     }
     dfres = dftotal - dfreg;

     SSE = SumDiffq;
     SSR = sumyq - 2 * ym * sumy + FNumData * (ym * ym);
     SST = sumxq - 2 * ym * sumx + FNumData * (ym * ym);

     MSE = SSE / dfres;
     MSR = SSR / dfreg;
     if (MSR == 0)
      F = 0;
     else if (MSE == 0)
      F = 1e10;
     else
      F = MSR / MSE;
    }

    // calc some statistics
    public void CalcStatistics(ref int NumData, ref double MeanX, ref double MeanY, ref double StdevX, ref double StdevY, ref double MeanDiff, ref double StdevDiff, ref double rxy)
    {
     StdevX = 0;
     StdevY = 0;
     StdevDiff = 0;
     rxy = 0;
     MeanX = 0;
     MeanY = 0;
     MeanDiff = 0;
     if (FNumData <= 0)
     {
      NumData = FNumData;
      return;
     }

     MeanX = sumx / FNumData;
     MeanY = sumy / FNumData;
     MeanDiff = sumDiff / FNumData;
     if (FNumData >= 3)
     {
      StdevX = Sqrt(Math.Abs((sumxq - sumx * sumx / FNumData) / (FNumData - 1)));
      StdevY = Sqrt(Math.Abs((sumyq - sumy * sumy / FNumData) / (FNumData - 1)));
      StdevDiff = Sqrt(Math.Abs((SumDiffq - sumDiff * sumDiff / FNumData) / (FNumData - 1)));

      // All-zero x or y values leave rxy at 0 and return early with NumData already set.
      if (sumxq <= 0 || sumyq <= 0)
      {
       rxy = 0;
       NumData = FNumData;
       return;
      }
      double a = sumxq - sumx * sumx / FNumData;
      double b = sumyq - sumy * sumy / FNumData;
      if (a != 0 & b != 0)
       rxy = (sumxy - sumx * sumy / FNumData) / Sqrt(Math.Abs(a * b));
      else
       rxy = 0;
     }

     NumData = FNumData;
    }

    /// <summary>
    /// Algebraic circle fit from the running sums: a, c, d, e and f form a 2x2 system for the
    /// centre (dx, dy), and r is the root of the mean squared distance of the points from that
    /// centre. Example: (1,0),(0,1),(-1,0),(0,-1) gives a=e=f=0, c=d=-8, b=64, centre (0,0) and r =
    /// sqrt(4/4) = 1.
    /// </summary>
    public void CalcCircleFit(ref double r, ref double dx, ref double dy)
    {
     dx = 0;
     dy = 0;
     r = 0;
     if (FNumData < 3)
      throw new ECytaRaError("CalcCircleFit: not enough data points");
     double a = sumxy * FNumData - sumx * sumy;
     double c = sumy * sumy - sumyq * FNumData;
     double d = sumx * sumx - sumxq * FNumData;
     double e = (sumxq + sumyq) * sumy - (sumx2y + sumy3) * FNumData;
     double f = (sumxq + sumyq) * sumx - (sumxy2 + sumx3) * FNumData;
     double b = c * d - a * a;
     // b is n to the fourth times (var x * var y - cov squared), which is zero when all points lie
     // on one line, so no finite circle exists.
     if (b == 0)
      throw new ECytaRaError("CalcCircleFit: radius is infinite");
     dx = (a * e + c * f) / 2 / b;
     dy = (a * f + e * d) / 2 / b;
     r = Sqrt((sumxq + sumyq - 2 * (dx * sumx + dy * sumy) + (dx * dx + dy * dy) * FNumData) / (FNumData));
    }

    /// <summary>
    /// Throws ESDLError with the message from GetLightEdMsg on every call; no fit is computed and
    /// the outputs keep their incoming values.
    /// </summary>
    public void CalcExponentialFit(ref double k0, ref double k1, ref double FitQual)
    {
     throw new ESDLError(Units.CytaRa.GetLightEdMsg("TCurveFit.CalcExponentialFit"));
    }

    public void CalcGaussFit(ref double k0, ref double k1, ref double k2, ref double FitQual)
    {
     throw new ESDLError(Units.CytaRa.GetLightEdMsg("TCurveFit.CalcGaussFit"));
    }

    public void CalcHoerlFit(ref double k0, ref double k1, ref double k2, ref double FitQual)
    {
     throw new ESDLError(Units.CytaRa.GetLightEdMsg("TCurveFit.CalcHoerlFit"));
    }

    /// <summary>
    /// Least-squares line y = k*x + d on deviations from the means; both means come from
    /// FData.MeanVar and its second output is discarded into MeanDiff.
    /// </summary>
    public void CalcLinFit(ref double k, ref double d, ref double FitQual)
    {
     k = 0;
     d = 0;
     FitQual = 0;
     if (FNumData < 2)
      throw new ECytaRaError("CalcLinFit: not enough data points");
     double MeanX = 0.0d;
     double den;
     double a;
     double sumsqx;
     double sumsqy;
     double MeanY = 0.0d;
     double MeanDiff = 0.0d;
     FData.MeanVar(1, 1, 1, FNumData, ref MeanX, ref MeanDiff);
     FData.MeanVar(2, 1, 2, FNumData, ref MeanY, ref MeanDiff);
     double sx;
     double sy;
     sy = 0;
     sx = 0;
     sumsqx = 0;
     sumsqy = 0;
     a = 0;
     int FOR_limit = FNumData;
     for (int i = 1; i <= FOR_limit; i++)
     {
      // Here sy sums x deviations, sx sums y deviations, sumsqy sums squared x deviations and
      // sumsqx squared y deviations; sy and sx are near zero because the values are centered.
      sy = sy + FData[1, i] - MeanX;
      sx = sx + FData[2, i] - MeanY;
      sumsqy = sumsqy + (FData[1, i] - MeanX) * (FData[1, i] - MeanX);
      sumsqx = sumsqx + (FData[2, i] - MeanY) * (FData[2, i] - MeanY);
      a = a + (FData[1, i] - MeanX) * (FData[2, i] - MeanY);
     }
     // den is zero when all x are equal; then k, d and FitQual stay 0 and no exception is raised.
     // Example: (1,2),(2,4),(3,6) gives sumsqy=2, a=4, den=6, k=12/6=2 and d = 0 - 4 + 4 = 0.
     den = sumsqy * FNumData - sy * sy;
     if (den != 0)
     {
      k = (a * FNumData - sy * sx) / den;
      d = (sumsqy * sx - sy * a) / den - k * MeanX + MeanY;
      den = sumsqx - sx * sx / FNumData;
      // FitQual is the explained share of the y spread, close to k*a/sumsqx; the example gives 8/8
      // = 1, and constant y makes it 1.
      if (den != 0)
       FitQual = (d * sx + k * a - sx * sx / FNumData) / den;
      else
       FitQual = 1;
     }
    }

    public void CalcLogFit(ref double k0, ref double k1, ref double FitQual)
    {
     throw new ESDLError(Units.CytaRa.GetLightEdMsg("TCurveFit.CalcLogFit"));
    }

    public void CalcPowerFit(ref double k0, ref double k1, ref double FitQual)
    {
     throw new ESDLError(Units.CytaRa.GetLightEdMsg("TCurveFit.CalcPowerFit"));
    }

    /// <summary>
    /// Least-squares parabola on centered x and y: the normal equations are reduced by elimination
    /// to the quadratic term a, then the linear term b and the constant c, which are expanded back
    /// to uncentered coefficients.
    /// </summary>
    public void CalcParabolFit(ref double k0, ref double k1, ref double k2, ref double FitQual)
    {
     k0 = 0;
     k1 = 0;
     k2 = 0;
     FitQual = 0;
     if (FNumData < 3)
      throw new ECytaRaError("CalcParabolFit: not enough data points") ;
     double MeanDiff = 0.0d;
     double MeanX = 0.0d;
     double MeanY = 0.0d;
     FData.MeanVar(1, 1, 1, FNumData, ref MeanX, ref MeanDiff);
     FData.MeanVar(2, 1, 2, FNumData, ref MeanY, ref MeanDiff);
     double sx, sy, sx2, sxy, sxym, sx2y, sx3, sx4;
     sy = 0;
     sx = 0;
     sx2 = 0;
     sxy = 0;
     sxym = 0;
     sx2y = 0;
     sx3 = 0;
     sx4 = 0;
     int FOR_limit = FNumData;
     for (int i = 1; i <= FOR_limit; i++)
     {
      // sy, sx2, sx3 and sx4 are powers of x deviations, sx and sxy are the sum and squared sum of
      // y deviations, sxym and sx2y are cross sums with the y deviations.
      sy = sy + FData[1, i] - MeanX;
      sx = sx + FData[2, i] - MeanY;
      sx2 = sx2 + (FData[1, i] - MeanX) * (FData[1, i] - MeanX);
      sxy = sxy + (FData[2, i] - MeanY) * (FData[2, i] - MeanY);
      sxym = sxym + (FData[1, i] - MeanX) * (FData[2, i] - MeanY);
      sx2y = sx2y + (FData[1, i] - MeanX) * (FData[1, i] - MeanX) * (FData[2, i] - MeanY);
      sx3 = sx3 + (FData[1, i] - MeanX) * (FData[1, i] - MeanX) * (FData[1, i] - MeanX);
      sx4 = sx4 + (FData[1, i] - MeanX) * (FData[1, i] - MeanX) * (FData[1, i] - MeanX) * (FData[1, i] - MeanX);
     }
     double aa = sx2 * FNumData - sy * sy;
     double bb = FNumData * sx2y - sx2 * sx;
     double cc = FNumData * sx3 - sy * sx2;
     double dd = sxym * FNumData - sy * sx;
     double ee = FNumData * sx4 - sx2 * sx2;
     double a;
     // A zero elimination determinant sets the quadratic term to 0 instead of dividing by zero; a
     // zero aa likewise sets the linear term to 0.
     if (aa * ee != cc * cc)
      a = (aa * bb - cc * dd) / (aa * ee - cc * cc);
     else
      a = 0;
     double b;
     if (aa != 0)
      b = (dd - cc * a) / aa;
     else
      b = 0;
     double c = (sx - b * sy - a * sx2) / FNumData;
     k2 = a;
     // Expanding a(x-m)^2 + b(x-m) + c gives linear term b - 2am and constant c + a*m^2 - b*m,
     // plus MeanY for the y shift. Example: y = x squared at -1,0,1 gives a=1, b=0, c=-2/3, so
     // k2=1, k1=0, k0=0.
     k1 = b - 2 * a * MeanX;
     k0 = c + a * (MeanX * MeanX) - b * MeanX + MeanY;
     double d = (sxy - sx * sx / FNumData);
     // FitQual is the explained share of the centered y sum of squares and is set to 1 when y does
     // not vary; the example gives (2/3)/(2/3) = 1.
     if (d != 0)
      FitQual = (c * sx + b * sxym + a * sx2y - sx * sx / FNumData) / d;
     else
      FitQual = 1;
    }

    /// <summary>
    /// Builds a design matrix with one row per point, columns 1 to nOrder holding x to the powers 1
    /// to nOrder and the last column holding 1, and passes it with the y values to MultiLinRegI.
    /// kArray must have room for indices 0 to nOrder: index 0 receives the constant, index i the
    /// x^i coefficient. The result is MultiLinRegI's return value.
    /// </summary>
    public bool CalcPolyFit(byte nOrder, ref double[] kArray, ref double FitQual, ref bool NearSingular)
    {
     bool Result = false;
     TMatrix a = new TMatrix(null);
     a.Resize(nOrder + 1, FNumData);
     TVector aleft = new TVector(null);
     aleft.NrOfElem = FNumData;
     TVector kalpha = new TVector(null);
     kalpha.NrOfElem = nOrder + 1;
     TVector eval = new TVector(null);
     eval.NrOfElem = nOrder + 1;
     double x1;
     double y;
     double ysq;
     double gletysq;
     double itsqrt;
     double sumyyfit;
     int FOR_limit = FNumData;
     for (int k = 1; k <= FOR_limit; k++)
     {
      aleft[k] = FData[2, k];
      x1 = 1.0d;
      int FOR_limit1 = nOrder;
      for (int i = 1; i <= FOR_limit1; i++)
      {
       x1 = x1 * FData[1, k];
       a[i, k] = x1;
      }
      a[nOrder + 1, k] = 1.0d;
     }

     Result = Units.CytaRa.MultiLinRegI(a, aleft, kalpha, eval, ref NearSingular);

     y = 0;
     ysq = 0;
     gletysq = 0;
     itsqrt = 0;
     sumyyfit = 0;
     double isqrt = 0;
     FOR_limit = FNumData;
     // The fitted value of each point is rebuilt from kalpha; y, gletysq, isqrt, itsqrt and
     // sumyyfit collect the sums of y squared, fit squared, y, fit and y times fit.
     for (int k = 1; k <= FOR_limit; k++)
     {
      ysq = kalpha[nOrder + 1];
      x1 = 1.0d;
      int FOR_limit2 = nOrder;
      for (int i = 1; i <= FOR_limit2; i++)
      {
       x1 = x1 * FData[1, k];
       ysq = ysq + kalpha[i] * x1;
      }
      y = y + FData[2, k] * FData[2, k];
      gletysq = gletysq + ysq * ysq;
      isqrt = isqrt + FData[2, k];
      itsqrt = itsqrt + ysq;
      sumyyfit = sumyyfit + FData[2, k] * ysq;
     }

     // FitQual is the square of the Pearson correlation between observed and fitted y, set to 0
     // when either has no spread.
     if (y > 0 && gletysq > 0)
     {
      double aa = y - isqrt * isqrt / FNumData;
      double bb = gletysq - itsqrt * itsqrt / FNumData;
      if (aa != 0 && bb != 0)
       x1 = (sumyyfit - isqrt * itsqrt / FNumData) / Sqrt(Math.Abs(aa * bb));
      else
       x1 = 0;
     }
     else
      x1 = 0;
     FitQual = x1 * x1;
     FOR_limit = nOrder;
     for (int k = 1; k <= FOR_limit; k++)
      kArray[k] = kalpha[k];
     kArray[0] = kalpha[nOrder + 1];

     aleft.Free();
     kalpha.Free();
     eval.Free();
     a.Free();
     return Result;
    }

    // polynomial fit on the x values centered at XShift (mean of x if XShift is 0)
    // and scaled by their standard deviation.
    // We get   y = k0 + k1(x-x')^1 + k2(x-x')^2 ...
    // (indices for k start here with zero instead of 1 as usual)
    public bool CalcCenteredPolyFit(byte nOrder, ref double[] kArray, ref double XShift, ref double FitQual, ref bool NearSingular)
    {
     bool Result = false;
     TMatrix a = new TMatrix(null);
     a.Resize(nOrder + 1, FNumData);
     TVector aleft = new TVector(null);
     aleft.NrOfElem = FNumData;
     TVector kalpha = new TVector(null);
     kalpha.NrOfElem = nOrder + 1;
     TVector eval = new TVector(null);
     eval.NrOfElem = nOrder + 1;
     double xlin = 0.0d;
     double Scale;
     double Var = 0.0d;
     if (XShift == 0)
     {
      FData.MeanVar(1, 1, 1, FNumData, ref XShift, ref Var);
     }
     else
      FData.MeanVar(1, 1, 1, FNumData, ref xlin, ref Var);
     Scale = Sqrt(Var);
     if (Scale == 0)
      Scale = 1;
     double x1;
     double y;
     double ysq;
     double gletysq = 0.0d;
     double itsqrt;
     double isqrt;
     double sumyyfit;
     double ym = 0.0d;
     // Only ym is used from this call; gletysq holds the discarded second output until it is reset
     // before the fit-quality sums.
     FData.MeanVar(2, 1, 2, FNumData, ref ym, ref gletysq);
     int FOR_limit = FNumData;
     for (int k = 1; k <= FOR_limit; k++)
     {
      aleft[k] = FData[2, k] - ym;
      x1 = 1.0d;
      int FOR_limit1 = nOrder;
      for (int i = 1; i <= FOR_limit1; i++)
      {
       x1 = x1 * (FData[1, k] - XShift) / Scale;
       a[i, k] = x1;
      }
      // Column nOrder+1 holds the constant term, as in CalcPolyFit.
      a[nOrder + 1, k] = 1.0d;
     }

     Result = Units.CytaRa.MultiLinRegI(a, aleft, kalpha, eval, ref NearSingular);

     y = 0;
     ysq = 0;
     gletysq = 0;
     itsqrt = 0;
     isqrt = 0;
     sumyyfit = 0;
     double x2;
     double z;
     xlin = Scale;
     FOR_limit = FNumData;
     for (int k = 1; k <= FOR_limit; k++)
     {
      ysq = kalpha[nOrder + 1];
      x1 = 1.0d;
      int FOR_limit2 = nOrder;
      for (int i = 1; i <= FOR_limit2; i++)
      {
       x1 = x1 * (FData[1, k] - XShift) / Scale;
       ysq = ysq + kalpha[i] * x1;
      }
      y = y + (FData[2, k] - ym) * (FData[2, k] - ym);
      gletysq = gletysq + ysq * ysq;
      isqrt = isqrt + FData[2, k] - ym;
      itsqrt = itsqrt + ysq;
      sumyyfit = sumyyfit + (FData[2, k] - ym) * ysq;
     }

     // FitQual is the squared correlation between centered y and fitted values, as in CalcPolyFit.
     if (y > 0 && gletysq > 0)
     {
      x1 = y - isqrt * isqrt / FNumData;
      x2 = gletysq - itsqrt * itsqrt / FNumData;
      if (x1 != 0 && x2 != 0)
       z = (sumyyfit - isqrt * itsqrt / FNumData) / Sqrt(Math.Abs(x1 * x2));
      else
       z = 0;
     }
     else z = 0;

     FitQual = z * z;
     FOR_limit = nOrder;
     // Dividing by Scale to the power k undoes the scaling: with Scale=2, kalpha[1]=4 and
     // kalpha[2]=8 give kArray[1]=2 and kArray[2]=2; the y mean is added back to the constant.
     for (int k = 1; k <= FOR_limit; k++)
     {
      kArray[k] = kalpha[k] / xlin;
      xlin = xlin * Scale;
     }
     kArray[0] = kalpha[nOrder + 1] + ym;

     aleft.Free();
     kalpha.Free();
     eval.Free();
     a.Free();
     return Result;
    }

    public void CalcReciLinFit(ref double k0, ref double k1, ref double FitQual)
    {
     throw new ESDLError(Units.CytaRa.GetLightEdMsg("TCurveFit.CalcReciLinFit"));
    }

    public void CalcReciLogFit(ref double k0, ref double k1, ref double FitQual)
    {
     throw new ESDLError(Units.CytaRa.GetLightEdMsg("TCurveFit.CalcReciLogFit"));
    }

    public void CalcHyperbolFit(ref double k0, ref double k1, ref double FitQual)
    {
     throw new ESDLError(Units.CytaRa.GetLightEdMsg("TCurveFit.CalcHyperbolFit"));
    }

    public void CalcReciHyperbolFit(ref double k0, ref double k1, ref double FitQual)
    {
     throw new ESDLError(Units.CytaRa.GetLightEdMsg("TCurveFit.CalcReciHyperbolFit"));
    }

    [Browsable(false)]
    public double CorrCoeff
    {
     get
     {
      return GetRxy();
     }
    }

    public double CubicSpline(double x)
    {
     throw new ESDLError(Units.CytaRa.GetLightEdMsg("TCurveFit.CubicSpline"));
    }

    /// <summary>
    /// Default indexer exposed under the name DataX; 1-based like GetDataX.
    /// </summary>
    [IndexerName("DataX")]
    [Browsable(false)]
    public double this[int ix] => GetDataX(ix);

    public double get_DataY(int ix)
    {
     return GetDataY(ix);
    }

    /// <summary>
    /// Writes the header and one tab-separated row per point formatted by strff with Precision.
    /// Returns an empty string on success, or the exception message when opening the file for
    /// writing fails. Only Rewrite and its IOResult are inside the try, so later write errors are
    /// not turned into a message.
    /// </summary>
    public string ExportAsASC(string FName, string Comment, int Precision)
    {
     string Result = "";
     Text f = default;
     AssignFile(ref f, FName);
     try
     {
      Rewrite(f);
      IOResult();
     }
     catch (System.Exception e)
     {
      Result = e.Message;
     }
     if (Result == "")
     {
      // Newlines in the comment become spaces so the comment occupies exactly the first header
      // line; an empty comment writes a default line naming the file.
      Comment = EvraNix.Units.EvraNix.ReplaceCharInString(Comment, '\n', ' ');
      if ((Comment ?? "").Length > 0)
      {
       f.WriteWideString(Comment, 0);
       f.WriteLn();
       IOResult();
      }
      else
      {
       f.WriteWideString("Exported by SDL TCurveFit component: ", 0);
       f.WriteWideString(FName, 0);
       f.WriteLn();
       IOResult();
      }
      // These four lines follow the first line and give the column count, the row count, three
      // attribute flags and the column names.
      f.WriteWideChar('2', 0);
      f.WriteWideChar('\t', 0);
      f.WriteWideString(";nr. of columns", 0);
      f.WriteLn();
      IOResult();
      f.WriteInteger(FNumData, 0);
      f.WriteWideChar('\t', 0);
      f.WriteWideString(";nr. of rows", 0);
      f.WriteLn();
      IOResult();
      f.WriteWideString("FALSE TRUE FALSE", 0);
      f.WriteWideChar('\t', 0);
      f.WriteWideString(";row attributes, column names, row names", 0);
      f.WriteLn();
      IOResult();
      f.WriteWideString("x   y", 0);
      f.WriteLn();
      IOResult();
      int FOR_limit = FNumData;
      for (int i = 1; i <= FOR_limit; i++)
      {
       f.WriteWideString(EvraNix.Units.EvraNix.strff(FData[1, i], 1, Precision), 0);
       f.WriteWideChar('\t', 0);
       f.WriteWideString(EvraNix.Units.EvraNix.strff(FData[2, i], 1, Precision), 0);
       f.WriteLn();
       IOResult();
      }
      CloseFile(f);
      IOResult();
     }
     return Result;
    }

    /// import objects from a asc file, return 0 or exitcode
    public int ImportASC(string FName)
    {
     FileReadState FileState = default;
     int ExitCode;
     char ch;
     string StrVarName = default;
     int NrOfObjects = 0;
     bool NamFeat = false;
     bool Unsupported = false;

     // ReadHeaderOfASC supplies the column count, row count and the flags for class info, column
     // names and row names; a file it marks unsupported is refused with exit code -7.
     ExitCode = SyriTia.Units.SyriTia.ReadHeaderOfASC(FName, ref StrVarName, ref FileState.NFeat, ref NrOfObjects, ref FileState.ClInf, ref NamFeat, ref FileState.NamObj, ref Unsupported);
     if (ExitCode == 0 & Unsupported)
      ExitCode = -7;
     if (ExitCode == 0)
     {
      // Only two-column files fit this component; any other count raises an exception instead of
      // returning an exit code.
      if (FileState.NFeat != 2)
       throw new ECytaRaError("TCurveFit.ImportASC: number of columns must be 2 (is actually " + FileState.NFeat + ").") ;
      AssignFile(ref FileState.InFile, FName);
      Reset(FileState.InFile);
      IOResult();
      // skip the header lines
      for (int i = 1; i <= 4; i++)
      {
       FileState.InFile.ReadWideString();
       FileState.InFile.ReadLn();
       IOResult();
      }
      // The old data and sums are cleared, then the storage is resized to exactly the number of
      // rows in the file, so NumData becomes that row count once the import succeeds.
      Init();
      FData.Resize(2, NrOfObjects);

      // Each column name is consumed character by character until ParseQuotedName reports it
      // complete or the file ends; the names are not stored.
      if (NamFeat)
      {
       int FOR_limit = FileState.NFeat;
       for (int i = 1; i <= FOR_limit; i++)
       {
        FVNState = default(TQuotedStrState);
        FVNName = "";
        bool AtEnd;
        do
        {
         ch = FileState.InFile.ReadWideChar();
         IOResult();
         if (EvraNix.Units.EvraNix.ParseQuotedName(ch, '"', ref FVNName, ref FVNState))
          break;
         AtEnd = FileState.InFile.Eof();
         IOResult();
        } while (!AtEnd);
       }
      }

      int ObjNum = 0;
      // Rows are read in order and reading stops at the first nonzero code from ReadAscObject,
      // whose -5 or -6 becomes the return value.
      while (ExitCode == 0 && ObjNum < NrOfObjects)
      {
       ObjNum++;
       ExitCode = ReadAscObject(ref FileState, ObjNum);
      }
      CloseFile(FileState.InFile);
      IOResult();
     }
     // Sums are only rebuilt after a complete read; after a failure FData holds partly read values
     // while FNumData stays 0.
     if (ExitCode == 0)
     {
      // After the Resize above NrOfRows equals the file's row count, so this loop covers exactly
      // the imported points.
      int FOR_limit = FData.NrOfRows;
      for (int i = 1; i <= FOR_limit; i++)
       AdjustSums(FData[1, i], FData[2, i]);
      FNumData = FData.NrOfRows;
     }
     // Caches are invalidated whether or not the import succeeded.
     FSplineValid = false;
     FPenSplineValid = false;
     FKendallValid = false;
     return ExitCode;
    }

    // read class info, name and values of one object (row) of an asc file
    private int ReadAscObject(ref FileReadState FileState, int ObjNum)
    {
     int Result = 0;
     if (FileState.ClInf)
     {
      try
      {
       FileState.InFile.ReadFloat();
       IOResult();
      }
      catch (System.Exception)
      {
       Result = -5;
      }
     }
     if (Result == 0 && FileState.NamObj)
     {
      FVNState = default(TQuotedStrState);
      FVNName = "";
      bool AtEnd;
      do
      {
       char ch = FileState.InFile.ReadWideChar();
       IOResult();
       if (EvraNix.Units.EvraNix.ParseQuotedName(ch, '"', ref FVNName, ref FVNState))
        break;
       AtEnd = FileState.InFile.Eof();
       IOResult();
      } while (!AtEnd);
     }
     if (Result == 0)
     {
      int col = 0;
      while (col < FileState.NFeat && Result == 0)
      {
       col++;
       try
       {
        double value = FileState.InFile.ReadFloat();
        IOResult();
        if (col <= 2)
         FData[col, ObjNum] = value;
       }
       catch (System.Exception)
       {
        Result = -6;
       }
      }
     }
     return Result;
    }

    [Browsable(false)]
    public double KendallsTau => GetKendallsTau();

    [Browsable(false)]
    public double KruskalGamma => GetKruskalGamma();

    /// <summary>
    /// With no points the extremes report the Init sentinels, +MaxDouble for minima and -MaxDouble
    /// for maxima.
    /// </summary>
    [Browsable(false)]
    public double MinX => FMinX;

    [Browsable(false)]
    public double MaxX => FMaxX;

    [Browsable(false)]
    public double MinY => FMinY;

    [Browsable(false)]
    public double MaxY => FMaxY;

    [Browsable(false)]
    public double MeanDiff => GetMeanDiff();

    [Browsable(false)]
    public double MeanX => GetMeanX();

    [Browsable(false)]
    public double MeanY => GetMeanY();

    // mean of the x values taken as angles in degrees (from the sums of sine and cosine), the result is between 0 and 360 degree
    [Browsable(false)]
    public double MeanAngleX => GetMeanXDegrees();

    // mean of the y values taken as angles in degrees (from the sums of sine and cosine), the result is between 0 and 360 degree
    [Browsable(false)]
    public double MeanAngleY => GetMeanYDegrees();

    // nr of active data items
    [Browsable(false)]
    public int NumData => FNumData;

    /// <summary>
    /// Quartiles of the x column as computed by FData.Quartiles; its boolean result is passed
    /// through.
    /// </summary>
    public bool QuartilesX(ref double q1, ref double q2, ref double q3)
    {
     return FData.Quartiles(1, 1, 1, FNumData, ref q1, ref q2, ref q3);
    }

    public bool QuartilesY(ref double q1, ref double q2, ref double q3)
    {
     return FData.Quartiles(2, 1, 2, FNumData, ref q1, ref q2, ref q3);
    }

    public double SmoothedSpline(double x, ref double FitQual, ref bool valid)
    {
     throw new ESDLError(Units.CytaRa.GetLightEdMsg("TCurveFit.SmoothedSpline"));
    }

    /// Spearman rank correlation coefficient;
    /// ties are always handled (method: correction within ties)
    [Browsable(false)]
    public double SpearmanRankCorr => GetSpearman();

    /// smoothing factor for generation of smoothed cubic Splines, PenaltySplines; default is 0.5
    /// a value 0 results in a singular matrix equation
    /// if SplineSmoothingFactor > 1 this may result in singular equations
    [Browsable(false)]
    public double SplineSmoothingFactor
    {
     // Setting the factor goes through SetSplineSmoothing so the penalty spline cache is cleared.
     get => FPSplineSmooth;
     set => SetSplineSmoothing(value);
    }

    // derivative of slope at y1 (normally: 2nd derivative is zero at y1), no influence if Natural is true
    [Browsable(false)]
    public double SplineDerivY1
    {
     get => FY1Dash;
     // Setters route through methods that clear FSplineValid.
     set => SetY1Dash(value);
    }

    // derivative of slope at yn (normally: 2nd derivative is zero at yn), no influence if Natural is true
    [Browsable(false)]
    public double SplineDerivYN
    {
     get => FYNDash;
     set => SetYNDash(value);
    }

    // second derivative of spline fit is zero at first point
    [Browsable(false)]
    public bool SplineNatural1
    {
     get => FNatural1;
     set => SetNatural1(value);
    }

    // second derivative of spline fit is zero at last point
    [Browsable(false)]
    public bool SplineNaturalN
    {
     get => FNaturalN;
     set => SetNaturalN(value);
    }

    [Browsable(false)]
    public double SkewnessX => GetSkewnessX();

    [Browsable(false)]
    public double SkewnessY => GetSkewnessY();

    [Browsable(false)]
    public double KurtosisX => GetKurtosisX();

    [Browsable(false)]
    public double KurtosisY => GetKurtosisY();

    [Browsable(false)]
    public double StdDevX => GetStdDevX();

    [Browsable(false)]
    public double StdDevY => GetStdDevY();

    [Browsable(false)]
    public double StdDevDiff => GetStdDevDiff();
   }
}
