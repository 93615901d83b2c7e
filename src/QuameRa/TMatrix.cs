using System;
using System.IO;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

using BelsaRel;
using GARLETOR_univconst;
using GarveVan;
using ZenlaVex;
namespace QuameRa
{
	// Contains component TMatrix for dynamic matrix arrays

	[TUnitNameAttribute("QuameRa")]
	public partial class TMatrix : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IVclComponent, Borland.Vcl.IVclPersistent
	{
		// fields
		internal double[][] Mat;
		/// <summary>
		/// FNCol and FNRow are the column and row counts and must equal Mat.Length and the length
		/// of every Mat[i]; GetVal, SetVal and every loop in this class trust these counts instead
		/// of the array lengths.
		/// </summary>
		internal int FNCol, FNRow;
		/// <summary>
		/// Label held for the DataID property; no method in this class reads it.
		/// </summary>
		private string FDataID;
		/// <summary>
		/// Two precision slots: slot 0 is used for index 1 or lower, slot 1 for any higher index,
		/// and SetFPrecis keeps stored values within -1 to 25.
		/// </summary>
		private int[] FPrecis;
		/// <summary>
		/// Each event field holds at most one handler, because the add accessors further down
		/// replace the stored delegate instead of combining.
		/// </summary>
		private TNotifyEvent FOnChange;
		private TSortExchgEvent FOnSortExchange;
		private TOnCalcDistanceEvent FOnCalcDist;
		/// <summary>
		/// Set by Dispose so that base.Dispose runs only once per instance.
		/// </summary>
		private bool Disposed_;

		// private
		// ***********************************
		internal double GetVal(int Nc, int Nr) { double result = default(double); if ( Mat != null && Nc >= 1 && Nc <= FNCol && Nr >= 1 && Nr <= FNRow ) result = Mat[Nc - 1][Nr - 1]; else result = 0.0; return result; }
		/// <summary>
		/// A write outside the matrix is dropped without any error. Each accepted write raises
		/// OnChange, so bulk copies built on SetVal, such as Clone and CopyFrom, fire the event
		/// once for every cell.
		/// </summary>
		internal void SetVal(int Nc, int Nr, double Value) { if ( Mat != null && Nc >= 1 && Nc <= FNCol && Nr >= 1 && Nr <= FNRow ) { Mat[Nc - 1][Nr - 1] = Value; Changed(); } }
		internal int GetFPrecis(int ix) { int result = default(int); if ( ix <= 1 ) result = FPrecis[0]; else result = FPrecis[1]; return result; }
		/// <summary>
		/// Clamps before storing: setting 30 with index 2 stores 25 in slot 1, and setting -5 with
		/// index 0 stores -1 in slot 0.
		/// </summary>
		internal void SetFPrecis(int ix, int value) { if ( value < -1 ) value = -1; if ( value > 25 ) value = 25; if ( ix <= 1 ) FPrecis[0] = value; else FPrecis[1] = value; }
		/// <summary>
		/// A value below 1 becomes 1, so this setter never leaves zero columns; Resize keeps the
		/// overlapping block of data and may throw ESDLError past 2000 cells.
		/// </summary>
		internal void SetNCols(int value) { if ( value < 1 ) value = 1; Resize(value, FNRow); }
		/// <summary>
		/// Row counterpart of SetNCols: at least one row is kept and existing cells in the
		/// remaining rows survive.
		/// </summary>
		internal void SetNRows(int value) { if ( value < 1 ) value = 1; Resize(FNCol, value); }
		//

		// protected
		// ***********************************

