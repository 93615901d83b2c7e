/*
 * Declares shared types that have no behaviour of their own. The enums get byte ordinals from 0 in
 * declaration order. A flags enum stores sets of curve-fit errors as bits, a delegate maps an int
 * index to a double, and small structs only hold fields. Nothing here reads or writes these types,
 * so their meaning comes from the code that uses them.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

#nullable disable
namespace CytaRa
{
  public delegate double TCalcDistFunc(int ix);

  public enum TCurveFitError : byte
  {
    cfeXLE0,
    cfeYLE0,
    cfeXEQ0,
    cfeYEQ0,
  }

  /// <summary>
  /// Each flag is 1 shifted left by the matching TCurveFitError ordinal. For example, cfeYEQ0
  /// (ordinal 3) is 8, so any mix of the four errors fits in the values 0 to 15.
  /// </summary>
  [System.Flags]
  [TSetElementType(typeof (TCurveFitError))]
  [Serializable]
  internal enum CurveFitErrorFlags : byte
  {
    cfeXLE0 = 1,
    cfeYLE0 = 2,
    cfeXEQ0 = 4,
    cfeYEQ0 = 8,
  }

  /// <summary>
  /// Auto layout lets the runtime order the fields as it chooses, so these structs cannot be
  /// marshaled to unmanaged code by field position.
  /// </summary>
  [StructLayout(LayoutKind.Auto)]
  internal struct BlockSizeInfo
  {
    public int Size;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct ClusterSettings
  {
    public TClusterMethod ClusterMethod;
    public double alpha;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct FileReadState
  {
    public bool NamObj;
    public bool ClInf;
    public int NFeat;
    public Text InFile;
  }

  public enum TClusterMethod : byte
  {
    cmSingleLink,
    cmCompleteLink,
    cmWard,
    cmAvgLink,
    cmFlexLink,
    cmUpgma,
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct EigenRotationState
  {
    public int RotCnt;
    public double Scale;
    public double[] tarc;
    public double[] EigenVectorBackup;
  }

  public enum TOperator : byte
  {
    opNone,
    opNumber,
    opAdd,
    opSubtract,
    opMultiply,
    opDivide,
    opMod,
    opPower,
    opGT,
    opGE,
    opLT,
    opLE,
    opEQ,
    opNE,
    opOpenParanth,
    opClosedParanth,
    opMinusSign,
    opPlusSign,
    opSine,
    opCosine,
    opTangens,
    opArcSin,
    opArcCos,
    opArcTan,
    opAbs,
    opSign,
    opSqrt,
    opSqr,
    opRound,
    opNDInt,
    opNDQuant,
    opNDDens,
    opPi,
    opTrue,
    opFalse,
    opExp,
    opLn,
    opLg,
    opGauss,
    opRand,
    opFrac,
    opInt,
    opAnd,
    opNot,
    opOr,
    opXor,
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct RangeSelection
  {
    public int HighRow;
    public int LowCol;
    public int HighCol;
    public int Mode;
    public int LowRow;
    public int CovarNCol;
  }

  public enum TImgCompareMode : byte
  {
    icmRed,
    icmBlue,
    icmGreen,
    icmHue,
    icmLightness,
    icmSaturation,
    icmGrayValues,
  }

  public enum TKnnWMode : byte
  {
    kwmGauss,
    kwmAverage,
    kwmMedian,
    kwmLinear,
  }
}
