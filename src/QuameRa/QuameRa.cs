/*
 * Declares plain data types: a sparse int matrix element holding its column, row and value, a
 * one-member kind enum, and a pivot workspace made of arrays.
 */
using System.Runtime.InteropServices;

namespace QuameRa
{
  /// <summary>One stored element of a sparse int matrix.</summary>
  public struct TSpMatElemInt
  {
    public int colidx;
    public int rowidx;
    public int value;
  }

  public enum MatrixKind : byte
  {
    Standard,
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct PivotWorkspace
  {
    public double[] RowScal;
    public int[] PermIX;
    public double[] Bias;
    public double[][] DummyMat;
  }
}