		internal void SkewKurtIntern(int LowCol, int LowRow, int HighCol, int HighRow, ref double Skewness, ref double Kurtosis, ref int NumData)
		{
			// Below, the variables w to ef will be accessed once or twice only, but the complicated
			// expressions would make horribly incomprehensible C# code if used inline. Thus they are introduced as temporaries
			// so that the code base can be compared with the Delphi source.
			double w, x, y, z, @as, by, df, @do, dx, dy, ed, ee, ef;
			// Both outputs start at zero, so a null Mat returns 0 and 0 and leaves NumData as the
			// caller passed it.
			Skewness = 0.0; Kurtosis = 0.0;
			if ( Mat != null )
			{
				// Bounds are clamped into the matrix and reversed pairs swapped, so the block
				// always holds at least one cell and NumData ends at 1 or more.
				if ( LowCol < 1 ) LowCol = 1; if ( LowCol > FNCol ) LowCol = FNCol; if ( LowRow < 1 ) LowRow = 1; if ( LowRow > FNRow ) LowRow = FNRow; if ( HighCol < 1 ) HighCol = 1; if ( HighCol > FNCol ) HighCol = FNCol; if ( HighRow < 1 ) HighRow = 1; if ( HighRow > FNRow ) HighRow = FNRow; if ( LowRow > HighRow ) GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow ); if ( LowCol > HighCol ) GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol );
				NumData = 0; double a, b; double c = 0.0;
				// First pass sums the block and counts its cells, giving the mean k below.
				for ( int Nc = LowCol; Nc <= HighCol; Nc ++ )
					for ( int Nr = LowRow; Nr <= HighRow; Nr ++ )
					{ b = Mat[Nc - 1][Nr - 1]; c = double.IsFinite( w = c + b ) ? w : throw new System.OverflowException(); NumData = NumData + 1; }
				// Second pass: i collects squared deviations and c the plain sum of deviations,
				// which is near zero but still enters the variance correction used for m.
				double k = double.IsFinite( x = c / NumData ) ? x : throw new System.OverflowException(); double i = 0.0; c = 0.0;
				for ( int Nc = LowCol; Nc <= HighCol; Nc ++ )
					for ( int Nr = LowRow; Nr <= HighRow; Nr ++ )
					{
						// b is the cell's deviation from the mean; a then steps through its
						// square, cube and fourth power, which are added into i, Skewness and
						// Kurtosis in that order.
						b = double.IsFinite( y = Mat[Nc - 1][Nr - 1] - k ) ? y : throw new System.OverflowException();
						c = double.IsFinite( z = c + b ) ? z : throw new System.OverflowException();
						a = double.IsFinite( @as = b * b ) ? @as : throw new System.OverflowException();
						i = double.IsFinite( by = i + a ) ? by : throw new System.OverflowException();
						a = double.IsFinite( df = a * b ) ? df : throw new System.OverflowException();
						// Until normalisation, Skewness holds the sum of cubed deviations and
						// Kurtosis the sum of fourth-power deviations.
						Skewness = double.IsFinite( @do = Skewness + a ) ? @do : throw new System.OverflowException();
						a = double.IsFinite( dx = a * b ) ? dx : throw new System.OverflowException();
						Kurtosis = double.IsFinite( dy = Kurtosis + a ) ? dy : throw new System.OverflowException();
					}
				// With a single cell, or a zero spread, the raw sums remain the result; every
				// deviation is then zero, so both come out as 0.
				if ( NumData > 1 )
				{
					// m is the sample standard deviation, divided by NumData - 1. Cells 1, 2 and 6
					// have mean 3 and squared deviations 4, 1 and 9 summing to 14, so m =
					// sqrt(14/2) ≈ 2.646.
					double m = Borland.Delphi.Units.System.Sqrt( double.IsFinite( ed = ( i - c * c / NumData ) / ( NumData - 1 ) ) ? ed : throw new System.OverflowException() );
					if ( m != 0f )
					{
						// Skewness is the mean cubed deviation over m cubed. For 1, 2, 6 the cubes
						// -8, -1 and 27 sum to 18, giving 18/3/18.52 ≈ 0.324.
						Skewness = double.IsFinite( ee = Skewness / NumData / m / m / m ) ? ee : throw new System.OverflowException();
						// Kurtosis is the mean fourth-power deviation over m to the fourth, minus
						// 3. For 1, 2, 6 the fourth powers 16, 1 and 81 sum to 98, so 98/3/49 - 3
						// ≈ -2.333.
						Kurtosis = double.IsFinite( ef = Kurtosis / NumData / ( m * m * ( m * m ) ) - 3 ) ? ef : throw new System.OverflowException();
					}
				}
			}
		}

		/// <summary>
		/// Relays each exchange made by SortCols (ExchgWhat 1, two column numbers, row band) or
		/// SortRows (ExchgWhat 2, two row numbers, column band) to the OnSortExchange handler, so a
		/// caller can repeat the same swaps on parallel data.
		/// </summary>
		protected internal void SortExchange(byte ExchgWhat, int index1, int index2, int first, int last)
		{
			if ( FOnSortExchange != null )
				FOnSortExchange(this, ExchgWhat, index1,
											 index2, first, last);
		}

		// public
		public TMatrix(System.ComponentModel.Component AOwner)
		{
			// FPrecis must exist before anything can read or set Precision.
			FPrecis = new int[ 2 ];
			// Registers the component with its owner through TComponentHelper; AOwner may be null,
			// as with the scratch matrices Determinant creates.
			TComponentHelper.Create(this, AOwner);
			// A new matrix is 1 column by 1 row, with precision slot 0 at 15 and slot 1 at -1.
			FNCol = 1; FNRow = 1; FDataID = ""; FPrecis[0] = 15; FPrecis[1] = -1; // no decimals explicit
			try
			{
				// Same grow-and-copy step as Resize; since Mat is still null nothing is copied,
				// leaving one zero column of one row.
				double[][] NewMat = new double[ System.Math.Max( FNCol, 0 ) ][];
				if ( Mat != null ) Array.Copy( Mat, NewMat, System.Math.Min( Mat.Length, NewMat.Length ) );
				for ( int Ix = 0; Ix < NewMat.Length; Ix ++ )
				{
					double[] Row = new double[ System.Math.Max( FNRow, 0 ) ];
					if ( NewMat[Ix] != null ) Array.Copy( NewMat[Ix], Row, System.Math.Min( NewMat[Ix].Length, Row.Length ) );
					NewMat[Ix] = Row;
				}
				Mat = NewMat;
				for ( int Nc = 1; Nc <= FNCol; Nc ++ )
					for ( int Nr = 1; Nr <= FNRow; Nr ++ )
						Mat[Nc - 1][Nr - 1] = 0.0;
			}
			catch ( System.Exception E )
			{
				// On an allocation failure the underlying exception, unwrapped from
				// RuntimeWrappedException when needed, is stored in LastException, and an
				// EQuameRaError naming the component is thrown in its place. Every catch reporting
				// heap memory in this file follows the same pattern.
				object ExcObj = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
				Borland.Delphi.Units.System.LastException = ExcObj; throw new EQuameRaError(String.Concat("Component \"", get_Name(), "\": not enough memory on heap"));
			}
		}

		/// <summary>
		/// base.Dispose runs at most once; repeated calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if ( !Disposed_ )
			{
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Default indexer, exposed under the name Elem, with 1-based column first and row second.
		/// Reads inherit GetVal's 0.0 for out-of-range cells; writes inherit SetVal's silent drop
		/// and per-write OnChange.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Elem")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public double this[int Nc, int Nr]
		{
			get
			{
				double _ = GetVal(Nc, Nr); return _;
			}
			set
			{
				SetVal(Nc, Nr, value);
			}
		}

		/// <summary>
		/// Adds MatB into this matrix cell by cell and returns true. A null MatB or a different
		/// shape returns false and changes nothing.
		/// </summary>
		public bool Add(TMatrix MatB)
		{
			// adds another matrix of the same size
			int Nr, Nc; bool result = false;
			// Below, the variable m will be accessed twice, but the complicated expression
			// would make horribly incomprehensible C# code if used inline. Thus it is introduced as temporary
			// so that the code base can be compared with the Delphi source.
			double m;

			// If one sum overflows, OverflowException leaves the cells already visited (row by
			// row) updated and OnChange not raised.
			if ( MatB != null && FNCol == MatB.NrOfColumns && FNRow == MatB.NrOfRows )
			{ result = true; for ( Nr = 1; Nr <= FNRow; ++ Nr ) { for ( Nc = 1; Nc <= FNCol; ++ Nc ) { Mat[Nc - 1][Nr - 1] = double.IsFinite( m = Mat[Nc - 1][Nr - 1] + MatB.Mat[Nc - 1][Nr - 1] ) ? m : throw new System.OverflowException(); } } Changed(); }
			else
				result = false;
			return result;
		}

		/// <summary>
		/// Each row is one profile and each column one variable; for rows p and q the distance is
		/// written to both DMat[p, q] and DMat[q, p].
		/// </summary>
		public int CalcDistMat(TDistMode Mode, TMatrix DMat)
		{
			// Calculates the symmetric distance matrix for the profiles in the rows
			// of the instance.  The distance matrix DMat must be resized to NrOfProfiles x NrOfProfiles
			// by the caller of this routine.
			// If Mode = dmUserDef, the user specified the routine FOnCalcDist.
			int Nc, Profile1, Profile2;
			double Dist, a, b, Diff;
			double ed, ee, ef, eg, eh, ei, ej, ek, el, em, en, eo, ep;
			int result = 0;
			// Return codes: -1 when DMat is not square, -2 when its column count differs from this
			// matrix's row count. When both apply, -2 wins, and in either case DMat is left
			// untouched.
			if ( DMat.NrOfRows != DMat.NrOfColumns )
				result = -1;
			if ( FNRow != DMat.NrOfColumns )
				result = -2;
			if ( result == 0 )
			{
				// Only pairs p < q are computed, each written to both triangles. The loop clears
				// every diagonal cell but the last, which is cleared after the loop; with a single
				// row the loop is skipped and only DMat[1,1] is set.
				for ( Profile1 = 1; Profile1 <= FNRow - 1; ++ Profile1 )
				{
					DMat[Profile1 , Profile1] = 0.0;
					for ( Profile2 = Profile1 + 1; Profile2 <= FNRow; ++ Profile2 )
					{
						// A Mode that no case handles leaves the distance at 0.0.
						Dist = 0.0;
						switch ( Mode )
						{
							// dmJaccard gives dot / (|p|² + |q|² - dot). Rows (1,1,0) and (1,0,1)
							// have dot 1 and squared sums 2 and 2, giving 1/3. Two all-zero rows
							// make 0/0, which fails the IsFinite check and throws
							// OverflowException.
							case TDistMode.dmJaccard:
								a = 0.0; b = 0.0; Dist = 0.0;
								for ( Nc = 1; Nc <= FNCol; ++ Nc )
								{
									Dist = double.IsFinite( ed = Dist + this[Nc, Profile1] * this[Nc, Profile2] ) ? ed : throw new System.OverflowException();
									a = double.IsFinite( ee = a + this[Nc, Profile1] * this[Nc, Profile1] ) ? ee : throw new System.OverflowException();
									b = double.IsFinite( ef = b + this[Nc, Profile2] * this[Nc, Profile2] ) ? ef : throw new System.OverflowException();
								}
								Dist = double.IsFinite( eg = Dist / ( a + b - Dist ) ) ? eg : throw new System.OverflowException();
								break;
							// dmManhattan sums absolute differences: rows (1,2) and (4,0) give 3 +
							// 2 = 5.
							case TDistMode.dmManhattan:
								for ( Nc = 1; Nc <= FNCol; ++ Nc )
									Dist = double.IsFinite( ej = Dist + ( double.IsFinite( ei = System.Math.Abs( double.IsFinite( eh = this[Nc, Profile1] - this[Nc, Profile2] ) ? eh : throw new System.OverflowException() ) ) ? ei : throw new System.OverflowException() ) ) ? ej : throw new System.OverflowException();
								break;
							// dmEuclid takes the square root of the summed squared differences:
							// rows (1,2) and (4,0) give sqrt(9 + 4) ≈ 3.606.
							case TDistMode.dmEuclid:
								for ( Nc = 1; Nc <= FNCol; ++ Nc )
								{
									Diff = this[Nc, Profile1] - this[Nc, Profile2];
									Dist = double.IsFinite( ek = Dist + Diff * Diff ) ? ek : throw new System.OverflowException();
								}
								Dist = Borland.Delphi.Units.System.Sqrt( Dist );
								break;
							// dmEuclidSqr keeps the summed squares without the root, 13 for the
							// same two rows.
							case TDistMode.dmEuclidSqr:
								for ( Nc = 1; Nc <= FNCol; ++ Nc )
								{
									Diff = this[Nc, Profile1] - this[Nc, Profile2];
									Dist = double.IsFinite( el = Dist + Diff * Diff ) ? el : throw new System.OverflowException();
								}
								break;
							// dmDice gives 2·dot / (|p|² + |q|²): rows (1,1,0) and (1,0,1) give
							// 2/4 = 0.5. All-zero rows again throw OverflowException.
							case TDistMode.dmDice:
								a = 0.0; b = 0.0; Dist = 0.0;
								for ( Nc = 1; Nc <= FNCol; ++ Nc )
								{
									Dist = double.IsFinite( em = Dist + this[Nc, Profile1] * this[Nc, Profile2] ) ? em : throw new System.OverflowException();
									a = double.IsFinite( en = a + this[Nc, Profile1] * this[Nc, Profile1] ) ? en : throw new System.OverflowException();
									b = double.IsFinite( eo = b + this[Nc, Profile2] * this[Nc, Profile2] ) ? eo : throw new System.OverflowException();
								}
								Dist = double.IsFinite( ep = 2.0 * Dist / ( a + b ) ) ? ep : throw new System.OverflowException();
								break;
							// dmUserDef passes the two row numbers and Dist by reference to
							// OnCalcDistance; without a handler every distance is 0.
							case TDistMode.dmUserDef:
								Dist = 0.0;
								if ( FOnCalcDist != null ) FOnCalcDist(this, Profile1, Profile2, ref Dist);
								break;
						}
						DMat[Profile1 , Profile2] = Dist; DMat[Profile2, Profile1] = Dist;
					}
				}
				DMat[FNRow, FNRow] = 0.0;
			}
			return result;
		}

		/// <summary>
		/// Raises OnChange with this instance as sender when a handler is set. The mutating methods
		/// call it after they finish, and SetVal calls it after every cell.
		/// </summary>
		public void Changed()
		{
			if ( FOnChange != null )
				FOnChange(this);
		}

		/// <summary>
		/// Copies rows FirstRow..LastRow of column Col into DestVec from its element 1, zeroing
		/// DestVec first so unused trailing elements read 0. Bounds and Col are clamped, reversed
		/// bounds swapped, and the span cut to DestVec.NrOfElem: rows 3 to 10 into a 5-element
		/// vector copy rows 3 to 7. A null DestVec does nothing.
		/// </summary>
		public void CopyColToVec(ZenlaVex.TVector DestVec, int Col, int FirstRow, int LastRow)
		{
			int Nr;
			// copies one column [index: Col] of a matrix to vector DestVec
			if ( DestVec != null )
			{ if ( FirstRow < 1 ) FirstRow = 1; if ( LastRow < 1 ) LastRow = 1; if ( FirstRow > FNRow ) FirstRow = FNRow; if ( LastRow > FNRow ) LastRow = FNRow; if ( Col < 1 ) Col = 1; if ( Col > FNCol ) Col = FNCol; if ( FirstRow > LastRow ) GarveVan.Units.GarveVan.ExChange( ref FirstRow, ref LastRow ); if ( LastRow - FirstRow + 1 > DestVec.NrOfElem ) LastRow = FirstRow + DestVec.NrOfElem - 1; DestVec.Fill(0.0); for ( Nr = FirstRow; Nr <= LastRow; ++ Nr ) { DestVec[Nr - FirstRow + 1] = Mat[Col - 1][Nr - 1]; } }
		}

		/// <summary>
		/// Copies the source block so its top-left cell lands at (DestCol, DestRow). Source bounds
		/// are clamped to MatSource and swapped when reversed, but the destination is not clamped;
		/// SetVal drops cells falling outside this matrix. OnChange fires once per copied cell and
		/// once more at the end.
		/// </summary>
		public void CopyFrom(TMatrix MatSource, int SourceColLo, int SourceRowLo, int SourceColHi, int SourceRowHi, int DestCol, int DestRow)
		{
			int Nr, Nc;
			// copies a submatrix from another matrix
			if ( MatSource != null )
			{ if ( SourceColLo < 1 ) SourceColLo = 1; if ( SourceRowLo < 1 ) SourceRowLo = 1; if ( SourceColLo > MatSource.NrOfColumns ) SourceColLo = MatSource.NrOfColumns; if ( SourceRowLo > MatSource.NrOfRows ) SourceRowLo = MatSource.NrOfRows; if ( SourceColHi < 1 ) SourceColHi = 1; if ( SourceRowHi < 1 ) SourceRowHi = 1; if ( SourceColHi > MatSource.NrOfColumns ) SourceColHi = MatSource.NrOfColumns; if ( SourceRowHi > MatSource.NrOfRows ) SourceRowHi = MatSource.NrOfRows; if ( SourceRowLo > SourceRowHi ) GarveVan.Units.GarveVan.ExChange( ref SourceRowLo, ref SourceRowHi ); if ( SourceColLo > SourceColHi ) GarveVan.Units.GarveVan.ExChange( ref SourceColLo, ref SourceColHi ); for ( Nc = SourceColLo; Nc <= SourceColHi; ++ Nc ) { for ( Nr = SourceRowLo; Nr <= SourceRowHi; ++ Nr ) { SetVal(Nc - SourceColLo + DestCol, Nr - SourceRowLo + DestRow, MatSource.GetVal(Nc, Nr)); } } Changed(); }
		}

		/// <summary>
		/// Resizes this matrix to MatSource's shape, then copies every cell; Resize throws
		/// ESDLError for more than 2000 cells. OnChange fires from Resize, from each SetVal and
		/// once at the end, and a null source leaves this matrix unchanged.
		/// </summary>
		public void Clone(TMatrix MatSource)
		{
			int Nr, Nc;
			// clones a matrix the size is changed as necessary
			// Calling Clone causes the OnChange event of Mat.
			if ( MatSource != null )
			{ Resize(MatSource.NrOfColumns, MatSource.NrOfRows); for ( Nc = 1; Nc <= MatSource.NrOfColumns; ++ Nc ) { for ( Nr = 1; Nr <= MatSource.NrOfRows; ++ Nr ) { SetVal(Nc, Nr, MatSource.GetVal(Nc, Nr)); } } Changed(); }
		}

		/// <summary>
		/// Writes elements Source1stElem..SourceLastElem of VecSource down column DestCol, starting
		/// at row DestRow: elements 2 to 4 with DestRow 5 land in rows 5, 6 and 7. Element bounds
		/// are clamped and swapped, while destination cells outside the matrix are dropped by
		/// SetVal.
		/// </summary>
		public void CopyFromVec(ZenlaVex.TVector VecSource, int Source1stElem, int SourceLastElem, int DestCol, int DestRow)
		{
			int Nr;
			// copies elements of vector VecSource into one column
			if ( VecSource != null )
			{ if ( Source1stElem < 1 ) Source1stElem = 1; if ( Source1stElem > VecSource.NrOfElem ) Source1stElem = VecSource.NrOfElem; if ( SourceLastElem < 1 ) SourceLastElem = 1; if ( SourceLastElem > VecSource.NrOfElem ) SourceLastElem = VecSource.NrOfElem; if ( Source1stElem > SourceLastElem ) GarveVan.Units.GarveVan.ExChange( ref Source1stElem, ref SourceLastElem ); for ( Nr = Source1stElem; Nr <= SourceLastElem; ++ Nr ) { SetVal(DestCol, Nr - Source1stElem + DestRow, VecSource[Nr]); }
				Changed(); }
		}

		/// <summary>
		/// Row counterpart of CopyColToVec: columns FirstCol..LastCol of row Row go to DestVec from
		/// element 1 after it is zeroed. The span is cut to the vector's length, and a null DestVec
		/// does nothing.
		/// </summary>
		public void CopyRowToVec(ZenlaVex.TVector DestVec, int Row, int FirstCol, int LastCol)
		{
			int Nc;
			// copies one row to vector DestVec
			if ( DestVec != null )
			{ if ( FirstCol < 1 ) FirstCol = 1; if ( LastCol < 1 ) LastCol = 1; if ( FirstCol > FNCol ) FirstCol = FNCol; if ( LastCol > FNCol ) LastCol = FNCol; if ( Row < 1 ) Row = 1; if ( Row > FNRow ) Row = FNRow; if ( FirstCol > LastCol ) GarveVan.Units.GarveVan.ExChange( ref FirstCol, ref LastCol ); if ( LastCol - FirstCol + 1 > DestVec.NrOfElem ) LastCol = FirstCol + DestVec.NrOfElem - 1; DestVec.Fill(0.0); for ( Nc = FirstCol; Nc <= LastCol; ++ Nc ) { DestVec[Nc - FirstCol + 1] = Mat[Nc - 1][Row - 1]; } }
		}

		/// <summary>
		/// Returns NumPerm times the product of U's diagonal from LUdecomposition. It returns 0.0
		/// when the matrix is not square or the decomposition reports a zero row or a near-zero
		/// pivot. Rows (2,1) and (4,3) factor after one row swap into a U with diagonal 4 and -0.5
		/// and NumPerm -1, so the result is -1·4·(-0.5) = 2.
		/// </summary>
		public double Determinant()
		{
			int Nr;
			double result = 0.0;
			// Ownerless scratch matrices receive L and U; LUdecomposition resizes them itself, and
			// both are freed before the method returns.
			TMatrix MatL = new TMatrix(null);  // dummy matrix
			TMatrix MatU = new TMatrix(null);  // dummy matrix
			MatL.Resize(2, 2); MatU.Resize(2, 2);
			// Below, the variable k will be accessed twice, but the complicated expression
			// would make horribly incomprehensible C# code if used inline. Thus it is introduced as temporary
			// so that the code base can be compared with the Delphi source.
			double k;

			// NumPerm must be read right after LUdecomposition, which resets it to 1 and negates
			// it on each row interchange; it is one static shared by all instances.
			if ( LUdecomposition(ref MatL, ref MatU) )
			{ result = QuameRa.Units.QuameRa.NumPerm; for ( Nr = 1; Nr <= FNCol; ++ Nr ) { result = double.IsFinite( k = result * MatU[Nr , Nr] ) ? k : throw new System.OverflowException(); } }
			MatL.Free(); MatU.Free();
			return result;
		}

		/// <summary>
		/// c1 and c2 are 1-based and must lie in 1..NrOfColumns, since an index outside that range
		/// throws IndexOutOfRangeException. Exchanging a column with itself leaves the data
		/// unchanged but still raises OnChange.
		/// </summary>
		public void ExchangeColumns(int c1, int c2)
		{
			int Nr;
			double temp;
			// exchanges two columns
			for ( Nr = 1; Nr <= FNRow; ++ Nr ) { temp = Mat[c1 - 1][Nr - 1]; Mat[c1 - 1][Nr - 1] = Mat[c2 - 1][Nr - 1]; Mat[c2 - 1][Nr - 1] = temp; }; Changed();
		}

		/// <summary>
		/// r1 and r2 are 1-based and must lie in 1..NrOfRows, because they index every column's
		/// array directly. OnChange fires once after the swap.
		/// </summary>
		public void ExchangeRows(int r1, int r2)
		{
			int Nc;
			double temp;
			// exchanges two rows
			for ( Nc = 1; Nc <= FNCol; ++ Nc ) { temp = Mat[Nc - 1][r1 - 1]; Mat[Nc - 1][r1 - 1] = Mat[Nc - 1][r2 - 1]; Mat[Nc - 1][r2 - 1] = temp; }; Changed();
		}

		/// <summary>
		/// Sets every cell and raises OnChange once, whereas writing the same cells through the
		/// indexer would raise it per cell.
		/// </summary>
		public void Fill(double value)
		{
			int Nr, Nc;
			// fills the matrix with a constant
			if ( Mat != null )
			{ for ( Nc = 1; Nc <= FNCol; ++ Nc ) { for ( Nr = 1; Nr <= FNRow; ++ Nr ) { Mat[Nc - 1][Nr - 1] = value; } } Changed(); }
		}

		/// <summary>
		/// Scans the block column by column and keeps the cell with the smallest |cell - Value|;
		/// only a strictly smaller distance replaces the best, so ties keep the earlier column,
		/// then the earlier row. Passing 0 for both bounds of one dimension selects all of it;
		/// other bounds are clamped and swapped. ColIx and RowIx stay 0 only when Mat is null.
		/// </summary>
		public void Find(int LowCol, int HighCol, int LowRow, int HighRow, double Value, ref int ColIx, ref int RowIx)
		{
			int Nr, Nc;
			// finds the indices of the element nearest to Value
			// within a rectangular submatrix which is given by Range-indices for
			// rows and columns. OUTPUT: ColIx, RowIx
			ColIx = 0; RowIx = 0; // not found
			// Below, the variables will each be accessed twice, but the complicated
			// expressions would make horribly incomprehensible C# code if used inline. Thus they are introduced as temporaries
			// so that the code base can be compared with the Delphi source.
			double n, p;
			// The best distance starts at uc_MaxDouble, so the first finite cell always becomes
			// the first candidate.
			if ( Mat != null )
			{ if ( LowCol == 0 && HighCol == 0 ) { LowCol = 1; HighCol = FNCol; } if ( LowRow == 0 && HighRow == 0 ) { LowRow = 1; HighRow = FNRow; } if ( LowCol < 1 ) LowCol = 1; if ( LowCol > FNCol ) LowCol = FNCol; if ( LowRow < 1 ) LowRow = 1; if ( LowRow > FNRow ) LowRow = FNRow; if ( HighCol < 1 ) HighCol = 1; if ( HighCol > FNCol ) HighCol = FNCol; if ( HighRow < 1 ) HighRow = 1; if ( HighRow > FNRow ) HighRow = FNRow; if ( LowRow > HighRow ) GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow ); if ( LowCol > HighCol ) GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol ); double a; double b = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble; for ( Nc = LowCol; Nc <= HighCol; ++ Nc ) { for ( Nr = LowRow; Nr <= HighRow; ++ Nr ) { a = double.IsFinite( p = System.Math.Abs( double.IsFinite( n = Mat[Nc - 1][Nr - 1] - Value ) ? n : throw new System.OverflowException() ) ) ? p : throw new System.OverflowException(); if ( a < b ) { b = a; ColIx = Nc; RowIx = Nr; } } }
			}
		}

		/// <summary>
		/// Col must be a valid 1-based column, and its values must be sorted in the direction
		/// ColIsAscending states; neither is checked. The test (Value &lt; colValue) XOR
		/// ColIsAscending moves Low to the midpoint when Value lies beyond it in either sort
		/// direction, and High otherwise.
		/// </summary>
		public int FindInSortedColumn(int Col, bool ColIsAscending, double Value)
		{
			int result = 0;
			int middle;
			int Low = 1;
			int High = FNRow;
			double colValue;
			bool Found = false;
			// Below, the variables will each be accessed twice, but the complicated
			// expressions would make horribly incomprehensible C# code if used inline. Thus they are introduced as temporaries
			// so that the code base can be compared with the Delphi source.
			double k, m, n, p;

			// finds the index of the element in the indicated sorted column with a value nearest to Value
			// by a binary search. If the value is not found, the index of the closer of the two
			// bracketing elements is returned.
			while ( !Found && High - Low >= 2 )
			{
				// Low and High always bracket Value. The loop ends when they are adjacent or
				// equal, unless an exact match is found first.
				middle = ( High + Low ) / 2; colValue = Mat[Col - 1][middle - 1];
				// An exact hit at a midpoint ends the search at once. Equality is tested only at
				// midpoints, so a value sitting at Low or High is found by the distance test
				// afterwards.
				if ( colValue == Value )
				{ Found = true; result = middle; }
				else if ( Value < colValue ^ ColIsAscending )
				{ Low = middle; }
				else
				{ High = middle; }
			}
			// Picks the closer bracket, with High winning ties. In ascending 1, 3, 5, 7, 9 with
			// Value 6, middle 3 (value 5) moves Low to 3 and middle 4 (value 7) moves High to 4;
			// |7-6| is not greater than |5-6|, so 4 is returned. Value 0 narrows to rows 1 and 2
			// and returns 1, and with one row the loop is skipped and 1 is returned.
			if ( !Found )
			{
				if ( ( double.IsFinite( m = System.Math.Abs( double.IsFinite( k = Mat[Col - 1][High - 1] - Value ) ? k : throw new System.OverflowException() ) ) ? m : throw new System.OverflowException() ) > ( double.IsFinite( p = System.Math.Abs( double.IsFinite( n = Mat[Col - 1][Low - 1] - Value ) ? n : throw new System.OverflowException() ) ) ? p : throw new System.OverflowException() ) )
					result = Low; else result = High;
			}
			return result;
		}

		/// <summary>
		/// Releases the instance through TObjectHelper.Free; Determinant calls it on its scratch
		/// matrices.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		/// <summary>
		/// Returns exp of the mean natural logarithm over the clamped block: cells 2 and 8 give
		/// exp((ln 2 + ln 8)/2) = exp(ln 4) = 4. A null Mat returns 0.0.
		/// </summary>
		public double GeometricMean(int LowCol, int LowRow, int HighCol, int HighRow)
		{
			int Nr, Nc; double a;
			double result = 0.0;
			// Below, the variables will each be accessed twice, but the complicated
			// expressions would make horribly incomprehensible C# code if used inline. Thus they are introduced as temporaries
			// so that the code base can be compared with the Delphi source.
			double q, r;
			if ( Mat != null )
			{
				if ( LowCol < 1 ) LowCol = 1;
				if ( LowCol > FNCol ) LowCol = FNCol;
				if ( LowRow < 1 ) LowRow = 1;
				if ( LowRow > FNRow ) LowRow = FNRow;
				if ( HighCol < 1 ) HighCol = 1;
				if ( HighCol > FNCol ) HighCol = FNCol;
				if ( HighRow < 1 ) HighRow = 1;
				if ( HighRow > FNRow ) HighRow = FNRow;
				if ( LowRow > HighRow )
					GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow );
				if ( LowCol > HighCol )
					GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol ); 
				// A zero cell makes the mean 0 directly, because ln 0 cannot be summed. Negative
				// cells throw EQuameRaError instead.
				double tmp = 0.0; bool Zero = false;
				for ( Nc = LowCol; Nc <= HighCol; ++ Nc )
				{
					for ( Nr = LowRow; Nr <= HighRow; ++ Nr )
					{
						a = Mat[Nc - 1][Nr - 1];
						// The scan goes on after a zero cell, so a negative cell anywhere in the
						// block still throws.
						if ( a < 0.0 )
							throw new EQuameRaError(String.Concat("Component \"", get_Name(), "\": negative argument passed to GeometricMean"));
						if ( a == 0.0 ) Zero = true; else tmp = double.IsFinite( q = tmp + Borland.Delphi.Units.System.Ln( a ) ) ? q : throw new System.OverflowException();
					}
				}
				// The divisor used for the mean logarithm is the block's cell count after
				// clamping.
				if ( Zero )
					result = 0.0;
				else
					result = Borland.Delphi.Units.System.Exp( double.IsFinite( r = tmp / (HighRow - LowRow + 1) / (HighCol - LowCol + 1) ) ? r : throw new System.OverflowException() );
			}
			return result;
		}

		/// <summary>
		/// Returns the cell count divided by the sum of reciprocals: cells 1, 2 and 4 give 3 / 1.75
		/// ≈ 1.714. Any cell at or below 0 throws EQuameRaError before its reciprocal is taken, and
		/// a null Mat returns 0.0.
		/// </summary>
		public double HarmonicMean(int LowCol, int LowRow, int HighCol, int HighRow)
		{
			int Nr, Nc; double a;
			double result = 0.0;
			// Below, the variables will each be accessed twice, but the complicated
			// expressions would make horribly incomprehensible C# code if used inline. Thus they are introduced as temporaries
			// so that the code base can be compared with the Delphi source.
			double p, q;
			if ( Mat != null )
			{
				if ( LowCol < 1 ) LowCol = 1;
				if ( LowCol > FNCol ) LowCol = FNCol;
				if ( LowRow < 1 ) LowRow = 1;
				if ( LowRow > FNRow ) LowRow = FNRow;
				if ( HighCol < 1 ) HighCol = 1;
				if ( HighCol > FNCol ) HighCol = FNCol;
				if ( HighRow < 1 ) HighRow = 1;
				if ( HighRow > FNRow ) HighRow = FNRow;
				if ( LowRow > HighRow )
					GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow );
				if ( LowCol > HighCol )
					GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol ); 
				double tmp = 0.0; for ( Nc = LowCol; Nc <= HighCol; ++ Nc )
				{
					for ( Nr = LowRow; Nr <= HighRow; ++ Nr )
					{
						a = Mat[Nc - 1][Nr - 1];
						if ( a <= 0.0 ) throw new EQuameRaError(String.Concat("Component \"", get_Name(), "\": negative or zero argument passed to HarmonicMean"));
						tmp = double.IsFinite( p = tmp + 1.0 / a ) ? p : throw new System.OverflowException();
					}
				}
				result = double.IsFinite( q = 1.0 * (HighRow - LowRow + 1) * (HighCol - LowCol + 1) / tmp ) ? q : throw new System.OverflowException();
			}
			return result;
		}

		/// <summary>
		/// Counts the cells of columns LoX..HiX and rows LoY..HiY into the 1-based Histo. These
		/// bounds are neither clamped nor swapped: reversed bounds visit nothing, and cells outside
		/// the matrix are read through the indexer as 0.0 and counted like real zeros.
		/// </summary>
		public bool Histogram(int LoX, int LoY, int HiX, int HiY, double FirstBin, double LastBin, double BinWidth, ZenlaVex.TIntVector Histo, ref int Underflow, ref int Overflow, ref int MaxCnt)
		{
			int Nc, Nr, HistBin;
			bool result = false;
			double p, q, r;

			// The bin count is round(|LastBin - FirstBin| / BinWidth) + 1, LastBin being the lower
			// edge of the last bin. For 0, 10 and a width of 2 this is 6 bins.
			int HistLen = 1 + (int) checked( (long) System.Math.Round( ( double.IsFinite( q = System.Math.Abs( double.IsFinite( p = LastBin - FirstBin ) ? p : throw new System.OverflowException() ) ) ? q : throw new System.OverflowException() ) / BinWidth ) );
			// More than 500 bins returns false before Histo or the counters are touched. A
			// BinWidth of 0 makes the checked conversion above throw OverflowException.
			if ( HistLen > 500 )
				return result;
			result = true;
			// Histo is resized only when its length differs, and it is then cleared, so no earlier
			// counts carry over.
			if ( Histo.NrOfElem != HistLen ) Histo.Resize(HistLen);
			Histo.Clear();
			Underflow = 0; Overflow = 0; MaxCnt = 0;
			// Cells below FirstBin count as underflow, and cells at or above LastBin + BinWidth as
			// overflow. Every other cell goes to bin 1 + trunc((v - FirstBin)/BinWidth): with 0,
			// 10 and width 2, value 3.9 lands in bin 2, 10.5 in bin 6, and 12 in overflow. MaxCnt
			// ends as the largest bin count.
			for ( Nc = LoX; Nc <= HiX; ++ Nc ) { for ( Nr = LoY; Nr <= HiY; ++ Nr ) { if ( this[Nc, Nr] < FirstBin ) Underflow = Underflow + 1; else if ( this[Nc, Nr] >= ( double.IsFinite( r = LastBin + BinWidth ) ? r : throw new System.OverflowException() ) ) Overflow = Overflow + 1; else { HistBin = (int) (1L + Borland.Delphi.Units.System.Trunc( ( this[Nc, Nr] - FirstBin ) / BinWidth )); Histo[HistBin] = Histo[HistBin] + 1; if ( Histo[HistBin] > MaxCnt ) MaxCnt = Histo[HistBin]; } } }
			return result;
		}

		/// <summary>
		/// Only square matrices are inverted; a non-square one returns false unchanged. Because
		/// InvertLU runs inside the innermost try, any exception it throws, OverflowException
		/// included, reaches the caller as the heap memory EQuameRaError.
		/// </summary>
		public bool Invert()
		{
			PivotWorkspace Work = default(PivotWorkspace); bool result = false;
			if ( FNCol == FNRow )
			{
				try
				{
					Work.RowScal = new double[ System.Math.Max( FNRow, 0 ) ];
					try
					{
						Work.PermIX = new int[ System.Math.Max( FNCol, 0 ) ];
						try
						{
							Work.Bias = new double[ System.Math.Max( FNRow, 0 ) ];
							try
							{
								Work.DummyMat = new double[ System.Math.Max( FNCol, 0 ) ][];
								for ( int Ix = 0; Ix < Work.DummyMat.Length; Ix ++ ) Work.DummyMat[Ix] = new double[ System.Math.Max( FNCol, 0 ) ];
								// OnChange is raised whatever InvertLU returns. After a false
								// result, the cells may hold partial LU factors instead of the
								// original values, unless an all-zero row stopped the work before
								// elimination began.
								result = InvertLU(ref Work, this); Changed();
							}
							catch ( System.Exception E )
							{
								object ExcObj = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
								Borland.Delphi.Units.System.LastException = ExcObj; throw new EQuameRaError(String.Concat("Component \"", get_Name(), "\": not enough memory on heap"));
							}
						}
						catch ( System.Exception E )
						{
							object ExcObj = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
							Borland.Delphi.Units.System.LastException = ExcObj; throw new EQuameRaError(String.Concat("Component \"", get_Name(), "\": not enough memory on heap"));
						}
					}
					catch ( System.Exception E )
					{
						object ExcObj = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
						Borland.Delphi.Units.System.LastException = ExcObj; throw new EQuameRaError(String.Concat("Component \"", get_Name(), "\": not enough memory on heap"));
					}
				}
				catch ( System.Exception E )
				{
					object ExcObj = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
					Borland.Delphi.Units.System.LastException = ExcObj; throw new EQuameRaError(String.Concat("Component \"", get_Name(), "\": not enough memory on heap"));
				}
			}
			return result;
		}

		/// <summary>
		/// Always throws ESDLError with a message from GetLightEdMsg naming this method; neither
		/// the matrix nor the file is touched.
		/// </summary>
		public bool LoadFromFile(string FileName, bool AdjustMatrixSize)
		{
			throw new ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMatrix.LoadFromFile"));
		}

		/// <summary>
		/// Always throws ESDLError; the stream and the matrix are left as they were.
		/// </summary>
		public bool LoadFromStream(Borland.Vcl.TMemoryStream InStream, bool AdjustMatrixSize)
		{ throw new ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMatrix.LoadFromStream")); }

		/// <summary>
		/// Always throws ESDLError with a message built from the method name.
		/// </summary>
		public bool LoadFromXMLFile(string FName, string DataID)
		{ throw new ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMatrix.LoadFromXMLFile")); }

		/// <summary>
		/// Factors this square matrix, row-permuted, into a unit lower MatL and an upper MatU by
		/// Crout's method with scaled partial pivoting, leaving this matrix itself unchanged. MatL
		/// is resized and zeroed and MatU is cloned from this, so both must be existing matrices;
		/// the ref parameters are never reassigned. It returns false for a non-square or null
		/// input, an all-zero row, or a pivot below 1e-100 in magnitude.
		/// </summary>
		public bool LUdecomposition(ref TMatrix MatL, ref TMatrix MatU)
		{
			int Nr, Nc, k, PivotRow; double LargestElem, NextElem, Sum; bool result = false;
			// Below, the variables will each be accessed twice, but the complicated
			// expressions would make horribly incomprehensible C# code if used inline. Thus they are introduced as temporaries
			// so that the code base can be compared with the Delphi source.
			double ez, fa, fb, fc, fd, fe, ff, fg, fh, fi, fj;

			// NumPerm is reset even when the call then fails; after a full run it is +1 or -1 for
			// an even or odd number of row interchanges.
			QuameRa.Units.QuameRa.NumPerm = 1;
			if ( FNCol == FNRow && MatL != null && MatU != null )
			{
				result = true;
				double[] Scale = new double[ System.Math.Max( FNRow, 0 ) ];
				int[] Jump = new int[ System.Math.Max( FNCol, 0 ) ];
				// MatU.Clone raises MatU's OnChange for every cell; from here on MatU holds the
				// working copy that is reduced in place.
				MatL.Resize(FNCol, FNCol); MatL.Fill(0.0); MatU.Clone(this);
				// Scale keeps 1 over the largest |element| of each row, so pivots are chosen by
				// size relative to their own row. An all-zero row sets result false, which skips
				// the elimination.
				for ( Nr = 1; Nr <= FNCol; ++ Nr )
				{
					Jump[Nr - 1] = Nr; LargestElem = 0.0;
					for ( Nc = 1; Nc <= FNCol; ++ Nc )
						if ( ( double.IsFinite( ez = System.Math.Abs( MatU.Mat[Nc - 1][Nr - 1] ) ) ? ez : throw new System.OverflowException() ) > LargestElem )
							LargestElem = double.IsFinite( fa = System.Math.Abs( MatU.Mat[Nc - 1][Nr - 1] ) ) ? fa : throw new System.OverflowException();
					if ( LargestElem == 0.0 ) result = false; else Scale[Nr - 1] = double.IsFinite( fb = 1.0 / LargestElem ) ? fb : throw new System.OverflowException();
				}
				if ( result )
				{
					for ( Nc = 1; Nc <= FNCol; ++ Nc )
					{
						// Entries above the diagonal of column Nc are reduced as u(r,c) = a(r,c)
						// minus the sum over k < r of l(r,k)·u(k,c), using values stored in
						// earlier columns.
						for ( Nr = 1; Nr <= Nc - 1; ++ Nr )
						{
							Sum = MatU.Mat[Nc - 1][Nr - 1];
							for ( k = 1; k <= Nr - 1; ++ k ) Sum = double.IsFinite( fc = Sum - MatU.Mat[k - 1][Nr - 1] * MatU.Mat[Nc - 1][k - 1] ) ? fc : throw new System.OverflowException();
							MatU.Mat[Nc - 1][Nr - 1] = Sum;
						}
						NextElem = 0.0; PivotRow = 0;
						// On and below the diagonal the same reduction gives candidate pivots; the
						// row with the largest scaled magnitude wins, and >= lets a later row win
						// a tie.
						for ( Nr = Nc; Nr <= FNCol; ++ Nr )
						{
							Sum = MatU.Mat[Nc - 1][Nr - 1];
							for ( k = 1; k <= Nc - 1; ++ k ) Sum = double.IsFinite( fd = Sum - MatU.Mat[k - 1][Nr - 1] * MatU.Mat[Nc - 1][k - 1] ) ? fd : throw new System.OverflowException();
							MatU.Mat[Nc - 1][Nr - 1] = Sum;
							if ( ( double.IsFinite( ff = Scale[Nr - 1] * ( double.IsFinite( fe = System.Math.Abs( Sum ) ) ? fe : throw new System.OverflowException() ) ) ? ff : throw new System.OverflowException() ) >= NextElem )
							{ NextElem = double.IsFinite( fh = Scale[Nr - 1] * ( double.IsFinite( fg = System.Math.Abs( Sum ) ) ? fg : throw new System.OverflowException() ) ) ? fh : throw new System.OverflowException(); PivotRow = Nr; }
						}
						// Whole rows are swapped so earlier L multipliers stay with their rows.
						// NumPerm flips sign for the determinant, and the row moved down takes
						// over the pivot row's scale factor.
						if ( Nc != PivotRow )
						{
							for ( k = 1; k <= FNCol; ++ k ) { LargestElem = MatU.Mat[k - 1][PivotRow - 1]; MatU.Mat[k - 1][PivotRow - 1] = MatU.Mat[k - 1][Nc - 1]; MatU.Mat[k - 1][Nc - 1] = LargestElem; }
							QuameRa.Units.QuameRa.NumPerm = - QuameRa.Units.QuameRa.NumPerm; Scale[PivotRow - 1] = Scale[Nc - 1];
						}
						Jump[Nc - 1] = PivotRow;
						// A near-zero pivot is replaced by 1e-100 so the divisions below stay
						// finite, but result turns false, which skips the split into L and U.
						if ( ( double.IsFinite( fi = System.Math.Abs( MatU.Mat[Nc - 1][Nc - 1] ) ) ? fi : throw new System.OverflowException() ) < 1e-100 ) { result = false; MatU.Mat[Nc - 1][Nc - 1] = 1e-100; }
						// Entries below the pivot are divided by it and become L's multipliers for
						// this column.
						if ( Nc != FNCol )
						{ LargestElem = MatU.Mat[Nc - 1][Nc - 1]; for ( Nr = Nc + 1; Nr <= FNCol; ++ Nr ) { MatU.Mat[Nc - 1][Nr - 1] = double.IsFinite( fj = MatU.Mat[Nc - 1][Nr - 1] / LargestElem ) ? fj : throw new System.OverflowException(); } }
					}
				}
				// Splits the combined array: entries below the diagonal move to MatL, whose
				// diagonal is set to 1, and are zeroed in MatU. Rows (2,1) and (4,3) give L rows
				// (1,0) and (0.5,1) and U rows (4,3) and (0,-0.5), which multiply back to the
				// row-swapped input.
				if ( result )
				{ for ( Nc = 1; Nc <= FNCol - 1; ++ Nc ) { MatL[Nc , Nc] = 1.0; for ( Nr = Nc + 1; Nr <= FNCol; ++ Nr ) { MatL[Nc, Nr] = MatU[Nc, Nr]; MatU[Nc, Nr] = 0.0; } }; MatL[FNCol, FNCol] = 1.0; }
			}
			return result;
		}

		/// <summary>
		/// Subtracts from each column its mean from MeanVar. Means, when given, receives each mean
		/// at that column's 1-based index, and OnChange fires once at the end.
		/// </summary>
		public void MeanCenterColumns(ZenlaVex.TVector Means)
		{
			int Nr, Nc;
			double a = 0.0, b = 0.0, n;
			// centers the columns of the matrix, i.e. subtracts the column
			// mean from all elements of the column
			for ( Nc = 1; Nc <= FNCol; ++ Nc )
			{
				MeanVar(Nc, 1, Nc, FNRow, ref a, ref b); for ( Nr = 1; Nr <= FNRow; ++ Nr ) { Mat[Nc - 1][Nr - 1] = double.IsFinite( n = Mat[Nc - 1][Nr - 1] - a ) ? n : throw new System.OverflowException(); }
				if ( Means != null )
					Means[Nc] = a;
			}
			Changed();
		}

		/// <summary>
		/// Subtracts from each row its mean from MeanVar. Means, when given, receives each mean at
		/// that row's 1-based index, and OnChange fires once at the end.
		/// </summary>
		public void MeanCenterRows(ZenlaVex.TVector Means)
		{
			int Nr, Nc;
			double a = 0.0, b = 0.0, n;
			// centers the rows of the matrix, i.e. subtracts the row
			// mean from all elements of the row
			for ( Nr = 1; Nr <= FNRow; ++ Nr )
			{
				MeanVar(1, Nr, FNCol, Nr, ref a, ref b); for ( Nc = 1; Nc <= FNCol; ++ Nc ) { Mat[Nc - 1][Nr - 1] = double.IsFinite( n = Mat[Nc - 1][Nr - 1] - a ) ? n : throw new System.OverflowException(); }
				if ( Means != null )
					Means[Nr] = a;
			}
			Changed();
		}

		/// <summary>
		/// Computes the mean and the sample variance (divided by n - 1) of the clamped block. Cells
		/// 2, 4 and 6 give Sum 12, SumSqr 56, Mean 4 and Variance (56 - 48)/2 = 4. With fewer than
		/// three cells Variance is returned as 1.0, and with a null Mat both outputs keep the
		/// caller's values.
		/// </summary>
		public void MeanVar(int LowCol, int LowRow, int HighCol, int HighRow, ref double Mean, ref double Variance)
		{
			int Nr, Nc;
			double a, Sum, SumSqr;
			int n;
			// Below, the variables will each be accessed twice, but the complicated
			// expressions would make horribly incomprehensible C# code if used inline. Thus they are introduced as temporaries
			// so that the code base can be compared with the Delphi source.
			double q, r, s, t;
			if ( Mat != null )
			{
				if ( LowCol < 1 ) LowCol = 1;
				if ( LowCol > FNCol ) LowCol = FNCol;
				if ( LowRow < 1 ) LowRow = 1;
				if ( LowRow > FNRow ) LowRow = FNRow;
				if ( HighCol < 1 ) HighCol = 1;
				if ( HighCol > FNCol ) HighCol = FNCol;
				if ( HighRow < 1 ) HighRow = 1;
				if ( HighRow > FNRow ) HighRow = FNRow;
				if ( LowRow > HighRow )
					GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow );
				if ( LowCol > HighCol )
					GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol );
				n = 0; Sum = 0.0; SumSqr = 0.0;
				for ( Nc = LowCol; Nc <= HighCol; ++ Nc )
					for ( Nr = LowRow; Nr <= HighRow; ++ Nr )
					{
						a = Mat[Nc - 1][Nr - 1];
						Sum = double.IsFinite( q = Sum + a ) ? q : throw new System.OverflowException();
						SumSqr = double.IsFinite( r = SumSqr + a * a ) ? r : throw new System.OverflowException();
						n = n + 1;
					}
				Mean = double.IsFinite( s = Sum / n ) ? s : throw new System.OverflowException();
				Variance = 1.0;
				if ( n >= 3 )
					Variance = double.IsFinite( t = (SumSqr - Sum * Sum / n) / (n - 1) ) ? t : throw new System.OverflowException();
			}
		}

		/// <summary>
		/// Both outputs start at +uc_MaxReal and -uc_MaxReal, which is what a null Mat returns;
		/// otherwise they become the smallest and largest cell of the clamped block.
		/// </summary>
		public void MinMax(int LowCol, int LowRow, int HighCol, int HighRow, ref double Minimum, ref double Maximum)
		{
			int Nr, Nc; double a;
			// Below, the variable will be accessed twice, but the complicated expression
			// would make horribly incomprehensible C# code if used inline. Thus it is introduced as temporary
			// so that the code base can be compared with the Delphi source.
			double m;
			// sets the parameter variables to the minimum and maximum
			// of all values of the instance
			Minimum = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxReal;
			Maximum = double.IsFinite( m = - GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxReal ) ? m : throw new System.OverflowException();
			if ( Mat != null )
			{ if ( LowCol < 1 ) LowCol = 1; if ( LowCol > FNCol ) LowCol = FNCol; if ( LowRow < 1 ) LowRow = 1; if ( LowRow > FNRow ) LowRow = FNRow; if ( HighCol < 1 ) HighCol = 1; if ( HighCol > FNCol ) HighCol = FNCol; if ( HighRow < 1 ) HighRow = 1; if ( HighRow > FNRow ) HighRow = FNRow; if ( LowRow > HighRow ) GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow ); if ( LowCol > HighCol ) GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol ); for ( Nc = LowCol; Nc <= HighCol; ++ Nc ) { for ( Nr = LowRow; Nr <= HighRow; ++ Nr ) { a = Mat[Nc - 1][Nr - 1]; if ( a < Minimum ) Minimum = a; if ( a > Maximum ) Maximum = a; } } }
		}

		/// <summary>
		/// Reverses the column order in place by swapping from both ends inward: with 5 columns, 1
		/// swaps with 5 and 2 with 4, while 3 stays. The loop stops when the two positions meet.
		/// </summary>
		public void MirrorColumns()
		{
			int Nr, Nc, Opposite;
			double temp;
			Opposite = FNCol;
			for ( Nc = 1; Nc < Opposite; ++ Nc )
			{
				for ( Nr = 1; Nr <= FNRow; ++ Nr ) { temp = Mat[Opposite - 1][Nr - 1]; Mat[Opposite - 1][Nr - 1] = Mat[Nc - 1][Nr - 1]; Mat[Nc - 1][Nr - 1] = temp; }
				--Opposite;
			}
			Changed();
		}

		/// <summary>
		/// Reverses the row order the same way; with an even count such as 4, rows 1 and 4 and then
		/// 2 and 3 are swapped.
		/// </summary>
		public void MirrorRows()
		{
			int Nr, Nc, Opposite;
			double temp;
			Opposite = FNRow;
			for ( Nr = 1; Nr < Opposite; ++ Nr )
			{
				for ( Nc = 1; Nc <= FNCol; ++ Nc ) { temp = Mat[Nc - 1][Nr - 1]; Mat[Nc - 1][Nr - 1] = Mat[Nc - 1][Opposite - 1]; Mat[Nc - 1][Opposite - 1] = temp; }
				--Opposite;
			}
			Changed();
		}

		/// <summary>
		/// Writes this × MatB into MatRes, which must already be this matrix's row count by MatB's
		/// column count, and this matrix's column count must equal MatB's row count; otherwise the
		/// method returns false and writes nothing. A 2×3 times a 3×4 needs a 2×4 MatRes. Each
		/// product cell goes through SetVal, so MatRes raises OnChange per cell.
		/// </summary>
		public bool Multiply(TMatrix MatB, TMatrix MatRes)
		{
			int Nr, Nc, i; bool result = false; double a;
			// Below, the variable will be accessed twice, but the complicated
			// expressions would make horribly incomprehensible C# code if used inline. Thus it is introduced as temporaries
			// so that the code base can be compared with the Delphi source.
			double r;

			if ( MatB != null && MatRes != null && FNCol == MatB.NrOfRows && MatRes.NrOfColumns == MatB.NrOfColumns && MatRes.NrOfRows == FNRow )
			{
				result = true;
				for ( Nr = 1; Nr <= FNRow; ++ Nr )
				{
					for ( Nc = 1; Nc <= MatB.NrOfColumns; ++ Nc )
					{
						a = 0.0; for ( i = 1; i <= FNCol; ++ i )
						{
							// Dot product of row Nr of this matrix, Mat[i-1][Nr-1], with column Nc
							// of MatB, MatB.Mat[Nc-1][i-1].
							a = double.IsFinite( r = a + Mat[i - 1][Nr - 1] * MatB.Mat[Nc - 1][i - 1] ) ? r : throw new System.OverflowException(); } MatRes.SetVal(Nc, Nr, a); }
				}
				Changed();
			}
			else
				result = false;
			return result;
		}

		/// <summary>
		/// prob is a percentage clamped to 0..100. The cells are flattened, sorted ascending and
		/// interpolated at rank (n + 1)·prob/100. For sorted 10, 20, 30, 40 and prob 50 the rank is
		/// 2.5, giving 20 + 0.5·10 = 25; prob 10 gives rank 0.5, pinned to 10; prob 90 gives rank
		/// 4.5, pinned to 40. Any exception in the try, overflow included, is rethrown as the heap
		/// memory EQuameRaError.
		/// </summary>
		public double Percentile(double prob, int LowCol, int LowRow, int HighCol, int HighRow)
		{
			int Nr, Nc, i; double Frac; double result = 0.0;
			// Below, the variables will each be accessed twice, but the complicated
			// expressions would make horribly incomprehensible C# code if used inline. Thus they are introduced as temporaries
			// so that the code base can be compared with the Delphi source.
			double x, y;
			if ( prob < 0.0 )
				prob = 0.0;
			if ( prob > 100.0 )
				prob = 100.0;
			if ( Mat != null )
			{
				if ( LowCol < 1 ) LowCol = 1;
				if ( LowCol > FNCol ) LowCol = FNCol;
				if ( LowRow < 1 ) LowRow = 1;
				if ( LowRow > FNRow ) LowRow = FNRow;
				if ( HighCol < 1 ) HighCol = 1;
				if ( HighCol > FNCol ) HighCol = FNCol;
				if ( HighRow < 1 ) HighRow = 1;
				if ( HighRow > FNRow ) HighRow = FNRow;
				if ( LowRow > HighRow )
					GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow );
				if ( LowCol > HighCol )
					GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol );
				int n =  (HighRow - LowRow + 1) * (HighCol - LowCol + 1);
				double[] Sample;
				try
				{
					Sample = new double[ System.Math.Max( n, 0 ) ];
					for ( Nc = LowCol; Nc <= HighCol; ++ Nc )
					{
						for ( Nr = LowRow; Nr <= HighRow; ++ Nr )
						{
							// The slot is the cell's position when the block is read row by row;
							// the order does not matter, as the array is sorted next.
							Sample[Nc - LowCol + (Nr - LowRow) * (HighCol - LowCol + 1)] = Mat[Nc - 1][Nr - 1];
						} }
					GarveVan.Units.GarveVan.SortArray(ref Sample, true);
					if ( n > 0 )
					{
						if ( n == 1 )
							result = Sample[0];
						else if ( prob == 100.0 )
							result = Sample[n - 1];
						else
						{
							i = (int) Borland.Delphi.Units.System.Trunc( (n + 1) * prob / 100.0 );
							Frac = Borland.Delphi.Units.System.Frac( double.IsFinite( y = (n + 1) * prob / 100.0 ) ? y : throw new System.OverflowException() );
							// A rank below 1 is raised to the first value with no interpolation.
							if ( i == 0 )
							{
								i = 1;
								Frac = 0.0;
							}
							// A rank past n - 1 is pinned to i = n - 1 with a full fraction, which
							// gives the largest value.
							if ( i > n - 1 )
							{
								i = n - 1;
								Frac = 1.0;
							}
							result = double.IsFinite( x = Sample[i - 1] + (Sample[i] - Sample[i - 1]) * Frac ) ? x : throw new System.OverflowException();
						}
					}
				}
				catch ( System.Exception E )
				{
					object ExcObj = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
					Borland.Delphi.Units.System.LastException = ExcObj; throw new EQuameRaError(String.Concat("Component \"", get_Name(), "\": not enough memory on heap"));
				}
			}
			return result;
		}

		/// <summary>
		/// Index 1 or less reads slot 0; any other index reads slot 1.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public int get_Precision(int ix)
		{
			int _ = GetFPrecis(ix); return _;
		}
		/// <summary>
		/// Goes through SetFPrecis, so the stored value is clamped to -1..25.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Precision(int ix, int value)
		{
			SetFPrecis(ix, value);
		}

		/// <summary>
		/// Computes Q1, Q2 and Q3 with the same (n + 1)·p interpolation as Percentile, at 25, 50
		/// and 75 percent. With seven sorted values the ranks are 2, 4 and 6, so the quartiles are
		/// the 2nd, 4th and 6th values exactly, and a single cell sets all three to it. The method
		/// returns true once the sample array is allocated; with a null Mat the outputs are 0 and
		/// it returns false.
		/// </summary>
		public bool Quartiles(int LowCol, int LowRow, int HighCol, int HighRow, ref double Q1, ref double Q2, ref double Q3)
		{
			int Nr, Nc, i; double Frac; bool result = false;
			// Below, the variables will each be accessed twice, but the complicated
			// expressions would make horribly incomprehensible C# code if used inline. Thus they are introduced as temporaries
			// so that the code base can be compared with the Delphi source.
			double z, @as, by, df, @do, dx;
			double[] Sample = null;
			Q1 = 0.0; Q2 = 0.0; Q3 = 0.0;
			if ( Mat != null )
			{
				if ( LowCol < 1 ) LowCol = 1;
				if ( LowCol > FNCol ) LowCol = FNCol;
				if ( LowRow < 1 ) LowRow = 1;
				if ( LowRow > FNRow ) LowRow = FNRow;
				if ( HighCol < 1 ) HighCol = 1;
				if ( HighCol > FNCol ) HighCol = FNCol;
				if ( HighRow < 1 ) HighRow = 1;
				if ( HighRow > FNRow ) HighRow = FNRow;
				if ( LowRow > HighRow )
					GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow );
				if ( LowCol > HighCol )
					GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol );
				int n =  (HighRow - LowRow + 1) * (HighCol - LowCol + 1);
				// Only the allocation is guarded here, so an overflow during interpolation
				// surfaces as OverflowException rather than the heap memory error.
				try
				{
					Sample = new double[ System.Math.Max( n, 0 ) ];
					result = true;
				}
				catch ( System.Exception E )
				{
					object ExcObj = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
					Borland.Delphi.Units.System.LastException = ExcObj; throw new EQuameRaError(String.Concat("Component \"", get_Name(), "\": not enough memory on heap"));
				}
				for ( Nc = LowCol; Nc <= HighCol; ++ Nc )
				{
					for ( Nr = LowRow; Nr <= HighRow; ++ Nr )
					{
						Sample[Nc - LowCol + (Nr - LowRow) * (HighCol - LowCol + 1)] = Mat[Nc - 1][Nr - 1];
					} }
				GarveVan.Units.GarveVan.SortArray(ref Sample, true);
				if ( n > 1 )
				{
					i = (int) Borland.Delphi.Units.System.Trunc( (n + 1) * 0.25 );
					Frac = Borland.Delphi.Units.System.Frac( double.IsFinite( z = (n + 1) * 0.25 ) ? z : throw new System.OverflowException() );
					if ( i == 0 )
					{
						i = 1;
						Frac = 0.0;
					}
					if ( i > n - 1 )
					{
						i = n - 1;
						Frac = 1.0;
					}
					Q1 = double.IsFinite( @as = Sample[i - 1] + (Sample[i] - Sample[i - 1]) * Frac ) ? @as : throw new System.OverflowException();
					i = (int) Borland.Delphi.Units.System.Trunc( (n + 1) * 0.5 );
					Frac = Borland.Delphi.Units.System.Frac( double.IsFinite( by = (n + 1) * 0.5 ) ? by : throw new System.OverflowException() );
					if ( i == 0 )
					{
						i = 1;
						Frac = 0.0;
					}
					if ( i > n - 1 )
					{
						i = n - 1;
						Frac = 1.0;
					}
					Q2 = double.IsFinite( df = Sample[i - 1] + (Sample[i] - Sample[i - 1]) * Frac ) ? df : throw new System.OverflowException();
					i = (int) Borland.Delphi.Units.System.Trunc( (n + 1) * 0.75 );
					Frac = Borland.Delphi.Units.System.Frac( double.IsFinite( @do = (n + 1) * 0.75 ) ? @do : throw new System.OverflowException() );
					if ( i == 0 )
					{
						i = 1;
						Frac = 0.0;
					}
					if ( i > n - 1 )
					{
						i = n - 1;
						Frac = 1.0;
					}
					Q3 = double.IsFinite( dx = Sample[i - 1] + (Sample[i] - Sample[i - 1]) * Frac ) ? dx : throw new System.OverflowException();
				}
				else
				{
					Q1 = Sample[0];
					Q2 = Sample[0];
					Q3 = Sample[0];
				}
			}
			return result;
		}

		/// <summary>
		/// Always throws ESDLError; the stream is not read.
		/// </summary>
		public bool ReadFromXMLStream(Borland.Vcl.TStream InStream, string DataID)
		{ throw new ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMatrix.ReadFromXMLStream")); }

		/// <summary>
		/// Always throws ESDLError; InFile is not read or advanced.
		/// </summary>
		public bool ReadFromOpenXMLFile(ref Borland.Delphi.Text InFile, string DataID)
		{ throw new ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMatrix.ReadFromOpenXMLFile")); }

		/// <summary>
		/// Changes the shape to Nc columns by Nr rows, keeping the overlapping top-left block; new
		/// cells are 0 and cut-off cells are dropped. More than 2000 cells throws ESDLError before
		/// anything changes. FNCol and FNRow are set only after the new array is complete, so an
		/// allocation failure leaves the old shape and data intact.
		/// </summary>
		public bool Resize(int Nc, int Nr)
		{
			bool result;
			result = true;
			if ( Nc * Nr > 2000 )
				throw new ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMatrix.Resize"));
			try
			{
				// Array.Copy copies the column references, then every column is replaced by a
				// fresh array of Nr rows, so the new matrix shares no column array with the old
				// one.
				double[][] NewMat = new double[ System.Math.Max( Nc, 0 ) ][];
				if ( Mat != null ) Array.Copy( Mat, NewMat, System.Math.Min( Mat.Length, NewMat.Length ) );
				for ( int Ix = 0; Ix < NewMat.Length; Ix ++ )
				{
					double[] Row = new double[ System.Math.Max( Nr, 0 ) ];
					if ( NewMat[Ix] != null ) Array.Copy( NewMat[Ix], Row, System.Math.Min( NewMat[Ix].Length, Row.Length ) );
					NewMat[Ix] = Row;
				}
				Mat = NewMat; FNCol = Nc; FNRow = Nr; Changed();
			}
			catch ( System.Exception E )
			{
				object ExcObj = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
				Borland.Delphi.Units.System.LastException = ExcObj; throw new EQuameRaError(String.Concat("Component \"", get_Name(), "\": not enough memory on heap"));
			}
			return result;
		}

		/// <summary>
		/// Always throws ESDLError; no file is written.
		/// </summary>
		public void SaveAsXMLFile(string FName, string DataID)
		{ throw new ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMatrix.SaveAsXMLFile")); }

		/// <summary>
		/// Always throws ESDLError; OutStream is neither written nor replaced.
		/// </summary>
		public void SaveToStream(ref Borland.Vcl.TMemoryStream OutStream, int LoC, int LoR, int HiC, int HiR)
		{ throw new ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMatrix.SaveToStream")); }

		/// <summary>
		/// Returns the population skewness and excess kurtosis from SkewKurtIntern and discards its
		/// cell count.
		/// </summary>
		public void SkewKurt(int LowCol, int LowRow, int HighCol, int HighRow, ref double Skewness, ref double Kurtosis)
		{
			int dummy = 0;
			SkewKurtIntern(LowCol, LowRow, HighCol, HighRow, ref Skewness, ref Kurtosis, ref dummy);
		}

		/// <summary>
		/// Applies small-sample corrections to SkewKurtIntern's results; four or fewer cells give 0
		/// for both. Skewness is scaled by n²/((n-1)(n-2)), so with n = 5 a raw 0.5 becomes
		/// 0.5·25/12 ≈ 1.042.
		/// </summary>
		public void SkewKurtSample(int LowCol, int LowRow, int HighCol, int HighRow, ref double Skewness, ref double Kurtosis)
		{
			int NumPts = 0;
			double Scaled, KurtTmp, SkewTmp;
			SkewKurtIntern(LowCol, LowRow, HighCol, HighRow, ref Skewness, ref Kurtosis, ref NumPts);
			if ( NumPts > 3 )
			{
				// Adding 3 restores the plain fourth-moment ratio before the sample formula; with
				// n = 5 its factor is 25·6/(4·3·2) = 6.25, and the term subtracted next is
				// 3·16/(3·2) = 8.
				Scaled = (Kurtosis + 3) * NumPts * NumPts * (NumPts + 1) / (NumPts - 1) / (NumPts - 2) / (NumPts - 3);
				Kurtosis = double.IsFinite( KurtTmp = Scaled - 3.0 * ((NumPts - 1) * (NumPts - 1)) / (NumPts - 2) / (NumPts - 3) ) ? KurtTmp : throw new System.OverflowException();
				Skewness = double.IsFinite( SkewTmp = Skewness * NumPts * NumPts / (NumPts - 1) / (NumPts - 2) ) ? SkewTmp : throw new System.OverflowException(); }
			else
			{ Kurtosis = 0.0; Skewness = 0.0; }
		}

		/// <summary>
		/// Multiplies every cell in place and raises OnChange once; an overflow stops partway, with
		/// the cells already visited scaled.
		/// </summary>
		public void SMult(double Scalar)
		{
			int Nr, Nc;
			double n;
			// multiplies the matrix with a scalar
			for ( Nr = 1; Nr <= FNRow; ++ Nr )
			{ for ( Nc = 1; Nc <= FNCol; ++ Nc ) { Mat[Nc - 1][Nr - 1] = double.IsFinite( n = Mat[Nc - 1][Nr - 1] * Scalar ) ? n : throw new System.OverflowException(); } }; Changed();
		}

		/// <summary>
		/// Reorders columns LowCol..HighCol by the values in row SortRowIx using comb sort, which
		/// is not stable. Row bounds are clamped, but column bounds are only put in order and
		/// SortRowIx is not checked, so these must lie inside the matrix. Rows LowRow..HighRow move
		/// with their columns, plus the key row when outside that band, so keys stay aligned. Each
		/// exchange is reported through SortExchange with kind 1.
		/// </summary>
		public void SortCols(int SortRowIx, bool Ascending, int LowCol, int LowRow, int HighCol, int HighRow)
		{
			int Nr, Nc;
			int k; double temp;
			bool anyhits;
			if ( HighRow < LowRow ) GarveVan.Units.GarveVan.ExChange( ref HighRow, ref LowRow ); if ( HighCol < LowCol ) GarveVan.Units.GarveVan.ExChange( ref HighCol, ref LowCol ); if ( LowRow < 1 ) LowRow = 1;
			if ( LowRow > FNRow ) LowRow = FNRow;
			if ( HighRow < 1 ) HighRow = 1;
			if ( HighRow > FNRow ) HighRow = FNRow;
			// For columns 1..10, k starts at 9 and each pass first divides it by 1.3 with
			// truncation, so passes use gaps 6, 4, 3, 2 and then 1, repeating at 1 until a pass
			// makes no exchange.
			k = HighCol - LowCol;
			// k = size of the "gap" between compared elements
			if ( k > 0 )
			{
				if ( Ascending )
				{
					do
					{
						// Each pass compares elements k apart, then the gap is reduced.
						// It stops when the gap equals one and there are no exchanges
						k = ( int ) Borland.Delphi.Units.System.Trunc( k / 1.3 );
						if ( k == 0 ) k = 1;
						anyhits = false;
						for ( Nc = LowCol; Nc <= HighCol - k; ++ Nc )
						{
							if ( Mat[Nc - 1][SortRowIx - 1] > Mat[Nc + k - 1][SortRowIx - 1] )
							{
								for ( Nr = LowRow; Nr <= HighRow; ++ Nr )
								{
									temp = Mat[Nc - 1][Nr - 1]; Mat[Nc - 1][Nr - 1] = Mat[Nc + k - 1][Nr - 1]; Mat[Nc + k - 1][Nr - 1] = temp; anyhits = true;
								}
								// When the key row lies outside the moved band it is swapped
								// separately, so later comparisons see the key values in their new
								// columns.
								if ( SortRowIx < LowRow || SortRowIx > HighRow ) { temp = Mat[Nc - 1][SortRowIx - 1]; Mat[Nc - 1][SortRowIx - 1] = Mat[Nc + k - 1][SortRowIx - 1]; Mat[Nc + k - 1][SortRowIx - 1] = temp; }
								SortExchange(1, Nc, Nc + k, LowRow, HighRow); } }
					}
					while ( k != 1 || anyhits );
				}
				else
				{
					// Descending order uses the same gap sequence with the comparison reversed.
					do
					{
						k = ( int ) Borland.Delphi.Units.System.Trunc( k / 1.3 );
						if ( k == 0 ) k = 1;
						anyhits = false;
						for ( Nc = LowCol; Nc <= HighCol - k; ++ Nc )
						{
							if ( Mat[Nc - 1][SortRowIx - 1] < Mat[Nc + k - 1][SortRowIx - 1] )
							{
								for ( Nr = LowRow; Nr <= HighRow; ++ Nr )
								{
									temp = Mat[Nc - 1][Nr - 1]; Mat[Nc - 1][Nr - 1] = Mat[Nc + k - 1][Nr - 1]; Mat[Nc + k - 1][Nr - 1] = temp; anyhits = true;
								}
								if ( SortRowIx < LowRow || SortRowIx > HighRow ) { temp = Mat[Nc - 1][SortRowIx - 1]; Mat[Nc - 1][SortRowIx - 1] = Mat[Nc + k - 1][SortRowIx - 1]; Mat[Nc + k - 1][SortRowIx - 1] = temp; }
								SortExchange(1, Nc, Nc + k, LowRow, HighRow); } }
					}
					while ( k != 1 || anyhits );
				}
				Changed();
			}
		}

		/// <summary>
		/// Reorders rows LowRow..HighRow by the values in column SortColIx using the same comb
		/// sort. Row bounds are clamped, but column bounds are only put in order and SortColIx is
		/// not checked. Only columns LowCol..HighCol move with each row, plus the key column when
		/// outside that band. Exchanges are reported with kind 2.
		/// </summary>
		public void SortRows(int SortColIx, bool Ascending, int LowCol, int LowRow, int HighCol, int HighRow)
		{
			int Nr, Nc;
			int k; double temp;
			bool anyhits;
			if ( HighRow < LowRow ) GarveVan.Units.GarveVan.ExChange( ref HighRow, ref LowRow ); if ( HighCol < LowCol ) GarveVan.Units.GarveVan.ExChange( ref HighCol, ref LowCol ); if ( LowRow < 1 ) LowRow = 1;
			if ( LowRow > FNRow ) LowRow = FNRow;
			if ( HighRow < 1 ) HighRow = 1;
			if ( HighRow > FNRow ) HighRow = FNRow;
			// The gap starts at the row span and shrinks by truncating division by 1.3 at the
			// start of each pass, as in SortCols.
			k = HighRow - LowRow;
			if ( k > 0 )
			{
				if ( Ascending )
				{
					do
					{
						k = ( int ) Borland.Delphi.Units.System.Trunc( k / 1.3 );
						if ( k == 0 ) k = 1;
						anyhits = false;
						for ( Nr = LowRow; Nr <= HighRow - k; ++ Nr )
						{
							if ( Mat[SortColIx - 1][Nr - 1] > Mat[SortColIx - 1][Nr + k - 1] )
							{
								for ( Nc = LowCol; Nc <= HighCol; ++ Nc )
								{
									temp = Mat[Nc - 1][Nr - 1]; Mat[Nc - 1][Nr - 1] = Mat[Nc - 1][Nr + k - 1]; Mat[Nc - 1][Nr + k - 1] = temp; anyhits = true;
								}
								if ( SortColIx < LowCol || SortColIx > HighCol ) { temp = Mat[SortColIx - 1][Nr - 1]; Mat[SortColIx - 1][Nr - 1] = Mat[SortColIx - 1][Nr + k - 1]; Mat[SortColIx - 1][Nr + k - 1] = temp; }
								SortExchange(2, Nr, Nr + k, LowCol, HighCol); } }
					}
					while ( k != 1 || anyhits );
				}
				else
				{
					do
					{
						k = ( int ) Borland.Delphi.Units.System.Trunc( k / 1.3 );
						if ( k == 0 ) k = 1;
						anyhits = false;
						for ( Nr = LowRow; Nr <= HighRow - k; ++ Nr )
						{
							if ( Mat[SortColIx - 1][Nr - 1] < Mat[SortColIx - 1][Nr + k - 1] )
							{
								for ( Nc = LowCol; Nc <= HighCol; ++ Nc )
								{
									temp = Mat[Nc - 1][Nr - 1]; Mat[Nc - 1][Nr - 1] = Mat[Nc - 1][Nr + k - 1]; Mat[Nc - 1][Nr + k - 1] = temp; anyhits = true;
								}
								if ( SortColIx < LowCol || SortColIx > HighCol ) { temp = Mat[SortColIx - 1][Nr - 1]; Mat[SortColIx - 1][Nr - 1] = Mat[SortColIx - 1][Nr + k - 1]; Mat[SortColIx - 1][Nr + k - 1] = temp; }
								SortExchange(2, Nr, Nr + k, LowCol, HighCol); } }
					}
					while ( k != 1 || anyhits );
				}
				Changed();
			}
		}

		/// <summary>
		/// For each column, MeanVar supplies mean and variance, and when the variance is positive
		/// each cell becomes (x - mean)/sqrt(variance). A column of three or more equal cells has
		/// variance 0 and is left as it is. A column of one or two cells gets variance 1.0 and is
		/// only centered. Means and StdDevs, when given, receive the mean and sqrt(variance) at
		/// each column's index.
		/// </summary>
		public void StandardizeColumns(ZenlaVex.TVector Means, ZenlaVex.TVector StdDevs)
		{
			int Nr, Nc;
			double Mean = 0.0, Variance = 0.0, n;
			// centers and scales the columns of the matrix, so that afterwards the column
			// means are 0 and the column variances are 1.0
			for ( Nc = 1; Nc <= FNCol; ++ Nc )
			{
				MeanVar(Nc, 1, Nc, FNRow, ref Mean, ref Variance); if ( Variance > 0 ) { for ( Nr = 1; Nr <= FNRow; ++ Nr ) { Mat[Nc - 1][Nr - 1] = double.IsFinite( n = (Mat[Nc - 1][Nr - 1] - Mean) / Borland.Delphi.Units.System.Sqrt( Variance ) ) ? n : throw new System.OverflowException(); } }
				if ( Means != null )
					Means[Nc] = Mean;
				if ( StdDevs != null )
					StdDevs[Nc] = Borland.Delphi.Units.System.Sqrt( Variance );
			}
			Changed();
		}

		/// <summary>
		/// Row counterpart of StandardizeColumns: rows with positive variance become (x -
		/// mean)/sqrt(variance), and Means and StdDevs are filled at each row's index.
		/// </summary>
		public void StandardizeRows(ZenlaVex.TVector Means, ZenlaVex.TVector StdDevs)
		{
			int Nr, Nc;
			double Mean = 0.0, Variance = 0.0, n;
			// centers and scales the rows of the matrix, so that afterwards the row
			// means are 0 and the row variances are 1.0
			for ( Nr = 1; Nr <= FNRow; ++ Nr )
			{
				MeanVar(1, Nr, FNCol, Nr, ref Mean, ref Variance); if ( Variance > 0 )
				{ for ( Nc = 1; Nc <= FNCol; ++ Nc ) { Mat[Nc - 1][Nr - 1] = double.IsFinite( n = (Mat[Nc - 1][Nr - 1] - Mean) / Borland.Delphi.Units.System.Sqrt( Variance ) ) ? n : throw new System.OverflowException(); } }
				if ( Means != null )
					Means[Nr] = Mean;
				if ( StdDevs != null )
					StdDevs[Nr] = Borland.Delphi.Units.System.Sqrt( Variance );
			}
			Changed();
		}

		/// <summary>
		/// Always throws ESDLError; FileName is never opened.
		/// </summary>
		public bool StoreOnFile(int LoC, int LoR, int HiC, int HiR, string FileName)
		{ throw new ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMatrix.StoreOnFile")); }

		/// <summary>
		/// Subtracts MatB from this matrix cell by cell and returns true. A null MatB or a
		/// different shape returns false and changes nothing, and an overflow leaves the cells
		/// already visited updated.
		/// </summary>
		public bool Subtract(TMatrix MatB)
		{
			int Nr, Nc; bool result = false;
			// Below, the variable m will be accessed twice, but the complicated expression
			// would make horribly incomprehensible C# code if used inline. Thus it is introduced as temporary
			// so that the code base can be compared with the Delphi source.
			double m;
			if ( MatB != null && FNCol == MatB.NrOfColumns && FNRow == MatB.NrOfRows )
			{
				result = true; for ( Nr = 1; Nr <= FNRow; ++ Nr ) { for ( Nc = 1; Nc <= FNCol; ++ Nc ) { Mat[Nc - 1][Nr - 1] = double.IsFinite( m = Mat[Nc - 1][Nr - 1] - MatB.Mat[Nc - 1][Nr - 1] ) ? m : throw new System.OverflowException(); } } Changed();
			}
			else
				result = false;
			return result;
		}

		/// <summary>
		/// Sums the clamped block; a null Mat returns 0.0.
		/// </summary>
		public double Sum(int LoC, int LoR, int HiC, int HiR)
		{
			int Nr, Nc;
			double result = 0.0;
			// Below, the variable will be accessed twice, but the complicated expression
			// would make horribly incomprehensible C# code if used inline. Thus it is introduced as temporary
			// so that the code base can be compared with the Delphi source.
			double m;
			if ( Mat != null )
			{ if ( LoC < 1 ) LoC = 1; if ( LoC > FNCol ) LoC = FNCol; if ( LoR < 1 ) LoR = 1; if ( LoR > FNRow ) LoR = FNRow; if ( HiC < 1 ) HiC = 1; if ( HiC > FNCol ) HiC = FNCol; if ( HiR < 1 ) HiR = 1; if ( HiR > FNRow ) HiR = FNRow; if ( LoR > HiR ) GarveVan.Units.GarveVan.ExChange( ref LoR, ref HiR ); if ( LoC > HiC ) GarveVan.Units.GarveVan.ExChange( ref LoC, ref HiC ); for ( Nc = LoC; Nc <= HiC; ++ Nc ) { for ( Nr = LoR; Nr <= HiR; ++ Nr ) { result = double.IsFinite( m = result + Mat[Nc - 1][Nr - 1] ) ? m : throw new System.OverflowException(); } } }
			return result;
		}

		/// <summary>
		/// Swaps rows and columns, so the cell at column 2, row 1 moves to column 1, row 2. The
		/// cells are first copied to TMat; then a new array with FNRow columns of FNCol rows is
		/// filled, and FNCol and FNRow are swapped, restoring the shape invariant. It returns true
		/// on success.
		/// </summary>
		public bool Transpose()
		{
			int tmp;
			int Nr, Nc;
			bool result = false;
			double[][] TMat;
			try
			{
				TMat = new double[ System.Math.Max( FNCol, 0 ) ][];
				for ( Nc = 0; Nc < TMat.Length; Nc ++ ) TMat[ Nc ] = new double[ System.Math.Max( FNRow, 0 ) ];
				for ( Nc = 1; Nc <= FNCol; ++ Nc ) { for ( Nr = 1; Nr <= FNRow; ++ Nr ) { TMat[Nc - 1][Nr - 1] = Mat[Nc - 1][Nr - 1]; } }
				double[][] NewMat = new double[ System.Math.Max( FNRow, 0 ) ][];
				for ( Nr = 0; Nr < NewMat.Length; Nr ++ ) NewMat[ Nr ] = new double[ System.Math.Max( FNCol, 0 ) ];
				// Mat is replaced before the counts are swapped, so the copy below still loops
				// with the old counts and writes at swapped positions in the new array.
				Mat = NewMat;
				for ( Nc = 1; Nc <= FNCol; ++ Nc ) { for ( Nr = 1; Nr <= FNRow; ++ Nr ) { Mat[Nr - 1][Nc - 1] = TMat[Nc - 1][Nr - 1]; } };
				tmp = FNCol; FNCol = FNRow; FNRow = tmp;
				result = true;
				Changed();
			}
			catch ( System.Exception E )
			{
				object ExcObj = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
				Borland.Delphi.Units.System.LastException = ExcObj; throw new EQuameRaError(String.Concat("Component \"", get_Name(), "\": not enough memory on heap"));
			}
			return result;
		}

		/// <summary>
		/// Returns the diagonal sum of a square matrix, or 0.0 when the matrix is not square.
		/// </summary>
		public double Trace()
		{
			int Nr;
			double result = 0.0;
			// Below, the variable m will be accessed twice, but the complicated expression
			// would make horribly incomprehensible C# code if used inline. Thus it is introduced as temporary
			// so that the code base can be compared with the Delphi source.
			double m;
			if ( FNCol == FNRow )
			{
				for ( Nr = 1; Nr <= FNCol; ++ Nr )
					result = double.IsFinite( m = result + Mat[Nr - 1][Nr - 1] ) ? m : throw new System.OverflowException();
			}
			return result;
		}

		public void WriteToOpenXMLFile(ref Borland.Delphi.Text OutFile, bool CreateHeader, string DataID)
		{ throw new ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMatrix.WriteToOpenXMLFile")); }

		public void WriteToXMLStream(Borland.Vcl.TStream OutStream, bool CreateHeader, string DataID)
		{ throw new ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMatrix.WriteToXMLStream")); }

		/// <summary>
		/// Reading gives FNCol; setting goes through SetNCols, which keeps at least one column,
		/// preserves overlapping data and may throw ESDLError past 2000 cells.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public int NrOfColumns
		{
			get
			{
				int _ = FNCol; return _;
			}
			set
			{
				SetNCols(value);
			}
		}

		/// <summary>
		/// Reading gives FNRow; setting goes through SetNRows, with the same minimum of one and the
		/// same 2000-cell limit.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public int NrOfRows
		{
			get
			{
				int _ = FNRow; return _;
			}
			set
			{
				SetNRows(value);
			}
		}

		/// <summary>
		/// A stored label only; no calculation in this class uses it.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public string DataID
		{
			get
			{
				string _ = FDataID; return _;
			}
			set
			{
				FDataID = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnChange()
		{
			return FOnChange;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnChange(Borland.Vcl.TNotifyEvent Value)
		{
			FOnChange = Value;
		}
		/// <summary>
		/// Adding a handler replaces any earlier one instead of chaining, and removing clears the
		/// slot only when the given handler equals the stored one. The Synchronized attribute makes
		/// these accessors lock on this instance.
		/// </summary>
		public event Borland.Vcl.TNotifyEvent OnChange { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { set_OnChange(value); } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if (object.Equals(get_OnChange(), value)) set_OnChange(null); } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public BelsaRel.TSortExchgEvent get_OnSortExchange()
		{
			return FOnSortExchange;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnSortExchange(BelsaRel.TSortExchgEvent Value)
		{
			FOnSortExchange = Value;
		}
		/// <summary>
		/// Same single-handler add and remove rules as OnChange; SortCols and SortRows reach this
		/// handler through SortExchange.
		/// </summary>
		public event BelsaRel.TSortExchgEvent OnSortExchange { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { set_OnSortExchange(value); } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if (object.Equals(get_OnSortExchange(), value)) set_OnSortExchange(null); } }

		/// <summary>
		/// Same single-handler scheme as OnChange; CalcDistMat calls this handler only in dmUserDef
		/// mode.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TOnCalcDistanceEvent get_OnCalcDistance()
		{
			return FOnCalcDist;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnCalcDistance(TOnCalcDistanceEvent Value)
		{
			FOnCalcDist = Value;
		}
		// Calculation of the distance between the profiles of the matrix; called by CalcDistMat
		public event TOnCalcDistanceEvent OnCalcDistance { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { set_OnCalcDistance(value); } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if (object.Equals(get_OnCalcDistance(), value)) set_OnCalcDistance(null); } }

		/// <summary>
		/// Name, Tag and the lifecycle hooks below forward to TComponentHelper. Explicit
		/// IVclComponent and IVclPersistent implementations call the protected virtual methods, so
		/// overrides in subclasses still take effect.
		/// </summary>
		[return: Borland.Vcl.TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		/// <summary>
		/// Also provides the component name embedded in every EQuameRaError message in this class.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		[return: Borland.Vcl.TComponentName]
		public string get_Name()
		{
			string _ = GetName(); return _;
		}
		protected internal virtual void SetName([System.Runtime.InteropServices.In]
			[Borland.Vcl.TComponentName]
			string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		void Borland.Vcl.IVclComponent.SetName(string NewName)
		{ this.SetName(NewName); }

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Name([System.Runtime.InteropServices.In]
			[Borland.Vcl.TComponentName]
			string NewName)
		{
			SetName(NewName);
		}
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		[return: Borland.Vcl.Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		/// <summary>
		/// The Tag value is kept by TComponentHelper, not in a field of this class.
		/// </summary>
		[Borland.Vcl.Variant]
		[System.ComponentModel.BrowsableAttribute(true)]
		public object Tag
		{
			[return: Borland.Vcl.Variant]
			get
			{
				object _ = GetTag(); return _;
			}
			[param: Borland.Vcl.Variant]
			set
			{
				SetTag(value);
			}
		}
		protected internal void SetTag([Borland.Vcl.Variant]
			object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		protected internal void ChangeName([System.Runtime.InteropServices.In]
			[Borland.Vcl.TComponentName]
			string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		void Borland.Vcl.IVclPersistent.DefineProperties(Borland.Vcl.TFiler Filer)
		{ this.DefineProperties(Filer); }
		protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			TComponentHelper.GetChildren(this,  Proc,  Root);
		}
		void Borland.Vcl.IVclComponent.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{ this.GetChildren(Proc, Root); }
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildOwner()
		{ return this.GetChildOwner(); }
		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildParent()
		{ return this.GetChildParent(); }
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		System.MarshalByRefObject Borland.Vcl.IVclPersistent.GetOwner()
		{ return this.GetOwner(); }
		protected internal Borland.Vcl.TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this,  Sender,  Args);
		}
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		void Borland.Vcl.IVclComponent.Loaded()
		{ this.Loaded(); }
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
		{
			TComponentHelper.Notification(this,  AComponent,  Operation);
		}
		void Borland.Vcl.IVclComponent.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
		{ this.Notification(AComponent, Operation); }
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		void Borland.Vcl.IVclComponent.PaletteCreated()
		{ this.PaletteCreated(); }
		protected internal virtual void ReadState(Borland.Vcl.TReader Reader)
		{
			TComponentHelper.ReadState(this,  Reader);
		}
		void Borland.Vcl.IVclComponent.ReadState(Borland.Vcl.TReader Reader)
		{ this.ReadState(Reader); }
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this,  Value);
		}
		protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)]
			bool SetChildren)
		{
			TComponentHelper.SetDesigning(this,  Value,  SetChildren);
		}
		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this,  Value);
		}
		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this,  Value);
		}
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this,  Child,  Order);
		}
		void Borland.Vcl.IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{ this.SetChildOrder(Child, Order); }
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		void Borland.Vcl.IVclComponent.Updating()
		{ this.Updating(); }
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		void Borland.Vcl.IVclComponent.Updated()
		{ this.Updated(); }
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In]
			string CurName, [System.Runtime.InteropServices.In]
			string NewName)
		{
			TComponentHelper.ValidateRename(this,  AComponent,  CurName,  NewName);
		}
		void Borland.Vcl.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{ this.ValidateRename(AComponent, CurName, NewName); }
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this,  AComponent);
		}
		void Borland.Vcl.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent)
		{ this.ValidateContainer(AComponent); }
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this,  AComponent);
		}
		void Borland.Vcl.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent)
		{ this.ValidateInsert(AComponent); }
		protected internal virtual void WriteState(Borland.Vcl.TWriter Writer)
		{
			TComponentHelper.WriteState(this,  Writer);
		}
		void Borland.Vcl.IVclComponent.WriteState(Borland.Vcl.TWriter Writer)
		{ this.WriteState(Writer); }
		/// <summary>
		/// The public component operations from here on forward to TComponentHelper with no
		/// matrix-specific handling.
		/// </summary>
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}
		public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this,  Action);
		}
		// Search component with name AName (not case sensitive)
		public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In]
			string AName)
		{
			return TComponentHelper.FindComponent(this,  AName);
		}
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this,  AComponent);
		}
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this,  AComponent);
		}
		public Borland.Vcl.TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}
		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}
		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}
		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.InsertComponent(this,  AComponent);
		}
		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveComponent(this,  AComponent);
		}
		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			TComponentHelper.SetParentComponent(this,  Value);
		}
		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this,  IsSubComponent);
		}
		public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this,  Action);
		}
		// Interface handling
		public bool IsImplementorOf([System.Runtime.InteropServices.In]
			[Borland.Delphi.IInterface]
			object I)
		{
			return TComponentHelper.IsImplementorOf(this,  I);
		}
		public bool ReferenceInterface([System.Runtime.InteropServices.In]
			[Borland.Delphi.IInterface]
			object I, Borland.Vcl.TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this,  I,  Operation);
		}
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In]
			string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance,  NewName);
		}
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance,  Parent);
		}
		/// <summary>
		/// Assign, AssignTo and GetRootDesigner forward to TPersistentHelper; this class adds no
		/// matrix-specific handling to them.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this,  Dest);
		}
		void Borland.Vcl.IVclPersistent.AssignTo(System.MarshalByRefObject Dest)
		{ this.AssignTo(Dest); }
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this,  Source);
		}
		public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		// class
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ObjectClass))]
		public Borland.Delphi.ObjectClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// Class-reference type for TMatrix. Its static constructor creates DefaultInstance and
		/// runs TMatrix's static constructor, and CreateMatrix builds a new TMatrix for the given
		/// owner.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class TMatrixClass : Borland.Delphi.ObjectClass
		{
			public static TMatrixClass DefaultInstance;
			public TMatrixClass() : base() { FInstanceTypeHandle =  typeof(TMatrix).TypeHandle; }
			static TMatrixClass() { DefaultInstance = new TMatrix.TMatrixClass(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMatrix).TypeHandle); }
			public virtual object CreateMatrix(System.ComponentModel.Component AOwner)
			{
				object _ = new TMatrix(AOwner); return _;
			}
			protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In]
			string ClassID, [System.Runtime.InteropServices.In]
			string ProgID)
			{
				TComponentHelper.UpdateRegistry(this,  Register,  ClassID,  ProgID);
			}
		}
		/// <summary>
		/// These static members forward to TObjectHelper and take the class reference as Self.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4u)]
		public static string ClassName(TMatrix.TMatrixClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TMatrix.TMatrixClass Self, [System.Runtime.InteropServices.In]
			string Name)
		{
			return TObjectHelper.ClassNameIs(Self,  Name);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ObjectClass))]
		public static Borland.Delphi.ObjectClass ClassParent(TMatrix.TMatrixClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TMatrix.TMatrixClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TMatrix.TMatrixClass Self, Borland.Delphi.ObjectClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self,  AClass);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TMatrix.TMatrixClass Self, [System.Runtime.InteropServices.In]
			string AName)
		{
			return TObjectHelper.MethodAddress(Self,  AName);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TMatrix.TMatrixClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self,  ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In]
			string AName)
		{
			return TObjectHelper.FieldAddress(this,  AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this,  ref  Message);
		}

		/// <summary>
		/// Runs the static constructor of QuameRa.Units.QuameRa before TMatrix is used, since this
		/// class relies on its static members NumPerm and GetLightEdMsg.
		/// </summary>
		static TMatrix() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(QuameRa.Units.QuameRa).TypeHandle); }

		// Inverts the square matrix Self in place by LU decomposition with scaled partial pivoting;
		// returns false if the matrix is singular
		private static bool InvertLU([System.Runtime.InteropServices.In] ref PivotWorkspace Work, [System.Runtime.InteropServices.In] TMatrix Self)
		{
			int Nr, Nc, j, PivotRow, FirstNonZero;
			double Sum, RowMax, Largest, Pivot, temp;
			double ev, ew, ex, ey, ez, fa, fb, fc, fd, fe, ff, fg, fh, fi;
			// Once result is false the later stages are skipped, but Self.Mat keeps whatever the
			// elimination has already written.
			bool result = true;
			// row scaling and initialisation
			for ( Nr = 1; Nr <= Self.FNCol; ++ Nr )
			{
				// PermIX starts as the identity and then records, for each column step, the row
				// that was swapped into place.
				Work.PermIX[Nr - 1] = Nr;
				RowMax = 0.0;
				for ( Nc = 1; Nc <= Self.FNCol; ++ Nc )
					if ( ( double.IsFinite( ev = System.Math.Abs( Self.Mat[Nc - 1][Nr - 1] ) ) ? ev : throw new System.OverflowException() ) > RowMax )
						RowMax = double.IsFinite( ew = System.Math.Abs( Self.Mat[Nc - 1][Nr - 1] ) ) ? ew : throw new System.OverflowException();
				// An all-zero row has no scale factor and makes the matrix singular; Self.Mat has
				// not been modified at this point.
				if ( RowMax == 0.0 )
					result = false; else Work.RowScal[Nr - 1] = double.IsFinite( ex = 1.0 / RowMax ) ? ex : throw new System.OverflowException();
			}
			// loop over columns
			if ( result )
			{
				// Same Crout elimination as LUdecomposition, done directly in Self.Mat, so
				// afterwards it holds L's multipliers below the diagonal and U on and above it. No
				// permutation sign is tracked here.
				for ( Nc = 1; Nc <= Self.FNCol; ++ Nc )
				{
					for ( Nr = 1; Nr <= Nc - 1; ++ Nr )
					{
						Sum = Self.Mat[Nc - 1][Nr - 1];
						for ( j = 1; j <= Nr - 1; ++ j ) Sum = double.IsFinite( ey = Sum - Self.Mat[j - 1][Nr - 1] * Self.Mat[Nc - 1][j - 1] ) ? ey : throw new System.OverflowException();
						Self.Mat[Nc - 1][Nr - 1] = Sum;
					}
					// find largest element for pivot
					Largest = 0.0;
					PivotRow = 0;
					for ( Nr = Nc; Nr <= Self.FNCol; ++ Nr )
					{
						Sum = Self.Mat[Nc - 1][Nr - 1];
						for ( j = 1; j <= Nc - 1; ++ j ) Sum = double.IsFinite( ez = Sum - Self.Mat[j - 1][Nr - 1] * Self.Mat[Nc - 1][j - 1] ) ? ez : throw new System.OverflowException();
						Self.Mat[Nc - 1][Nr - 1] = Sum;
						if ( ( double.IsFinite( fb = Work.RowScal[Nr - 1] * ( double.IsFinite( fa = System.Math.Abs( Sum ) ) ? fa : throw new System.OverflowException() ) ) ? fb : throw new System.OverflowException() ) >= Largest )
						{
							Largest = double.IsFinite( fd = Work.RowScal[Nr - 1] * ( double.IsFinite( fc = System.Math.Abs( Sum ) ) ? fc : throw new System.OverflowException() ) ) ? fd : throw new System.OverflowException();
							PivotRow = Nr;
						}
					}
					// interchange rows
					if ( Nc != PivotRow )
					{
						for ( j = 1; j <= Self.FNCol; ++ j ) { temp = Self.Mat[j - 1][PivotRow - 1]; Self.Mat[j - 1][PivotRow - 1] = Self.Mat[j - 1][Nc - 1]; Self.Mat[j - 1][Nc - 1] = temp; }
						Work.RowScal[PivotRow - 1] = Work.RowScal[Nc - 1];
					}
					Work.PermIX[Nc - 1] = PivotRow;
					// singular matrix: ensure nonzero pivot
					if ( ( double.IsFinite( fe = System.Math.Abs( Self.Mat[Nc - 1][Nc - 1] ) ) ? fe : throw new System.OverflowException() ) < 1e-100 )
					{ result = false; Self.Mat[Nc - 1][Nc - 1] = 1e-100; }
					// divide by pivot element
					if ( Nc != Self.FNCol )
					{ Pivot = Self.Mat[Nc - 1][Nc - 1]; for ( Nr = Nc + 1; Nr <= Self.FNCol; ++ Nr ) { Self.Mat[Nc - 1][Nr - 1] = double.IsFinite( ff = Self.Mat[Nc - 1][Nr - 1] / Pivot ) ? ff : throw new System.OverflowException(); } }
				}
			}
			// loop over columns of identity matrix
			if ( result )
			{
				// Solves the system for each unit vector e_Nc, giving column Nc of the inverse.
				// Rows (2,1) and (4,3), for example, invert to rows (1.5,-0.5) and (-2,1).
				for ( Nc = 1; Nc <= Self.FNCol; ++ Nc )
				{
					for ( Nr = 1; Nr <= Self.FNCol; ++ Nr ) Work.Bias[Nr - 1] = 0.0;
					Work.Bias[Nc - 1] = 1.0;
					// forward solution with possible interchanges
					FirstNonZero = 0;
					// Forward substitution solves with L, whose diagonal is 1, so there is no
					// division. FirstNonZero skips leading entries that are still zero: for e_3
					// with no swaps, rows 1 and 2 stay 0 and the sums start at row 3.
					for ( Nr = 1; Nr <= Self.FNCol; ++ Nr )
					{
						// Reads the entry at the recorded pivot row and moves entry Nr there,
						// replaying the row interchange made at step Nr.
						Sum = Work.Bias[Work.PermIX[Nr - 1] - 1];
						Work.Bias[Work.PermIX[Nr - 1] - 1] = Work.Bias[Nr - 1];
						if ( FirstNonZero != 0 )
						{ for ( j = FirstNonZero; j <= Nr - 1; ++ j ) Sum = double.IsFinite( fg = Sum - Self.Mat[j - 1][Nr - 1] * Work.Bias[j - 1] ) ? fg : throw new System.OverflowException(); }
						else if ( Sum != 0.0 )
							FirstNonZero = Nr;
						Work.Bias[Nr - 1] = Sum;
					}
					// backward substitution for this column
					for ( Nr = Self.FNCol; Nr >= 1; -- Nr )
					{
						// Backward substitution solves with U from the last row upward, dividing
						// by U's diagonal, which is at least 1e-100 in magnitude.
						Sum = Work.Bias[Nr - 1];
						if ( Nr < Self.FNCol )
						{ for ( j = Nr + 1; j <= Self.FNCol; ++ j ) Sum = double.IsFinite( fh = Sum - Self.Mat[j - 1][Nr - 1] * Work.Bias[j - 1] ) ? fh : throw new System.OverflowException(); }
						Work.Bias[Nr - 1] = double.IsFinite( fi = Sum / Self.Mat[Nr - 1][Nr - 1] ) ? fi : throw new System.OverflowException();
					}
					// store results in this column of the inverse
					for ( Nr = 1; Nr <= Self.FNCol; ++ Nr ) Work.DummyMat[Nc - 1][Nr - 1] = Work.Bias[Nr - 1];
				}
				// save inverse in original matrix
				for ( Nr = 1; Nr <= Self.FNCol; ++ Nr )
					for ( Nc = 1; Nc <= Self.FNCol; ++ Nc )
						Self.Mat[Nc - 1][Nr - 1] = Work.DummyMat[Nc - 1][Nr - 1];
			}
			return result;
		}
	}
}
