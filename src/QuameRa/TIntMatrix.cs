/*
 * Implements an integer matrix component that stores its cells either as a dense jagged array
 * Mat[column][row] or as a sparse list of (column, row, value) entries ordered by column and then
 * row, with FIsSparse choosing which form is live. Callers address cells 1-based through the Elem
 * indexer, which routes to GetVal and SetVal; those two and several bulk operations branch on
 * FIsSparse. Mirroring, sorting, multiplying, Percentile, Quartiles and the geometric and harmonic
 * means read Mat directly, so they need the dense form. ArrayToSparse and SparseToArray switch
 * between the forms, and Resize reshapes either one. Mutations raise OnChange through Changed, the
 * sort routines report each swap through OnSortExchange, and the lower part forwards component
 * plumbing to the Borland VCL helper classes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuameRa
{

public partial class TIntMatrix : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IVclComponent, Borland.Vcl.IVclPersistent
{
	// fields
	internal int[][] Mat;
	/// <summary>
	/// Sparse storage: the first FSparseNumElem slots hold the stored cells ordered by colidx, then
	/// rowidx. GetVal and SetVal binary-search this order, so code that writes the list (SetVal,
	/// ArrayToSparse, Resize, Transpose) must keep it. Slots from FSparseNumElem up to
	/// FNumAllocated are spare capacity.
	/// </summary>
	internal TSpMatElemInt[] SpMat;
	/// <summary>
	/// True while SpMat is the live storage. The dense Mat is not allocated by the sparse
	/// constructor and is set to null by ArrayToSparse; SparseToArray sets SpMat to null in turn.
	/// </summary>
	internal bool FIsSparse;
	/// <summary>
	/// FNCol and FNRow are the dimensions reported by NrOfColumns and NrOfRows. FAllocBy is the
	/// step by which SpMat grows, FNumAllocated its current length and FSparseNumElem the count of
	/// stored entries.
	/// </summary>
	internal int FNCol, FNRow, FAllocBy, FNumAllocated, FSparseNumElem;
	/// <summary>
	/// Bounding box of the stored sparse entries. An empty list starts with Low = int.MaxValue and
	/// High = 1, so the first insert lowers Low through its min check and GetVal's box test fails
	/// for all indices while these values stand.
	/// </summary>
	internal int FSparseLowCol, FSparseHighCol, FSparseLowRow, FSparseHighRow;
	/// <summary>
	/// Backing store for the DataID property.
	/// </summary>
	private string FDataID;
	/// <summary>
	/// Single handler for OnChange, invoked by Changed. The event accessors replace the handler
	/// rather than combining handlers.
	/// </summary>
	private Borland.Vcl.TNotifyEvent FOnChange;
	/// <summary>
	/// Single handler that SortExchange notifies for each swap made by SortCols or SortRows.
	/// </summary>
	private BelsaRel.TSortExchgEvent FOnSortExchange;
	/// <summary>
	/// Makes Dispose run base.Dispose at most once.
	/// </summary>
	private bool Disposed_;


	//***********************************************************************
	//*  local helpers                                                      *
	//***********************************************************************

	static T[] ChangeArrayLength<T>( T[] Source, int NewLength)
	{
		// Returns a new array of NewLength elements (a negative length gives an empty array) whose
		// leading part is copied from Source. Elements past Source.Length take default values, so
		// a grown int[] is zero-filled: Source {4,5,6} with NewLength 5 gives {4,5,6,0,0}, and
		// NewLength 2 gives {4,5}. Source itself is not written, which Resize relies on to keep
		// Mat intact until the new array is ready.
		T[] Result = new T[NewLength < 0 ? 0 : NewLength];
		if ( NewLength > 0   &&   Source != null )
		{
			System.Array.Copy( Source, Result, System.Math.Min( Source.Length, NewLength));
		}
		return Result;
	}

	/// <summary>
	/// Turns a NaN or infinite double into OverflowException, so the statistics methods stop
	/// instead of returning a non-finite value; for example 0.0 / 0 gives NaN and throws here.
	/// </summary>
	static double CheckFinite( double Value)
	{
		if ( double.IsNaN( Value )   ||   double.IsInfinity( Value ) )
		{
			throw new System.OverflowException();
		}
		return Value;
	}

	/// <summary>
	/// Reads cell (column Nc, row Nr), 1-based, from whichever storage is live and returns 0 for
	/// any index outside it, so callers can read past the edges without a check. In the sparse
	/// form, positions inside the bounding box that are not stored also read 0.
	/// </summary>
	internal int GetVal( int Nc, int Nr)
{		 int Result;
		int a, b, c, d;

	if ( !FIsSparse )
	{
		// Not sparse array representation

		if ( this.Mat != null   &&   Nc >= 1   &&   Nc <= FNCol   &&
		     Nr >= 1   &&   Nr <= FNRow ) {
			// Mat is indexed [column][row] and is zero-based, hence the −1 on both indices.
			d = this.Mat[Nc-1][Nr-1];
		}
		else {
			d = 0;
		}
	}

	else if ( this.SpMat != null   &&   Nc >= FSparseLowCol   &&
	     Nc <= FSparseHighCol   &&   Nr >= FSparseLowRow   &&
	     Nr <= FSparseHighRow ) {

			// Sparse array representation

			b = 1;
			// Lower-bound binary search over 1-based positions b..c. It ends with b on the first
			// entry whose (colidx, rowidx) is not less than (Nc, Nr), or on the last entry if all
			// are smaller. For entries (1,2), (2,1), (2,3) and a lookup of (2,3): a = 2 has colidx
			// 2 and rowidx 1 < 3, so b = 3 = c and the loop stops on the match.
			c = FSparseNumElem;
			while ( b < c ) {
				a = (b + c) / 2;
				if ( Nc == SpMat[a-1].colidx ) {
					if ( SpMat[a-1].rowidx < Nr ) {
						b = a + 1;
					}
					else {
						c = a;
					}
				}
				else if ( SpMat[a-1].colidx < Nc ) {
					b = a + 1;
				}
				else {
					c = a;
				}
			}

			// The search only narrows the range, so the entry it lands on must still be compared;
			// a mismatch means the cell is not stored and reads 0.
			if ( SpMat[b-1].colidx == Nc   &&   SpMat[b-1].rowidx == Nr ) {
				d = SpMat[b-1].value;
			}
			else {
				d = 0;
			}
	}

	else {
		// Outside the bounding box the value is 0 without any search.
		d = 0;
	}

	Result = d;
	return Result;

}
	/// <summary>
	/// Writes cell (Nc, Nr). In the dense form an index outside 1..FNCol, 1..FNRow is ignored and
	/// raises no OnChange. In the sparse form there is no range check: an existing entry is
	/// overwritten in place, otherwise a new entry is inserted at its sorted position and the
	/// bounds and dimensions grow to include it. Writing 0 stores an entry like any other value;
	/// nothing is removed.
	/// </summary>
	internal void SetVal( int Nc, int Nr, int Value)
{		int a, b, c, d, f;

	if ( !FIsSparse ) {
		// No sparse array representation

		if ( this.Mat != null   &&   Nc >= 1   &&   Nc <= FNCol   &&
		     Nr >= 1   &&   Nr <= FNRow ) {
			 this.Mat[Nc-1][Nr-1] = Value;
			this.Changed();
		}
	}

	else if ( this.SpMat != null ) {

			// Sparse array representation

			a = 1;
			// Same lower-bound search as in GetVal, with a as the low end and b as the midpoint.
			// With no entries c is 0, the loop is skipped and a stays 1.
			c = FSparseNumElem;
			while ( a < c ) {
				b = (a + c) / 2;
				if ( Nc == SpMat[b-1].colidx ) {
					if ( SpMat[b-1].rowidx < Nr ) {
						a = b + 1;
					}
					else {
						c = b;
					}
				}
				else if ( SpMat[b-1].colidx < Nc ) {
					a = b + 1;
				}
				else {
					c = b;
				}
			}

			// The FSparseNumElem check covers the empty list, where slot a−1 holds no entry to
			// compare.
			if ( FSparseNumElem > 0   &&   SpMat[a-1].colidx == Nc   &&   SpMat[a-1].rowidx == Nr ) {
				SpMat[a-1].value = Value;
			}

			else {
		// Grows SpMat by FAllocBy slots when it is full; ChangeArrayLength keeps the existing
		// entries. An allocation failure is reported as EQuameRaError.
		if ( (FSparseNumElem + 1) > FNumAllocated ){
			FNumAllocated = FNumAllocated + FAllocBy;
			try {
			       SpMat= ChangeArrayLength(SpMat,FNumAllocated);
                   } catch(System.Exception){
				throw new EQuameRaError("Component \"" + Name + "\": not enough memory on heap");
			       }
			 }

		// The search stops on the last entry when every entry is smaller than the key, so a moves
		// one slot right when the entry at a sorts before (Nc, Nr). With entries (1,1), (3,2) and
		// a new (4,1), the search ends at a = 2, colidx 3 < 4 gives a = 3, and the cell is
		// appended.
		if ( FSparseNumElem > 0 ) {
			if ( SpMat[a-1].colidx < Nc )
			{
				a++;
			}
			else if ( SpMat[a-1].colidx == Nc   &&   SpMat[a-1].rowidx < Nr )
			{
				a++;
			}
		}

		// this is where it is inserted
		FSparseNumElem++;
		// Shifts the entries from slot a upward by one, working from the top down so that none is
		// overwritten before it is moved; the new cell then goes into slot a. Inserting (2,5) into
		// (1,1), (3,2) leaves a = 2, moves (3,2) to slot 3 and gives (1,1), (2,5), (3,2).
		f = FSparseNumElem;
		for (d = f; d >= a+1; d--)
		{
			SpMat[d-1] = SpMat[d-1-1];
		}

			SpMat[a-1].colidx = Nc;
			SpMat[a-1].rowidx = Nr;
			SpMat[a-1].value  = Value;

			// Widens the bounding box to the new cell; the first insert into an empty list
			// replaces the int.MaxValue low values.
			if (Nc < FSparseLowCol)
			{
				FSparseLowCol = Nc;
			}

			if (Nr < FSparseLowRow)
			{
				FSparseLowRow = Nr;
			}

			if (Nc > FSparseHighCol)
			{
				FSparseHighCol = Nc;
			}

			if (Nr > FSparseHighRow)
			{
				FSparseHighRow = Nr;
			}


			// The sparse dimensions follow the highest stored column and row, so NrOfColumns and
			// NrOfRows report the extent of the stored cells after an insert.
			FNCol     = FSparseHighCol;
			FNRow     = FSparseHighRow;
		}
		// Raised on both the overwrite and the insert path.
		this.Changed();
	}

}
	/// <summary>
	/// Column-count setter behind NrOfColumns. Values below 1 become 1, the row count is kept and
	/// Resize does the work, so it throws when the new size exceeds Resize's cell limit.
	/// </summary>
	internal void SetNCols( int value)
{
	 if ( value < 1 )
	 {
		 value = 1;
	}
	// restrict number of columns

	Resize( value, FNRow);     // resize the matrix

}
	/// <summary>
	/// Row-count setter behind NrOfRows, with the same lower limit of 1 and the same Resize rules;
	/// the column count is kept.
	/// </summary>
	internal void SetNRows( int value)
{
	 if ( value < 1 )
	 {
		 value = 1;
	}
	// restrict number of rows

	Resize( FNCol, value);     // resize the matrix

}


	//***********************************************************************
	//*  local functions                                                    *
	//***********************************************************************


	internal void SkewKurtIntern( int LowCol, int LowRow, int HighCol, int HighRow, ref double Skewness, ref double Kurtosis, ref int NumData)
{
	// Shared core of SkewKurt and SkewKurtSample. The rectangle is clamped to the matrix and put
	// in order, and then two passes run: the first sums the cells to get the mean, the second sums
	// the deviations b and their powers b², b³ and b⁴. NumData returns the cell count so that the
	// sample version can apply its corrections. If both storages are null the outputs stay 0 and
	// NumData is not set.
	double x, Mean, DummyVar;
	int Col, Row;
		double a, b;

	Skewness = 0;
	Kurtosis = 0;
	if ( Mat !=null   ||   SpMat != null )
	{

		// Each corner is clamped to 1..FNCol or 1..FNRow and then swapped if reversed, so the
		// loops below stay inside the matrix dimensions.
		if ( LowCol < 1 )
		{
			LowCol = 1;
		}

		if ( LowCol > FNCol )
		{
			LowCol = FNCol;
		}

		if ( LowRow < 1 )
		{
			LowRow = 1;
		}

		if ( LowRow > FNRow )
		{
			LowRow = FNRow;
		}

		if ( HighCol < 1 )
		{
			HighCol = 1;
		}

		if ( HighCol > FNCol )
		{
			HighCol = FNCol;
		}

		if ( HighRow < 1 )
		{
			HighRow = 1;
		}

		if ( HighRow > FNRow )
		{
			HighRow = FNRow;
		}

		if ( LowRow > HighRow ) {
			GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow);
		}

		if ( LowCol > HighCol ) {
			GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol);
		}


		NumData = 0;
		x = 0;
		for ( Col=LowCol;Col<=HighCol;Col+=1) {
			for ( Row=LowRow;Row<=HighRow;Row+=1) {
				// Sparse cells go through GetVal, which supplies 0 for cells not stored, so
				// implicit zeros count toward the mean.
				if ( FIsSparse ) {
					x = CheckFinite( x + GetVal( Col,Row));
				}
				else {
					x = CheckFinite( x + Mat[Col-1][Row-1]);
				}

				NumData++;
			}
		}

		// Mean of the clamped rectangle, with every cell counted, zeros included.
		Mean = CheckFinite( x / NumData);
		DummyVar = 0;
		x = 0;
		for ( Col=LowCol;Col<=HighCol;Col+=1) {
			for ( Row=LowRow;Row<=HighRow;Row+=1) {
				if ( FIsSparse ) {
					b = CheckFinite( GetVal( Col,Row) - Mean);
				}
				else {
					b = CheckFinite( Mat[Col-1][Row-1] - Mean);
				}

				// x collects Σb, which is zero apart from rounding in the mean, and a carries the
				// running power b², b³, b⁴ into the three sums.
				x = CheckFinite( x + b);
				a = CheckFinite( b * b);
				DummyVar = CheckFinite( DummyVar + a);
				a = CheckFinite( a * b);
				Skewness = CheckFinite( Skewness + a);
				a = CheckFinite( a * b);
				Kurtosis = CheckFinite( Kurtosis + a);
			}
		}

		if ( NumData > 1 )
		{
			// Sample standard deviation s = √((Σb² − (Σb)²/n)/(n−1)); the (Σb)²/n term removes the
			// rounding left in the mean. For cells 1, 2, 3 the mean is 2, b is −1, 0, 1, so Σb² =
			// 2 and s = √(2/2) = 1. With a single cell this is skipped and both results stay 0,
			// since its only deviation is 0.
			DummyVar = Borland.Delphi.Units.System.Sqrt( CheckFinite( ( DummyVar - x * x / NumData ) / ( NumData - 1 )));

			// With s = 0 the sums are left as they are, so there is no division by zero. Otherwise
			// skewness = Σb³/n/s³ and kurtosis is the excess Σb⁴/n/s⁴ − 3; for 1, 2, 3 that gives
			// skewness 0 and kurtosis 2/3 − 3 ≈ −2.33.
			if ( DummyVar != 0 )
			{
				Skewness = CheckFinite( Skewness / NumData / DummyVar / DummyVar / DummyVar);
				Kurtosis = CheckFinite( Kurtosis / NumData / ( DummyVar * DummyVar * ( DummyVar * DummyVar ) ) - 3);
			}
		}

	} // if ( Mat!=nil )

}

	/// <summary>
	/// Passes a swap made by SortCols (ExchgWhat 1: columns index1 and index2 swapped over the row
	/// band first..last) or SortRows (ExchgWhat 2: rows swapped over the column band) to the
	/// OnSortExchange handler, if one is set.
	/// </summary>
	protected internal void SortExchange( byte ExchgWhat,  int index1, int index2, int first, int last)
{
	 if ( FOnSortExchange != null )
	 {
		 FOnSortExchange(this, ExchgWhat, index1, index2, first, last);
	}

}

	//***********************************************************************
	//*  Constructor v1                                                     *
	//***********************************************************************

	public TIntMatrix( System.ComponentModel.Component AOwner) {

		// Creates a dense 1×1 matrix holding 0. The component is registered with AOwner through
		// TComponentHelper.Create first, and any failure while allocating the storage is reported
		// as EQuameRaError.
		int j, k;

		// The new component is created
		Borland.Vcl.TComponentHelper.Create( this, AOwner);
		FIsSparse = false;
		FNCol   = 1;
		FNRow   = 1;
		FDataID = "";

		try  {
			Mat = ChangeArrayLength(Mat, FNCol);

			// Each column array gets FNRow entries; Mat[column] is one whole column.
			for ( j = 0; j < FNCol; j++) {
				Mat[j] = ChangeArrayLength(Mat[j], FNRow);
			}

			for ( j=1;j<=FNCol;j+=1) {
				for ( k=1;k<=FNRow;k+=1) {
					Mat[j-1][k-1] = 0;
				}
			}
		}
		
		catch(System.Exception){
			throw new EQuameRaError("Component \"" + Name + "\": not enough memory on heap");
		}

	}


	//***********************************************************************
	//* Constructor init sparse vector                                      *
	//***********************************************************************

	[Borland.Delphi.TIdentifier("CreateSparse")]
	public TIntMatrix( System.ComponentModel.Component AOwner,  int AllocBy, [In] MatrixKind Kind = default(MatrixKind)) {

		// create the SComponent object
		Borland.Vcl.TComponentHelper.Create( this, AOwner);
		// Sparse constructor: the matrix starts empty with 0 × 0 dimensions and SpMat
		// pre-allocated to AllocBy slots (at least 1), which is also the growth step SetVal uses.
		FIsSparse = true;

		// setup variables
		FAllocBy = AllocBy;
		if ( FAllocBy < 1 )
		{
			FAllocBy = 1;
		}

		try  {
			SpMat= ChangeArrayLength(SpMat, FAllocBy);
		}
		catch(System.Exception){
			throw new EQuameRaError("Component \"" + Name + "\": not enough memory on heap");
		}

		FNumAllocated  = FAllocBy;
		FSparseNumElem = 0;
		// Empty-list values: low bounds at int.MaxValue and high bounds at 1, so the first SetVal
		// sets both ends through its min and max checks.
		FSparseLowCol  = int.MaxValue;
		FSparseHighCol = 1;
		FSparseLowRow  = int.MaxValue;
		FSparseHighRow = 1;

		// A new sparse matrix reports 0 × 0; the first SetVal sets the dimensions to the stored
		// cell's column and row.
		FNCol    = 0;
		FNRow    = 0;
		FDataID  = "";

	}

	/// <summary>
	/// Hides Component.Dispose instead of overriding it, so a call through a Component-typed
	/// reference goes to Component.Dispose directly. Disposed_ turns repeated calls through this
	/// type into no-ops.
	/// </summary>
	public new virtual void Dispose()
	{
		if (!Disposed_)
		{
			base.Dispose();
			Disposed_ = true;
		}
	}

	/// <summary>
	/// 1-based cell access as this[column, row], exposed to other .NET languages under the name
	/// Elem and hidden from the property browser. Reads outside the matrix give 0; writes follow
	/// the SetVal rules for the live storage.
	/// </summary>
	[IndexerName("Elem")]
	[Browsable(false)]
	public int this[int Nc,  int Nr] { get { return  (GetVal(Nc,Nr)); } set { SetVal(Nc,Nr,value);} }




	//***********************************************************************
	//* This procedure adds MatB to my matrix                               *
	//***********************************************************************

	public Boolean Add( TIntMatrix MatB)
	{
		// Adds MatB into this matrix cell by cell and returns true only when it did. A sparse
		// target is left unchanged and the result is false, as it is for a null MatB. A dense
		// target accepts either a sparse MatB whose highest stored column and row fit inside it,
		// adding each stored entry, or a dense MatB of exactly the same size.
		Boolean Result;
		int i, j, k;

		Result = false;

		if ( MatB != null)
		{	 // B exists

			if ( FIsSparse )
			{
				//Not yet available

			}
			else if ( MatB.FIsSparse )
			{	//Matrix B is sparse

				// Only stored entries are added; cells not stored in a sparse MatB are zero and
				// would not change the target anyway. A 3 × 3 target accepts MatB entries up to
				// column 3 and row 3, and each entry (c, r, v) adds v to Mat[c−1][r−1].
				if ( FNCol>= MatB.FSparseHighCol   &&   FNRow >= MatB.FSparseHighRow )
				{
					Result = true;
					for ( k=1;k<=MatB.FSparseNumElem;k+=1) {
						j = MatB.SpMat[k-1].rowidx;
						i = MatB.SpMat[k-1].colidx;
						Mat[i-1][j-1] = Mat[i-1][j-1] + MatB.SpMat[k-1].value;
					}
					Changed();
				}  // matrix is big enough
			}    // matrix B is sparse

			else {    //Matrix B is not sparse
				// A dense MatB must match both dimensions exactly; any mismatch returns false
				// without touching a cell.
				if ( FNCol == MatB.NrOfColumns   &&   FNRow == MatB.NrOfRows )
				{
					Result = true;
					for ( j=1;j<=FNRow;j+=1) {
				        for ( i=1;i<=FNCol;i+=1) {
							Mat[i-1][j-1] = Mat[i-1][j-1] + MatB.Mat[i-1][j-1];
						}
					}
					this.Changed();
				}
			}
		}  // if matrix B exists

		return Result;
	}


	//***********************************************************************
	//* This procedure converts the full matrix to a sparse matrix          *
	//***********************************************************************

	public void ArrayToSparse( int AllocBy)
	{
		// Converts dense storage to sparse in place and does nothing if the matrix is already
		// sparse. The dimensions are kept, non-zero cells become entries and zero cells are
		// dropped, after which Mat is released.
		int j;
		int i;

		if ( !FIsSparse )
		{

			FIsSparse = true;

			// set AllocBy
			FAllocBy = AllocBy;
			if ( FAllocBy < 1 )
			{
				FAllocBy = 1;
			}
			try  {
				SpMat= ChangeArrayLength(SpMat, FAllocBy);
			}
			catch(System.Exception){
				throw new EQuameRaError("Component \"" + Name + "\": not enough memory on heap");
			}

			FNumAllocated = FAllocBy;
			// Resets the list to empty with the same starting values as the sparse constructor, so
			// the min and max checks below start fresh.
			FSparseNumElem = 0;
			FSparseLowCol = int.MaxValue;
			FSparseHighCol = 1;
			FSparseLowRow = int.MaxValue;
			FSparseHighRow = 1;

			// Scanning column by column, and row by row inside each column, emits entries already
			// ordered by colidx and then rowidx, the order GetVal and SetVal search, so no sort is
			// needed. A 2 × 2 matrix with column 1 = (0, 5) and column 2 = (7, 0) yields (1,2,5)
			// and (2,1,7).
			for ( j=1;j<=FNCol;j+=1) {
        for ( i=1;i<=FNRow;i+=1) {
					// The capacity check runs before the zero test, so a free slot exists whenever
					// a non-zero cell arrives; the array grows by FAllocBy only when the list is
					// full.
					if ( FSparseNumElem + 1 > FNumAllocated )
					{
						FNumAllocated += FAllocBy;
						try  {
							SpMat= ChangeArrayLength(SpMat, FNumAllocated);

						}
						catch(System.Exception){
							throw new EQuameRaError("Component \"" + Name + "\": not enough memory on heap");
						}
					}

					// Zero cells are not stored; they still read back as 0 through GetVal because
					// they are absent.
					if ( Mat[j-1][i-1] != 0 )
					{
						FSparseNumElem++;
						SpMat[FSparseNumElem-1].colidx = j;
						SpMat[FSparseNumElem-1].rowidx = i;
						SpMat[FSparseNumElem-1].value  = Mat[j-1][i-1];

						if (j < FSparseLowCol)
						{
							FSparseLowCol = j;
						}

						if (i< FSparseLowRow)
						{
							FSparseLowRow = i;
						}

						if (j > FSparseHighCol)
						{
							FSparseHighCol = j;
						}

						if (i > FSparseHighRow)
						{
							FSparseHighRow = i;
						}
					}
				}
			}

			// Free matrix

				Mat= null;
		}

	}


	//***********************************************************************
	//* This procedure fires the OnChange event                             *
	//***********************************************************************

	public void Changed()
	{
	 // Raises OnChange with this matrix as sender and does nothing when no handler is set.
	 // Mutating methods call it after changing cells, some once per cell written through SetVal;
	 // ArrayToSparse and SparseToArray do not call it.
	 if (FOnChange != null )
	 {
		FOnChange(this);
	}

	}


	//***********************************************************************
	//* overwrite this matrix with MatSource                                *
	//***********************************************************************

	public void Clone( TIntMatrix MatSource)
	{
	    // Copies MatSource into this matrix only when both use the same storage form; otherwise,
	    // or for a null source, nothing happens. The dense path resizes to the source dimensions
	    // and copies through SetVal, so OnChange fires once per cell and once more at the end, and
	    // Resize's cell limit applies. The sparse path copies the capacity, growth step, count,
	    // bounds, dimensions and each stored entry.
	    int ri, ci;

	if ( MatSource != null   &&   MatSource.FIsSparse == FIsSparse )
	{
		if ( !FIsSparse )
		{
			Resize( MatSource.NrOfColumns, MatSource.NrOfRows);
			// Resize keeps overlapping old values, but after it the dimensions equal the source's,
			// so this loop overwrites every cell.
			for ( ci=1;ci<=MatSource.NrOfColumns;ci+=1) {
				for ( ri=1;ri<=MatSource.NrOfRows;ri+=1) {
					SetVal( ci, ri, MatSource.GetVal( ci, ri));
				}
			}
			this.Changed();
		}
		else
		{
			FNumAllocated  = MatSource.FNumAllocated;
			FAllocBy       = MatSource.FAllocBy;
			// SpMat is sized to the source's allocation, not its count, so the copy keeps the same
			// spare capacity. Any exception inside this block, not only a failed allocation, comes
			// out as the heap-memory EQuameRaError.
			try  {
			SpMat= ChangeArrayLength(SpMat, FNumAllocated);
			FSparseNumElem = MatSource.FSparseNumElem;
			FSparseLowCol = MatSource.FSparseLowCol;
			FSparseHighCol = MatSource.FSparseHighCol;
			FSparseLowRow = MatSource.FSparseLowRow;
			FSparseHighRow = MatSource.FSparseHighRow;
			FNCol = MatSource.FNCol;
			FNRow = MatSource.FNRow;
			{
				for (int i = 1, iEnd_ = MatSource.FSparseNumElem; i <= iEnd_; ++i)
			    {
					SpMat[i-1] = MatSource.SpMat[i-1];
				}
			}
			this.Changed();
			}
			catch(System.Exception){
				throw new EQuameRaError("Component \"" + Name + "\": not enough memory on heap");
			}
		}
	}

	}


	//***********************************************************************
	//* overwrite MatDest with the Col of this matrix                       *
	//***********************************************************************

	public void CopyColToVec( ZenlaVex.TIntVector DestVec,  int Col, int FirstRow, int LastRow)
	{
		// Copies a run of rows from column Col into DestVec starting at its element 1, after
		// zero-filling the vector. Col and both row limits are clamped to the matrix, swapped if
		// reversed, and the run is cut to the vector length. Rows 3..10 into a 4-element vector
		// become rows 3..6 in elements 1..4, and a longer vector keeps zeros after the copied
		// part. Values come from GetVal, so both storage forms work.
		int i;

	if ( DestVec != null )
	{
		if ( FirstRow<1 )
		{
			FirstRow = 1;
		}

		if ( LastRow<1 )
		{
			LastRow = 1;
		}

		if ( FirstRow>FNRow )
		{
			FirstRow = FNRow;
		}

		if ( LastRow>FNRow )
		{
			LastRow = FNRow;
		}

		if ( Col<1 )
		{
			Col = 1;
		}

		if ( Col>FNCol )
		{
			Col = FNCol;
		}

		if ( FirstRow > LastRow ) {
			GarveVan.Units.GarveVan.ExChange( ref FirstRow, ref LastRow);
		}

		// The end of the range is shortened, not its start, so FirstRow still maps to element 1.
		if ( LastRow-FirstRow+1 > DestVec.NrOfElem ) {
			LastRow = FirstRow+DestVec.NrOfElem-1;
		}

		DestVec.Fill( 0);

		for ( i=FirstRow;i<=LastRow;i+=1) {
			DestVec[i-FirstRow+1] = GetVal(Col,i);
		}
	}

	}


	//***********************************************************************
	//* This procedure overwrites this matrix with MatSource                *
	//***********************************************************************

	public void CopyFrom( TIntMatrix MatSource,  int SourceColLo, int SourceRowLo, int SourceColHi, int SourceRowHi, int DestCol, int DestRow)
	{
		// Copies the source rectangle so that its top-left cell lands at (DestCol, DestRow) here;
		// source columns 2..4 with DestCol 5 go to columns 5..7. Source limits are clamped to
		// MatSource and ordered, but destination cells go through SetVal: a dense target silently
		// drops cells that fall outside it, while a sparse target inserts them.
		int SourceCol, SourceRow;

	if ( MatSource !=null )
	{
		if ( SourceColLo < 1 )
		{
			SourceColLo = 1;
		}

		if ( SourceRowLo < 1 )
		{
			SourceRowLo = 1;
		}

		if ( SourceColLo > MatSource.NrOfColumns )
		{
			SourceColLo = MatSource.NrOfColumns;
		}

		if ( SourceRowLo > MatSource.NrOfRows )
		{
			SourceRowLo = MatSource.NrOfRows;
		}

		if ( SourceColHi < 1 )
		{
			SourceColHi = 1;
		}

		if ( SourceRowHi < 1 )
		{
			SourceRowHi = 1;
		}

		if ( SourceColHi > MatSource.NrOfColumns )
		{
			SourceColHi = MatSource.NrOfColumns;
		}

		if ( SourceRowHi > MatSource.NrOfRows )
		{
			SourceRowHi = MatSource.NrOfRows;
		}

		if ( SourceRowLo > SourceRowHi ) {
			GarveVan.Units.GarveVan.ExChange( ref SourceRowLo, ref SourceRowHi);
		}

		if ( SourceColLo > SourceColHi ) {
			GarveVan.Units.GarveVan.ExChange( ref SourceColLo, ref SourceColHi);
		}


		// Reading with GetVal lets the source be in either form, and cells it does not store
		// arrive as 0.
		for ( SourceCol=SourceColLo;SourceCol<=SourceColHi;SourceCol+=1) {
			for ( SourceRow=SourceRowLo;SourceRow<=SourceRowHi;SourceRow+=1) {
				SetVal( SourceCol-SourceColLo+DestCol,SourceRow-SourceRowLo+DestRow,MatSource.GetVal( SourceCol,SourceRow));
			}
		}
	
		this.Changed();
	}

	}




	//***********************************************************************
	//* overwrite MatDest with the Row of this matrix                        *
	//***********************************************************************

	public void CopyRowToVec( ZenlaVex.TIntVector DestVec,  int Row, int FirstCol, int LastCol)
	{
		// Row counterpart of CopyColToVec: columns FirstCol..LastCol of row Row, clamped, ordered
		// and cut to DestVec.NrOfElem, land in DestVec from element 1 after the vector is
		// zero-filled.
		int i;

	if ( DestVec != null )
	{
		if ( FirstCol<1 )
		{
			FirstCol = 1;
		}

		if ( LastCol<1 )
		{
			LastCol = 1;
		}

		if ( FirstCol>FNCol )
		{
			FirstCol = FNCol;
		}

		if ( LastCol>FNCol )
		{
			LastCol = FNCol;
		}

		if ( Row<1 )
		{
			Row = 1;
		}

		if ( Row>FNRow )
		{
			Row = FNRow;
		}

		if ( FirstCol > LastCol ) {
			GarveVan.Units.GarveVan.ExChange( ref FirstCol, ref LastCol);
		}

		if ( LastCol-FirstCol+1 > DestVec.NrOfElem ) {
			LastCol = FirstCol+DestVec.NrOfElem-1;
		}

		DestVec.Fill( 0);

		for ( i=FirstCol;i<=LastCol;i+=1) {
			DestVec[i-FirstCol+1] = GetVal(i,Row);
		}
	}

	}


	//***********************************************************************
	//* This procedure exchanges two columns                                *
	//***********************************************************************

	public void ExchangeColumns( int c1, int c2)
		{
		// Swaps columns c1 and c2 over all FNRow rows of the dense Mat. Neither index is
		// range-checked, so both must lie in 1..FNCol, and the matrix must be dense.
		int j, tmp;

		for ( j=1;j<=FNRow;j+=1) {
			tmp           = Mat[c1-1][j-1];
			Mat[c1-1][j-1] = Mat[c2-1][j-1];
			Mat[c2-1][j-1] = tmp;
		}

		this.Changed();

	}


	//***********************************************************************
	//* This procedure exchanges two rows                                   *
	//***********************************************************************

	public void ExchangeRows( int r1, int r2)
	{
		// Swaps rows r1 and r2 across all FNCol columns of the dense Mat; both must lie in
		// 1..FNRow because they are not checked.
		int i, tmp;

	for ( i=1;i<=FNCol;i+=1) {
		tmp           = Mat[i-1][r1-1];
		Mat[i-1][r1-1] = Mat[i-1][r2-1];
		Mat[i-1][r2-1] = tmp;
		}

		this.Changed();

	}


	//***********************************************************************
	//* This function resets the matrix to value                            *
	//***********************************************************************

	public void Fill( int value)
	{
		// Sets cells to value. In the sparse form 0 empties the list, shrinks SpMat back to
		// FAllocBy slots and restores the empty-list bounds, while any other value overwrites only
		// the stored entries. The dense form writes every cell. The dimensions stay as they are in
		// both forms.
		int c, r, i;

	if ( FIsSparse )
	{
		if ( this.SpMat != null )
		{
			if ( value == 0 )
			{
				SpMat= ChangeArrayLength(SpMat, FAllocBy);
				FNumAllocated  = FAllocBy;
				FSparseNumElem = 0;
				FSparseLowCol  = int.MaxValue;
				FSparseHighCol = 1;
				FSparseLowRow  = int.MaxValue;
				FSparseHighRow = 1;
			}

			else
			{
				// The list does not grow here, so a sparse matrix filled with 5 still reads 0 at
				// every cell that was never stored.
				for ( i=1;i<=FSparseNumElem;i+=1) {
					SpMat[i-1].value = value;
				}
			}

			this.Changed();
		}
	}

	else
	{
		if ( this.Mat != null )
		{
			for ( c=1;c<=FNCol;c+=1) {
				for ( r=1;r<=FNRow;r+=1) {
					Mat[c-1][r-1] = value;
				}
			}

			this.Changed();
		}
	}

	}


	//***********************************************************************
	//* This function returns the indices of the element which is closest   *
	//* to the given value                                                  *
	//***********************************************************************

	public void Find( int LowCol, int HighCol, int LowRow, int HighRow, int Value,  ref int ColIx, ref int RowIx)
	{
		// Returns in ColIx, RowIx the position of the dense cell nearest to Value within the
		// rectangle, or 0, 0 when Mat is null. Passing 0 for both column limits, or both row
		// limits, selects the whole range; other limits are clamped and ordered. The scan runs
		// column by column and keeps the first cell on a tie, as the test is a strict <. Looking
		// for 6 among 3 and 8 gives |3 − 6| = 3, then |8 − 6| = 2, so the cell holding 8 wins.
		int j, k;
		double ErrVal, Err;

	ColIx = 0;
	RowIx = 0;

	if ( Mat != null )
	{                   // obviously Border checks
		if ( LowCol == 0   &&   HighCol == 0 ){
			 LowCol  = 1;
		     HighCol = FNCol;
		}

		if ( LowRow == 0   &&   HighRow == 0 ){
			 LowRow  = 1;
		     HighRow = FNRow;
		}

		if ( LowCol < 1 )
		{
			LowCol = 1;
		}

		if ( LowCol > FNCol )
		{
			LowCol = FNCol;
		}

		if ( LowRow < 1 )
		{
			LowRow = 1;
		}

		if ( LowRow > FNRow )
		{
			LowRow = FNRow;
		}

		if ( HighCol < 1 )
		{
			HighCol = 1;
		}

		if ( HighCol > FNCol )
		{
			HighCol = FNCol;
		}

		if ( HighRow < 1 )
		{
			HighRow = 1;
		}

		if ( HighRow > FNRow )
		{
			HighRow = FNRow;
		}

		if ( LowRow > HighRow ) {
			GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow);
		}

		if ( LowCol > HighCol ) {
			GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol);
		}

		// Starts at the largest double so that the first cell replaces it and the outputs are set
		// as soon as the rectangle has a cell.
		ErrVal = SDL_univconst.Units.SDL_univconst.uc_MaxDouble;

		for ( j=LowCol;j<=HighCol;j+=1) {
			for ( k=LowRow;k<=HighRow;k+=1) {
				Err = System.Math.Abs( Mat[j-1][k-1] - Value);
				if ( Err < ErrVal ) {
					ErrVal = Err;
					ColIx  = j;
					RowIx  = k;
				}
			}
		}
	}

	}


	//***********************************************************************
	//* This function returns the row index of the value which is closest   *
	//* to the given value. Assumption is that the column is sorted either  *
	//* ascending or descending.                                            *
	//***********************************************************************

	public int FindInSortedColumn( int Col,  Boolean ColIsAscending, int Value)
	{
		// Binary search for Value in dense column Col, which must be sorted in the order
		// ColIsAscending states; Col is not range-checked. It returns the row of an exact hit at a
		// midpoint or, failing that, whichever of the two bracketing rows holds the closer value.
		// The bracket starts as rows 1 to FNRow.
		int Result;
		int Mitte;
		int LinksRang;
		int RechtsRang;
		int Zahl;

		bool Suchen;

	Result     = 0;
	LinksRang  = 1;
	RechtsRang = FNRow;
	Suchen     = false;
	// The loop narrows the bracket until its ends are adjacent or equal. The ends are not tested
	// for equality here, so an exact value sitting at a bracket end is picked up by the border
	// check with a difference of 0.
	while ( !Suchen   &&   ( RechtsRang - LinksRang ) >= 2 )
	{
		Mitte = ( RechtsRang + LinksRang ) / 2;
		Zahl  = Mat[Col-1][Mitte-1];
		if ( Zahl == Value )
		{
			Suchen = true;
			Result = Mitte;
		}
		else if ( ( Value < Zahl ) ^ ColIsAscending )
		{
			// The XOR folds both sort orders into one test: ascending with Value above the
			// midpoint value, or descending with Value below it, moves the left end up, and the
			// other cases move the right end down. Ascending column 1, 4, 9, 16 with Value 10:
			// midpoint 2 holds 4, so the left end moves to 2; midpoint 3 holds 9, so it moves to 3
			// and the bracket is rows 3..4.
			LinksRang = Mitte;
		}
		else
		{
			RechtsRang = Mitte;
		}
	}

	  //Border check. No "error" because nearest border is an expected return value
	  if ( !Suchen )
	  {
		// Picks the closer bracket end, a tie going to the right end. Continuing the example, |16
		// − 10| = 6 exceeds |9 − 10| = 1, so row 3 is returned. With one or two rows the loop
		// never runs and this compares rows 1 and FNRow directly.
		if ( System.Math.Abs( Mat[Col-1][RechtsRang-1] - Value ) >
			System.Math.Abs( Mat[Col-1][LinksRang-1] - Value  ) )
		{
			Result = LinksRang;
		}
		else
		{
			Result = RechtsRang;
		}
      }

	return Result;

	}

	//***********************************************************************
	//* This function calculates the geometric mean value of the array       *
	//***********************************************************************

	public double GeometricMean( int LowCol,  int LowRow, int HighCol, int HighRow)
	{
		// Geometric mean of the dense rectangle, computed as the exponential of the mean of ln x,
		// so the product of the values is never formed. The rectangle is clamped and ordered like
		// in the other statistics; with Mat null the result is 0.
		double Result;
		int Col, Row;
		Boolean GetsZero;
		double x, ln_x;

	Result = 0;
	if ( Mat != null  )
	{
		if ( LowCol<1 )
		{
			LowCol = 1;
		}

		if ( LowCol>FNCol )
		{
			LowCol = FNCol;
		}

		if ( LowRow<1 )
		{
			LowRow = 1;
		}

		if ( LowRow>FNRow )
		{
			LowRow = FNRow;
		}

		if ( HighCol<1 )
		{
			HighCol = 1;
		}

		if ( HighCol>FNCol )
		{
			HighCol = FNCol;
		}

		if ( HighRow<1 )
		{
			HighRow = 1;
		}

		if ( HighRow>FNRow )
		{
			HighRow = FNRow;
		}

		if ( LowRow > HighRow ) {
			GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow);
		}

		if ( LowCol > HighCol ) {
			GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol);
		}


		ln_x    = 0;
		GetsZero = false;
		for ( Col=LowCol;Col<=HighCol;Col+=1) {
			for ( Row=LowRow;Row<=HighRow;Row+=1) {
				x = Mat[Col-1][Row-1];
				// A negative cell throws even after a zero has been seen, because the loop keeps
				// scanning; zero cells only set GetsZero and stay out of the log sum.
				if ( x < 0.0f ) {
					// you cannot calculate with negative arguments
					throw new EQuameRaError("Component \"" + Name + "\": negative argument passed to GeometricMean");
				}

				if ( x == 0.0f ) {
					GetsZero = true;
				}
				else {
					ln_x = CheckFinite( ln_x + Borland.Delphi.Units.System.Ln( x));
				}
			}
		}

		// Any zero cell makes the geometric mean 0. Otherwise the log sum is divided by the cell
		// count: cells 2 and 8 give (ln 2 + ln 8) / 2 = ln 4, so the result is 4.
		if ( GetsZero ) {
			Result = 0.0f;
		}

		else {
			Result = Borland.Delphi.Units.System.Exp( CheckFinite( ln_x / (HighRow-LowRow+1) / (HighCol-LowCol+1)));
		}
	}

	return Result;

	}


	//***********************************************************************
	//* This function calculates the harmonic mean value of the array.       *
	//***********************************************************************

	public double HarmonicMean( int LowCol, int LowRow, int HighCol, int HighRow)
	{
		// Harmonic mean of the dense rectangle, n / Σ(1/x), after the usual clamping and ordering;
		// with Mat null the result is 0.
		double Result;
		int Col, Row;
		double x, sum_x;

	Result = 0;
	if ( Mat != null  )
	{
		if ( LowCol<1 )
		{
			LowCol = 1;
		}

		if ( LowCol>FNCol )
		{
			LowCol = FNCol;
		}

		if ( LowRow<1 )
		{
			LowRow = 1;
		}

		if ( LowRow>FNRow )
		{
			LowRow = FNRow;
		}

		if ( HighCol<1 )
		{
			HighCol = 1;
		}

		if ( HighCol>FNCol )
		{
			HighCol = FNCol;
		}

		if ( HighRow<1 )
		{
			HighRow = 1;
		}

		if ( HighRow>FNRow )
		{
			HighRow = FNRow;
		}

		if ( LowRow > HighRow ) {
			GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow);
		}

		if ( LowCol > HighCol ) {
			GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol);
		}
		sum_x    = 0;
		for ( Col=LowCol;Col<=HighCol;Col+=1) {
			for ( Row=LowRow;Row<=HighRow;Row+=1) {
				x = Mat[Col-1][Row-1];
				// A cell at or below zero throws, so 1/x is only ever taken of positive values.
				if ( x <= 0.0f ) {
					// you cannot calculate with zero or negative arguments
					throw new EQuameRaError("Component \"" + Name + "\": negative or zero argument passed to HarmonicMean");
				}
				else {
					sum_x = CheckFinite( sum_x + 1.0 / x);
				}
			}
		}

		// Cells 1, 2 and 4 give Σ(1/x) = 1 + 0.5 + 0.25 = 1.75 and a result of 3 / 1.75 ≈ 1.714.
		Result = CheckFinite( 1.0 * (HighRow-LowRow+1) * (HighCol-LowCol+1) / sum_x);
	}

	return Result;

	}


	/// <summary>
	/// Throws ESDLError with the message GetLightEdMsg returns; no file is read and no value is
	/// returned.
	/// </summary>
	public Boolean LoadFromFile( String FileName,  Boolean AdjustMatrixSize)
	{
		throw new BelsaRel.ESDLError( QuameRa.Units.QuameRa.GetLightEdMsg( "TIntMatrix.LoadFromFile"));
	}


	/// <summary>
	/// Throws ESDLError with a GetLightEdMsg message instead of reading the stream.
	/// </summary>
	public Boolean LoadFromStream( Borland.Vcl.TMemoryStream InStream,  Boolean AdjustMatrixSize)
	{
		throw new BelsaRel.ESDLError( QuameRa.Units.QuameRa.GetLightEdMsg( "TIntMatrix.LoadFromStream"));
	}


	/// <summary>
	/// Throws ESDLError with a GetLightEdMsg message; neither the file nor DataID is used.
	/// </summary>
	public Boolean LoadFromXMLFile( String FName, String DataID)
	{
		throw new BelsaRel.ESDLError( QuameRa.Units.QuameRa.GetLightEdMsg( "TIntMatrix.LoadFromXMLFile"));
	}


	/// <summary>
	/// Throws ESDLError with a GetLightEdMsg message; no sparse data is loaded.
	/// </summary>
	public Boolean LoadSparseMat( String FileName)
	{
		throw new BelsaRel.ESDLError( QuameRa.Units.QuameRa.GetLightEdMsg( "TIntMatrix.LoadFromStream"));
	}


	//***********************************************************************
	//* This procedure calculates the mean and variance of the array        *
	//***********************************************************************

	public void MeanVar( int LowCol,  int LowRow, int HighCol, int HighRow, ref double Mean, ref double Variance)
	{
		// Computes the mean and sample variance of the clamped rectangle in one pass from Σx and
		// Σx². Sparse cells come from GetVal, so cells not stored count as zeros. With both
		// storages null, Mean and Variance are left as the caller passed them.
		int Col, Row;
		int NumData;
		double x, ss1, ss2;
		Boolean failed;

	failed = Mat == null   &&   SpMat == null;

	if ( !failed )
	{

		if ( LowCol<1 )
		{
			LowCol = 1;
		}

		if ( LowCol>FNCol )
		{
			LowCol = FNCol;
		}

		if ( LowRow<1 )
		{
			LowRow = 1;
		}

		if ( LowRow>FNRow )
		{
			LowRow = FNRow;
		}

		if ( HighCol<1 )
		{
			HighCol = 1;
		}

		if ( HighCol>FNCol )
		{
			HighCol = FNCol;
		}

		if ( HighRow<1 )
		{
			HighRow = 1;
		}

		if ( HighRow>FNRow )
		{
			HighRow = FNRow;
		}

		if ( LowRow > HighRow ) {
			GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow);
		}

		if ( LowCol > HighCol ) {
			GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol);
		}


		NumData   = 0;
		ss1         = 0;
		ss2         = 0;

		for ( Col=LowCol;Col<=HighCol;Col+=1) {
			for ( Row=LowRow;Row<=HighRow;Row+=1) {
				if ( FIsSparse ) {
					x = GetVal( Col,Row);
				}
				else {
					x = Mat[Col-1][Row-1];
				}

				ss1   = CheckFinite( ss1 + x);
				ss2   = CheckFinite( ss2 + x * x);
				NumData++;
			}
		}

        // Variance stays 1 when there are fewer than three cells; otherwise it is (Σx² −
        // (Σx)²/n)/(n − 1). Cells 1, 2, 3 give Σx = 6, Σx² = 14, mean 2 and variance (14 − 12)/2 =
        // 1.
        Mean = CheckFinite( ss1 / NumData);
		Variance = 1;
		if ( NumData >= 3 ) {
			Variance = CheckFinite( ( ss2 - ss1 * ss1 / NumData ) / ( NumData - 1 ));
		}
	}

	}


	//***********************************************************************
	//* This procedure returns the minimum and maximum values of the array  *
	//***********************************************************************

	public void MinMax( int LowCol,  int LowRow, int HighCol, int HighRow, ref int Minimum, ref int Maximum)
	{
		// Returns the smallest and largest value in the rectangle. The sparse path orders the
		// limits but does not clamp them, and it looks only at stored entries, so cells that are
		// not stored, which read 0, take no part. When no value is visited the outputs keep their
		// starting values int.MaxValue and −2147483647.
		int Col, Row, i, j;

	Minimum = int.MaxValue;
	Maximum = -2147483647;

	if ( FIsSparse )
	{
		if ( LowRow > HighRow ) {
			GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow);
		}

		if ( LowCol > HighCol ) {
			GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol);
		}

		// Limits beyond the matrix do no harm here, because they only filter the stored entries.
		for ( j=1;j<=FSparseNumElem;j+=1) {
			if ( SpMat[j-1].colidx>=LowCol   &&   SpMat[j-1].colidx<=HighCol   &&
			     SpMat[j-1].rowidx>=LowRow   &&   SpMat[j-1].rowidx<=HighRow    ) {
				i = SpMat[j-1].value;
				if ( i<Minimum ) {
					Minimum = i;
				}

				if ( i>Maximum ) {
					Maximum = i;
				}
			}
		}
	}

	else if ( this.Mat != null )
	{
		if ( LowCol<1 )
		{
			LowCol = 1;
		}

		if ( LowCol>FNCol )
		{
			LowCol = FNCol;
		}

		if ( LowRow<1 )
		{
			LowRow = 1;
		}

		if ( LowRow>FNRow )
		{
			LowRow = FNRow;
		}

		if ( HighCol<1 )
		{
			HighCol = 1;
		}

		if ( HighCol>FNCol )
		{
			HighCol = FNCol;
		}

		if ( HighRow<1 )
		{
			HighRow = 1;
		}

		if ( HighRow>FNRow )
		{
			HighRow = FNRow;
		}

		if ( LowRow > HighRow ) {
			GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow);
		}

		if ( LowCol > HighCol ) {
			GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol);
		}


		for ( Col=LowCol;Col<=HighCol;Col+=1) {
			for ( Row=LowRow;Row<=HighRow;Row+=1) {
				i = Mat[Col-1][Row-1];
				if ( i<Minimum ) {
					Minimum = i;
				}

				if ( i>Maximum ) {
					Maximum = i;
				}
			}
		}
	}

	}


	//***********************************************************************
	//* This function mirrors the columns of this matrix                    *
	//***********************************************************************

	public void MirrorColumns()
	{
		// Reverses the order of the dense columns by swapping column j with column FNCol + 1 − j
		// for j up to FNCol / 2; with 5 columns it swaps 1↔5 and 2↔4 and leaves column 3 in place.
		int j, i, tmp;

	for ( j=1;j<=FNCol / 2;j+=1) {
		for ( i=1;i<=FNRow;i+=1) {
			tmp                     = Mat[FNCol-j][i-1];
			Mat[FNCol-j][i-1] = Mat[j-1][i-1];
			Mat[j-1][i-1]     = tmp;
		}
	}

	this.Changed();

	}


	//***********************************************************************
	//* This function mirrors the rows of this matrix                       *
	//***********************************************************************

	public void MirrorRows()
	{
		// Same reversal for rows: row r swaps with row FNRow + 1 − r in every column, and an odd
		// middle row stays put.
		int r, i, tmp;

	for ( r=1;r<=FNRow / 2;r+=1) {
		for ( i=1;i<=FNCol;i+=1) {
			tmp                  = Mat[i-1][FNRow-r];
			Mat[i-1][FNRow-r] = Mat[i-1][r-1];
			Mat[i-1][r-1]     = tmp;
		}
	}

	this.Changed();

	}




	//***********************************************************************
	//* This procedure multiplicates this matrix with MatB                  *
	//***********************************************************************

	public Boolean Multiply( TIntMatrix MatB, TIntMatrix MatRes)
	{
		// Writes the product of this dense matrix and dense MatB into MatRes and returns true, or
		// returns false and writes nothing when an argument is null or the shapes disagree. MatRes
		// is filled cell by cell through SetVal, so its OnChange fires per cell; this matrix
		// raises OnChange once at the end.
		Boolean Result;
		int Sum;

		int i, j, k;
	Result = false;

	// The shapes must agree: this (c × r) times B (B.cols × c) gives Res (B.cols × r). With Mat
	// indexed [column][row], the product is this · B.
	if ( MatB != null  &&   MatRes != null                       &&
	     FNCol == MatB.NrOfRows                                  &&
	     MatRes.NrOfColumns == MatB.NrOfColumns   &&   MatRes.NrOfRows == FNRow )
	{	  // matrix has the right size
		Result = true;
		for ( j=1;j<=FNRow;j+=1) {
			for ( k=1;k<=MatB.NrOfColumns;k+=1) {
				Sum = 0;
				for ( i=1;i<=FNCol;i+=1) {
					// Result cell (k, j) sums this(i, j) · B(k, i) over i, the first index being
					// the column. If this holds 1 and 2 in columns 1 and 2 of its single row and B
					// holds 3 and 4 in rows 1 and 2 of its single column, the result is 1·3 + 2·4
					// = 11.
					Sum += Mat[i-1][j-1]*MatB.Mat[k-1][i-1];
				}

				MatRes.SetVal( k,j,Sum);
			}
		}

		this.Changed();
	}

	return Result;

	}


	//***********************************************************************
	//* This function calculates the percentile values of one column         *
	//***********************************************************************

	public double Percentile( double prob,  int LowCol, int LowRow, int HighCol, int HighRow)
	{
		// Percentile of the dense rectangle, with prob given in percent and clamped to 0..100. The
		// cells are copied into a flat array and sorted, and the value at 1-based rank (n + 1) ·
		// prob / 100 is interpolated linearly between its two neighbours. With Mat null the result
		// is 0.
		double Result;
		int Col, Row;
		int i, n;
		int[] ia = null;
		double m, Index;

	Result = 0;

	if ( prob < 0 )
	{
		prob = 0;
	}

	if ( prob > 100.0 )
	{
		prob = 100.0;
	}


	if ( Mat != null  )
	{
		if ( LowCol<1 )
		{
			LowCol = 1;
		}

		if ( LowCol>FNCol )
		{
			LowCol = FNCol;
		}

		if ( LowRow<1 )
		{
			LowRow = 1;
		}

		if ( LowRow>FNRow )
		{
			LowRow = FNRow;
		}

		if ( HighCol<1 )
		{
			HighCol = 1;
		}

		if ( HighCol>FNCol )
		{
			HighCol = FNCol;
		}

		if ( HighRow<1 )
		{
			HighRow = 1;
		}

		if ( HighRow>FNRow )
		{
			HighRow = FNRow;
		}

		if ( LowRow > HighRow ) {
			GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow);
		}

		if ( LowCol > HighCol ) {
			GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol);
		}


		// Cell count of the clamped rectangle; ia gets exactly this many slots and the loop below
		// fills each one.
		n = (HighRow-LowRow+1)*(HighCol-LowCol+1);

		try  {
			ia= ChangeArrayLength(ia, n);

		for ( Col=LowCol;Col<=HighCol;Col+=1) {
			for ( Row=LowRow;Row<=HighRow;Row+=1) {
				// The flat index runs along a row first: cell (Col, Row) goes to (Col − LowCol) +
				// (Row − LowRow) · width. The order does not matter, as the array is sorted next.
				ia[Col-LowCol+(Row-LowRow)*(HighCol-LowCol+1)] = Mat[Col-1][Row-1];
			}
		}

		GarveVan.Units.GarveVan.SortArray( ref  ia, true);

		if ( n>0 ) {

			if ( n == 1 ) {
				Result = ia[0];
			}

			else {
				// At 100 % the rank n + 1 points past the last value, so the largest value is
				// taken directly.
				if ( prob == 100.0 ) {
					Result = ia[n-1];
				}

				else {
					// The rank splits into its whole part i and fraction m. For sorted 10, 20, 30,
					// 40 and prob 50, (4 + 1) · 50 / 100 = 2.5, so i = 2, m = 0.5 and the result
					// is 20 + (30 − 20) · 0.5 = 25.
					i = ( int) Borland.Delphi.Units.System.Trunc( (n+1) * prob / 100);
					m = Borland.Delphi.Units.System.Frac( CheckFinite( (n+1) * prob / 100));
					// A rank below 1, from a small prob, is pinned to the first value with no
					// interpolation.
					if ( i == 0 ) {
						i = 1;
						m = 0.0f;
					}

					// A rank at or beyond n uses ia[n-1] exactly, because m is 1. This also keeps
					// ia[i] inside the array.
					if ( i > n-1 ) {
						i = n-1;
						m = 1.0f;
					}

					Index = i;
					// Index is the 1-based rank of the lower neighbour, and ia[i] is the next
					// value up because ia is zero-based.
					Result = CheckFinite( ia[( int) Index-1] + ( ia[i] - ia[( int) Index-1] ) * m);
				}
			}
		}
		}
		catch(System.Exception){
			// This catch spans the whole calculation, so any exception in the try block, not only
			// a failed allocation, comes out as the heap-memory EQuameRaError.
			throw new EQuameRaError("Component \"" + Name + "\": not enough memory on heap");
		}
	}

	return Result;

	}


	//***********************************************************************
	//* This function calculates the quartiles value of one column          *
	//* Q1: Quartile1 = 25%                                                 *
	//* Q2: Quartile2 = 50%(median)                                         *
	//* Q3: Quartile3 = 75%                                                 *
	//***********************************************************************

	public Boolean Quartiles( int LowCol,  int LowRow, int HighCol, int HighRow, ref double Q1, ref double Q2, ref double Q3)
	{
		// Computes the three quartiles of the dense rectangle with the same (n + 1) · p rank
		// interpolation as Percentile, at p = 0.25, 0.5 and 0.75. Returns true once the value
		// array is allocated, or false with all three quartiles 0 when Mat is null.
		Boolean Result;
		int Col, Row;
		int i, n;
		int[] ia = null;
		double prob, m;
		double Index;

	Result = false;
	Q1 = 0.0f;
	Q2 = 0.0f;
	Q3 = 0.0f;

	if ( Mat != null  )
	{
		if ( LowCol<1 )
		{
			LowCol = 1;
		}

		if ( LowCol>FNCol )
		{
			LowCol = FNCol;
		}

		if ( LowRow<1 )
		{
			LowRow = 1;
		}

		if ( LowRow>FNRow )
		{
			LowRow = FNRow;
		}

		if ( HighCol<1 )
		{
			HighCol = 1;
		}

		if ( HighCol>FNCol )
		{
			HighCol = FNCol;
		}

		if ( HighRow<1 )
		{
			HighRow = 1;
		}

		if ( HighRow>FNRow )
		{
			HighRow = FNRow;
		}

		if ( LowRow > HighRow ) {
			GarveVan.Units.GarveVan.ExChange( ref LowRow, ref HighRow);
		}

		if ( LowCol > HighCol ) {
			GarveVan.Units.GarveVan.ExChange( ref LowCol, ref HighCol);
		}


		n = (HighRow-LowRow+1)*(HighCol-LowCol+1);

		try  {
			ia= ChangeArrayLength(ia, n);
		Result = true;

		for ( Col=LowCol;Col<=HighCol;Col+=1) {
			for ( Row=LowRow;Row<=HighRow;Row+=1) {
				ia[Col-LowCol+(Row-LowRow)*(HighCol-LowCol+1)] = Mat[Col-1][Row-1];
			}
		}

		GarveVan.Units.GarveVan.SortArray( ref  ia, true);

		// Sorted 1, 2, 3, 4, 5 gives ranks 1.5, 3 and 4.5, so Q1 = 1.5, Q2 = 3 and Q3 = 4.5.
		if ( n>1 ) {

			prob = 0.25f;
			i = ( int) Borland.Delphi.Units.System.Trunc( (n+1) * prob);
			m = Borland.Delphi.Units.System.Frac( CheckFinite( (n+1) * prob));
			if ( i == 0 ) {
				i = 1;
				m = 0.0f;
			}

			// A rank past the last pair is clamped to i = n − 1 with m = 1, which yields the
			// largest value and keeps ia[i] inside the array; the same clamp follows for Q2 and
			// Q3.
			if ( i > n-1 ) {
				i = n-1;
				m = 1.0f;
			}

			Index = i;
			Q1 = CheckFinite( ia[( int) Index-1] + ( ia[i] - ia[( int) Index-1] ) * m);

			prob = 0.50f;
			i = ( int) Borland.Delphi.Units.System.Trunc( (n+1) * prob);
			m = Borland.Delphi.Units.System.Frac( CheckFinite( (n+1) * prob));
			if ( i == 0 ) {
				i = 1;
				m = 0.0f;
			}

			if ( i > n-1 ) {
				i = n-1;
				m = 1.0f;
			}

			Index = i;
			Q2 = CheckFinite( ia[( int) Index-1] + ( ia[i] - ia[( int) Index-1] ) * m);

			prob = 0.75f;
			i = ( int) Borland.Delphi.Units.System.Trunc( (n+1) * prob);
			m = Borland.Delphi.Units.System.Frac( CheckFinite( (n+1) * prob));
			if ( i == 0 ) {
				i = 1;
				m = 0.0f;
			}

			if ( i > n-1 ) {
				i = n-1;
				m = 1.0f;
			}

			Index = i;
			Q3 = CheckFinite( ia[( int) Index-1] + ( ia[i] - ia[( int) Index-1] ) * m);
		}

		else {
			// A single cell is every quartile at once.
			Q1 = ia[0];
			Q2 = ia[0];
			Q3 = ia[0];
		}
		}
		catch(System.Exception){
			throw new EQuameRaError("Component \"" + Name + "\": not enough memory on heap");
		}
	}

	return Result;

	}


	/// <summary>
	/// Throws ESDLError with a GetLightEdMsg message; InFile is not read.
	/// </summary>
	public Boolean ReadFromOpenXMLFile(ref Borland.Delphi.Text InFile, String DataID)
	{
		throw new BelsaRel.ESDLError( QuameRa.Units.QuameRa.GetLightEdMsg( "TIntMatrix.ReadFromOpenXMLFile"));
	}


	/// <summary>
	/// Throws ESDLError with a GetLightEdMsg message; InStream is not read.
	/// </summary>
	public Boolean ReadFromXMLStream( Borland.Vcl.TStream InStream, String DataID)
	{
		throw new BelsaRel.ESDLError( QuameRa.Units.QuameRa.GetLightEdMsg( "TIntMatrix.ReadFromXMLStream"));
	}


	//***********************************************************************
	//* This procedure redimensions the matrix                              *
	//***********************************************************************

	public Boolean Resize( int Nc, int Nr)
	{
		// Changes the dimensions, and throws ESDLError when Nc · Nr exceeds 2000, for either
		// storage form. The sparse form updates its dimensions, clamps its bounding box, drops
		// entries beyond the new size and returns false. The dense form reallocates only when the
		// size really changes and both new dimensions are positive; only then does it return true
		// and raise OnChange.
		Boolean Result;
		int i, k;
		int[][] tmp;

	// The limit is checked before anything changes, so a failing call leaves the matrix as it was;
	// 40 × 50 = 2000 passes while 41 × 50 throws.
	if ( Nc*Nr > 2000 )
	{
		throw new BelsaRel.ESDLError( QuameRa.Units.QuameRa.GetLightEdMsg( "TIntMatrix.Resize"));
	}

	Result = false;

	if ( FIsSparse )
	{
		// Sparse case

		FNCol = Nc;
		FNRow = Nr;

		// Clamping the high bounds and then pulling the low bounds down to them leaves each low
		// bound no greater than its high bound.
		if ( FSparseHighCol > Nc )
		{
			FSparseHighCol = Nc;
		}

		if ( FSparseHighRow > Nr )
		{
			FSparseHighRow = Nr;
		}

		if ( FSparseLowCol > FSparseHighCol )
		{
			FSparseLowCol = FSparseHighCol;
		}

		if ( FSparseLowRow > FSparseHighRow )
		{
			FSparseLowRow = FSparseHighRow;
		}

		k = 0;
		// Compacts the list in one pass, keeping only entries inside the new size; k trails i, so
		// the kept entries stay in sorted order and need no re-sort.
		for ( i=1;i<=FSparseNumElem;i+=1) {
			if ( SpMat[i-1].colidx <= Nc   &&   SpMat[i-1].rowidx <= Nr ) {
				k++;
				SpMat[k-1] = SpMat[i-1];
			}
		}

		FSparseNumElem = k;
	}

	else {
		// Normal case

		if ( Nc != FNCol   ||   Nr != FNRow )
		{

			// Non-positive sizes are ignored without an error and return false.
			if ( Nc > 0   &&   Nr > 0 )
			{
				try  {
					// The new outer array and each new column come from ChangeArrayLength, which
					// keeps the overlapping top-left block and zero-fills the rest, while the old
					// Mat stays untouched until the assignment below. Resizing 3 columns × 2 rows
					// to 2 × 4 keeps columns 1–2 and rows 1–2 as they were, adds zero rows 3–4 and
					// drops column 3.
					tmp= ChangeArrayLength(Mat, Nc);
					for ( i=0;i<Nc;i+=1) {
						tmp[i]= ChangeArrayLength(tmp[i], Nr);
					}
					Mat = tmp;

					FNCol     = Nc;
					FNRow     = Nr;
					Result    = true;
					this.Changed();
				}
				catch(System.Exception){
					throw new EQuameRaError("Component \"" + Name + "\": not enough memory on heap");
				}
			}
		}
	}

	return Result;

	}


	/// <summary>
	/// Throws ESDLError with a GetLightEdMsg message; nothing is written.
	/// </summary>
	public void SaveAsXMLFile( String FName, String DataID)  {
		throw new BelsaRel.ESDLError( QuameRa.Units.QuameRa.GetLightEdMsg( "TIntMatrix.SaveAsXMLFile"));
}


	/// <summary>
	/// Throws ESDLError with a GetLightEdMsg message; OutStream is left as passed.
	/// </summary>
	public void SaveToStream( ref Borland.Vcl.TMemoryStream OutStream,  int LoC, int LoR, int HiC, int HiR)
	{
		throw new BelsaRel.ESDLError( QuameRa.Units.QuameRa.GetLightEdMsg( "TIntMatrix.SaveToStream"));
	}


	//***********************************************************************
	//* This procedure calculates the skewness and kurtosis of the array    *
	//***********************************************************************

	public void SkewKurt( int LowCol,  int LowRow, int HighCol, int HighRow, ref double Skewness, ref double Kurtosis)
	{
		// Skewness and excess kurtosis of the rectangle exactly as SkewKurtIntern computes them,
		// with no small-sample correction.
		int NumData = 0;

	SkewKurtIntern( LowCol, LowRow, HighCol, HighRow,ref  Skewness,ref  Kurtosis, ref NumData);

	}


	//***********************************************************************
	//* This procedure calculates the sample skewness and kurtosis          *
	//***********************************************************************

	public void SkewKurtSample( int LowCol,  int LowRow, int HighCol, int HighRow, ref double Skewness, ref double Kurtosis)
	{
		// Applies sample corrections to SkewKurtIntern's moments. Both results need more than
		// three cells; with three or fewer both are set to 0.
		int NumData = 0;

	SkewKurtIntern( LowCol, LowRow, HighCol, HighRow,ref  Skewness,ref  Kurtosis, ref NumData);
	if ( NumData > 3 )
	{
		// Adding 3 back to Kurtosis restores the ratio Σb⁴/n/s⁴, which is scaled by
		// n²(n+1)/((n−1)(n−2)(n−3)) before 3(n−1)²/((n−2)(n−3)) is subtracted; skewness is scaled
		// by n²/((n−1)(n−2)). For n = 4 the skewness factor is 16/6 ≈ 2.67.
		Kurtosis = CheckFinite( ( Kurtosis + 3 ) * NumData * NumData * ( NumData+1 ) /
	            ( NumData-1 ) / ( NumData-2 ) / ( NumData-3 ) -
	            ( double)( 3 * ( ( NumData-1 ) * ( NumData-1 ) ) ) / (double)( NumData-2 ) / ( NumData-3 ));
		Skewness = CheckFinite( Skewness * NumData * NumData /
	             ( NumData-1 ) / ( NumData-2 ));
	}

	else
	{
		Kurtosis = 0;
		Skewness = 0;
	}

	}


	//***********************************************************************
	//* simple statistical operations 1) Multiplication                     *
	//***********************************************************************

	public void SMult( int Scalar)
	{
		// Multiplies every dense cell by Scalar and raises OnChange once.
		int i, j;

	  for ( j=1;j<=FNRow;j+=1) {
		for ( i=1;i<=FNCol;i+=1) {
			Mat[i-1][j-1] *= Scalar;
		}
	  }

	this.Changed();

	}


	//***********************************************************************
	//* This procedure sorts the columns of the matrix                      *
	//***********************************************************************

	public void SortCols( int SortRowIx,  Boolean Ascending, int LowCol, int LowRow, int HighCol, int HighRow)
	{
		// Sorts columns LowCol..HighCol by their value in row SortRowIx with comb sort, moving the
		// cells in rows LowRow..HighRow along with each key and reporting each swap through
		// SortExchange with kind 1. Row limits are ordered and clamped; column limits are only
		// ordered, and SortRowIx is not checked, so both must lie inside the dense matrix.
		int c, d, i, j;
		Boolean flag;

		if ( HighRow < LowRow ) {
			GarveVan.Units.GarveVan.ExChange( ref HighRow, ref LowRow);
		}

		if ( HighCol < LowCol ) {
			GarveVan.Units.GarveVan.ExChange( ref HighCol, ref LowCol);
		}

		if ( LowRow < 1 )
		{
			LowRow = 1;
		}

		if ( LowRow > FNRow )
		{
			LowRow = FNRow;
		}

		if ( HighRow < 1 )
		{
			HighRow = 1;
		}

		if ( HighRow > FNRow )
		{
			HighRow = FNRow;
		}

		// Comb sort: the gap starts at the column span and shrinks by a factor of 1.3 each pass,
		// never below 1; a span of 9 runs gaps 6, 4, 3, 2, 1, 1, …. Passes at gap 1 repeat until
		// one makes no swap, at which point the columns are in order.
		c = HighCol - LowCol;
		if ( c > 0 ) {
			if ( Ascending )
			{	// Ascending Sort
				do {
					c = ( int) Borland.Delphi.Units.System.Trunc( c / 1.3);
					if ( c == 0 ) {
						c = 1;
					}

					i    = LowCol;
					flag = false;
					do {
						// Compares column i with column i + c on the key row and swaps them when
						// they are out of ascending order; the inner loop stops once i + c would
						// pass HighCol.
						if ( Mat[i-1][SortRowIx-1] > Mat[i+c-1][SortRowIx-1] ) {
							for ( j=LowRow;j<=HighRow;j+=1) {
								d         = Mat[i-1][j-1];
								Mat[i-1][j-1]   = Mat[i+c-1][j-1];
								Mat[i+c-1][j-1] = d;
								flag    = true;
							}

							// When the key row lies outside the moved band its cells are swapped
							// too, so the key travels with its column and later comparisons see
							// the right values.
							if ( SortRowIx < LowRow   ||   SortRowIx > HighRow ) {
								d                = Mat[i-1][SortRowIx-1];
								Mat[i-1][SortRowIx-1]   = Mat[i+c-1][SortRowIx-1];
								Mat[i+c-1][SortRowIx-1] = d;
							}

							SortExchange( 1,i,i+c,LowRow,HighRow);
						}

						i++;
					} while ( !( i+c > HighCol ) );
				} while ( !( ( c == 1 ) && ( !( flag ) ) ) );
			}

			else
			{	// Descending Sort
				do {
					c = ( int) Borland.Delphi.Units.System.Trunc( c / 1.3);
					if ( c == 0 ) {
						c = 1;
					}

					i    = LowCol;
					flag = false;
					do {
						// The descending sort differs only here, swapping when the left key is the
						// smaller one.
						if ( Mat[i-1][SortRowIx-1] < Mat[i+c-1][SortRowIx-1] ) {
							for ( j=LowRow;j<=HighRow;j+=1) {
								d         = Mat[i-1][j-1];
								Mat[i-1][j-1]   = Mat[i+c-1][j-1];
								Mat[i+c-1][j-1] = d;
								flag    = true;
							}

							if ( SortRowIx < LowRow   ||   SortRowIx > HighRow ) {
								d                = Mat[i-1][SortRowIx-1];
								Mat[i-1][SortRowIx-1]   = Mat[i+c-1][SortRowIx-1];
								Mat[i+c-1][SortRowIx-1] = d;
							}

							SortExchange( 1,i,i+c,LowRow,HighRow);
						}

						i++;
					} while ( !( i+c > HighCol ) );
				} while ( !( ( c == 1 ) && ( !( flag ) ) ) );
			}

			this.Changed();
		}

	}


	//***********************************************************************
	//* This procedure sorts the rows of the matrix                         *
	//***********************************************************************

	public void SortRows( int SortColIx,  Boolean Ascending, int LowCol, int LowRow, int HighCol, int HighRow)
	{
		// Row counterpart of SortCols: comb sort of rows LowRow..HighRow keyed on column
		// SortColIx, moving the cells in columns LowCol..HighCol and reporting each swap with kind
		// 2. Row limits are clamped; column limits and SortColIx must already be valid.
		int c, d, i, j;
		Boolean flag;

		if ( HighRow < LowRow ) {
			GarveVan.Units.GarveVan.ExChange( ref HighRow, ref LowRow);
		}

		if ( HighCol < LowCol ) {
			GarveVan.Units.GarveVan.ExChange( ref HighCol, ref LowCol);
		}

		if ( LowRow < 1 )
		{
			LowRow = 1;
		}

		if ( LowRow > FNRow )
		{
			LowRow = FNRow;
		}

		if ( HighRow < 1 )
		{
			HighRow = 1;
		}

		if ( HighRow > FNRow )
		{
			HighRow = FNRow;
		}

		// Same gap sequence as in SortCols, taken from the row span.
		c = HighRow - LowRow;
		if ( c > 0 ) {
			if ( Ascending )
			{	// Ascending Sort
				do {
					c = ( int) Borland.Delphi.Units.System.Trunc( c / 1.3);
					if ( c == 0 ) {
						c = 1;
					}

					i    = LowRow;
					flag = false;
					do {
						if ( Mat[SortColIx-1][i-1] > Mat[SortColIx-1][i+c-1] ) {
							for ( j=LowCol;j<=HighCol;j+=1) {
								d         = Mat[j-1][i-1];
								Mat[j-1][i-1]   = Mat[j-1][i+c-1];
								Mat[j-1][i+c-1] = d;
								flag    = true;
							}

							// A key column outside the moved band is swapped separately so the key
							// stays with its row.
							if ( SortColIx < LowCol   ||   SortColIx > HighCol ) {
								d                = Mat[SortColIx-1][i-1];
								Mat[SortColIx-1][i-1]   = Mat[SortColIx-1][i+c-1];
								Mat[SortColIx-1][i+c-1] = d;
							}

							SortExchange( 2,i,i+c,LowCol,HighCol);
						}

						i++;
					} while ( !( i+c > HighRow ) );
				} while ( !( ( c == 1 ) && ( !( flag ) ) ) );
			}

			else
			{	// Descending Sort
				do {
					c = ( int) Borland.Delphi.Units.System.Trunc( c / 1.3);
					if ( c == 0 ) {
						c = 1;
					}

					i    = LowRow;
					flag = false;
					do {
						// Descending order swaps when the upper row's key is the smaller one.
						if ( Mat[SortColIx-1][i-1] < Mat[SortColIx-1][i+c-1] ) {
							for ( j=LowCol;j<=HighCol;j+=1) {
								d         = Mat[j-1][i-1];
								Mat[j-1][i-1]   = Mat[j-1][i+c-1];
								Mat[j-1][i+c-1] = d;
								flag    = true;
							}

							if ( SortColIx < LowCol   ||   SortColIx > HighCol ) {
								d                = Mat[SortColIx-1][i-1];
								Mat[SortColIx-1][i-1]   = Mat[SortColIx-1][i+c-1];
								Mat[SortColIx-1][i+c-1] = d;
							}

							SortExchange( 2,i,i+c,LowCol,HighCol);
						}

						i++;
					} while ( !( i+c > HighRow ) );
				} while ( !( ( c == 1 ) && ( !( flag ) ) ) );
			}

			this.Changed();
		}

	}


	//***********************************************************************
	//* This procedure converts a sparse matrix to a full matrix            *
	//***********************************************************************

	public void SparseToArray()
	{
		// Converts sparse storage to dense and does nothing if the matrix is already dense. The
		// dense size comes from the highest stored column and row rather than from NrOfColumns and
		// NrOfRows, and cells not stored become 0; an empty list with its starting bounds gives a
		// 1 × 1 zero matrix.
		int j, k, i;

		if ( FIsSparse )
		{

			FIsSparse = false;
			FNCol      = FSparseHighCol;
			FNRow      = FSparseHighRow;

			// allocate new matrix and fill it with zeros
			try  {
				Mat= ChangeArrayLength(Mat, FNCol);

				for ( j = 0; j < FNCol; j++) {
					Mat[j] = ChangeArrayLength(Mat[j], FNRow);
				}

				for ( j=1;j<=FNCol;j+=1) {
					for ( k=1;k<=FNRow;k+=1) {
						Mat[j-1][k-1] = 0;
					}
				}

				// Entries (1,2,5) and (3,1,7) produce a 3 × 2 matrix with 5 in column 1, row 2, 7
				// in column 3, row 1 and 0 elsewhere.
				for ( i=1;i<=FSparseNumElem;i+=1) {
					Mat[SpMat[i-1].colidx-1][SpMat[i-1].rowidx-1] = SpMat[i-1].value;
        }
	      //
	      // release sparse array
	      //

	      SpMat = null;
				// The sparse list is dropped and its capacity count reset; a later ArrayToSparse
				// allocates a fresh one.
				FNumAllocated = 0;
			}

			catch(System.Exception){
				throw new EQuameRaError("Component \"" + Name + "\": not enough memory on heap");
			}
		}

	}


	/// <summary>
	/// Throws ESDLError with a GetLightEdMsg message; no file is written.
	/// </summary>
	public Boolean StoreOnFile( int LoC,  int LoR, int HiC, int HiR, String FileName)
	{
		throw new BelsaRel.ESDLError( QuameRa.Units.QuameRa.GetLightEdMsg( "TIntMatrix.StoreOnFile"));
	}


	/// <summary>
	/// Throws ESDLError with a GetLightEdMsg message; no sparse data is stored.
	/// </summary>
	public Boolean StoreSparseMat( String FileName)
	{
		throw new BelsaRel.ESDLError( QuameRa.Units.QuameRa.GetLightEdMsg( "TIntMatrix.LoadFromStream"));
	}



	//***********************************************************************
	//* This procedure subtracts MatB from my matrix                        *
	//***********************************************************************

	public Boolean Subtract( TIntMatrix MatB)
	{
		// Subtracts dense MatB from this dense matrix cell by cell when both dimensions match and
		// returns true; otherwise it returns false and changes nothing.
		Boolean Result;
		int i, j;

		Result = false;

		if ( MatB != null    &&    FNCol == MatB.NrOfColumns   &&
		     FNRow == MatB.NrOfRows )
		{    // matrix is big enough
			Result = true;
			for ( j=1;j<=FNRow;j+=1) {
		    for ( i=1;i<=FNCol;i+=1) {
					Mat[i-1][j-1] = Mat[i-1][j-1] - MatB.Mat[i-1][j-1];
				}
			}

			this.Changed();
		}
		return Result;

	}


	//***********************************************************************
	//* This function calculates the sum of the matrix                       *
	//***********************************************************************

	public int Sum( int LoC,  int LoR, int HiC, int HiR)
	{
		// Sums the cells of the rectangle into an int. The sparse path orders but does not clamp
		// the limits and adds the stored entries that fall inside, which gives the same total
		// because cells not stored are 0. The dense path clamps and orders the limits first.
		int Result;
		int i, j, k;

		Result = 0;

		if ( FIsSparse )
		{
			// Sparse matrix

			if ( LoR > HiR ) {
				GarveVan.Units.GarveVan.ExChange( ref LoR, ref HiR);
			}

			if ( LoC > HiC ) {
				GarveVan.Units.GarveVan.ExChange( ref LoC, ref HiC);
			}

			// Each entry is tested against the limits on its own, with no search, so the cost
			// grows with the number of stored entries.
			for ( k=1;k<=FSparseNumElem;k+=1) {
				if ( SpMat[k-1].colidx>=LoC   &&   SpMat[k-1].colidx<=HiC   &&
				     SpMat[k-1].rowidx>=LoR   &&   SpMat[k-1].rowidx<=HiR    ) {
					Result = Result + SpMat[k-1].value;
				}
			}
		}

		else if ( Mat != null )
		{
			// Full matrix

			if ( LoC<1 )
			{
				LoC = 1;
			}

			if ( LoC>FNCol )
			{
				LoC = FNCol;
			}

			if ( LoR<1 )
			{
				LoR = 1;
			}

			if ( LoR>FNRow )
			{
				LoR = FNRow;
			}

			if ( HiC<1 )
			{
				HiC = 1;
			}

			if ( HiC>FNCol )
			{
				HiC = FNCol;
			}

			if ( HiR<1 )
			{
				HiR = 1;
			}

			if ( HiR>FNRow )
			{
				HiR = FNRow;
			}

			if ( LoR > HiR ) {
				GarveVan.Units.GarveVan.ExChange( ref LoR, ref HiR);
			}

			if ( LoC > HiC ) {
				GarveVan.Units.GarveVan.ExChange( ref LoC, ref HiC);
			}


			for ( i=LoC;i<=HiC;i+=1) {
				for ( j=LoR;j<=HiR;j+=1) {
					Result = Result + Mat[i-1][j-1];
				}
			}
		}

	return Result;

	}


	//***********************************************************************
	//* This function calculates the trace of the array                     *
	//***********************************************************************

	public int Trace()
	{
		// Sum of the diagonal. The dense form needs a square matrix and returns 0 otherwise. The
		// sparse form compares the highest stored column with the highest stored row instead of
		// the dimensions, then adds every stored entry whose column equals its row.
		int Result;
		int Row;

		Result = 0;

		if ( FIsSparse )
		{
			// Sparse matrix

			if ( FSparseHighRow == FSparseHighCol ) {
				// Diagonal entries are found by scanning the whole list for colidx equal to
				// rowidx.
				for ( Row=1;Row<=FSparseNumElem;Row+=1) {
					if ( SpMat[Row-1].colidx == SpMat[Row-1].rowidx ) {
						Result = Result + SpMat[Row-1].value;
					}
				}
			}
		}

		else
		{
			// Full matrix

			if ( FNCol == FNRow )
			{
				// Mat[Row−1][Row−1] is the diagonal cell (Row, Row).
				for ( Row=1;Row<=FNCol;Row+=1) {
					Result = Result + Mat[Row-1][Row-1];
				}
			}
		}

	return Result;

	}


	//***********************************************************************
	//* This functions transposes the matrix.                               *
	//***********************************************************************

	public Boolean Transpose()
	{
	// Swaps rows and columns and returns true when it completes. The sparse form exchanges each
	// entry's indices together with the bounds and dimensions and then re-sorts; the dense form
	// rebuilds Mat with the dimensions exchanged.
	Boolean Result;
	int i;
	int[][] MatCopy = null;
	int j, k, l;
	TSpMatElemInt Elem;
	Boolean flag;

	Result = true;

	if ( FIsSparse )
	{
		// Sparse matrix

		// exchange the rows and columns in the sparse matrix. The column and row
		// lower and upper bounds and the column and row counts are exchanged.
		// Finally the elements are sorted by colidx and then by rowidx

		for ( i=1;i<=FSparseNumElem;i+=1) {
			// After this swap the list is ordered by the old rows, so it no longer follows the
			// colidx-then-rowidx order the searches need; the comb sort below restores it.
			k = SpMat[i-1].colidx;
			SpMat[i-1].colidx = SpMat[i-1].rowidx;
			SpMat[i-1].rowidx = k;
		}

		k              = FSparseLowCol;
		FSparseLowCol  = FSparseLowRow;
		FSparseLowRow  = k;

		k              = FSparseHighCol;
		FSparseHighCol = FSparseHighRow;
		FSparseHighRow = k;
		k              = FNCol;
		FNCol          = FNRow;
		FNRow          = k;

		// now sort
		if ( FSparseNumElem > 1 ) {
			// Comb sort on (colidx, rowidx) with gap l shrinking by 1.3 down to 1, finishing after
			// a gap-1 pass with no swap. Entries (1,2), (2,1) become (2,1), (1,2) after the index
			// swap, and one exchange puts them back in order.
			l = FSparseNumElem;
			do {
				l = ( int) Borland.Delphi.Units.System.Trunc( l / 1.3);
				if ( l == 0 ) {
					l = 1;
				}

				k    = 1;
				flag = false;
				do {
					if ( SpMat[k-1].colidx > SpMat[k+l-1].colidx ) {
						flag              = true;
						Elem            = SpMat[k-1];
						SpMat[k-1]       = SpMat[k+l-1];
						SpMat[k+l-1] = Elem;
					}

					else if ( SpMat[k-1].colidx == SpMat[k+l-1].colidx )
					{
						if ( SpMat[k-1].rowidx > SpMat[k+l-1].rowidx ) {
							flag              = true;
							Elem            = SpMat[k-1];
							SpMat[k-1]       = SpMat[k+l-1];
							SpMat[k+l-1] = Elem;
						}
					}

					k++;
				} while ( !( k+l>FSparseNumElem ) );
			} while ( !( ( l == 1 ) && ( !( flag ) ) ) );
		}

		this.Changed();
	}

	else
	{
		// matrix is not sparse

		try  {
			// Mat is rebuilt with the exchanged dimensions, which replaces its column arrays, so
			// the values are saved in MatCopy first and read back from there. 2 columns × 3 rows
			// become 3 columns × 2 rows, with new cell (j, i) equal to old cell (i, j).
			MatCopy = ChangeArrayLength(MatCopy, FNCol);
			for ( j = 0; j < FNCol; j++)
				MatCopy[j] = ChangeArrayLength(MatCopy[j], FNRow);

			for ( i=1;i<=FNCol;i+=1)
				for ( j=1;j<=FNRow;j+=1)
					MatCopy[i-1][j-1] = Mat[i-1][j-1];

			Mat = ChangeArrayLength(Mat, FNRow);
			for ( j = 0; j < FNRow; j++)
				Mat[j] = ChangeArrayLength(Mat[j], FNCol);

			for ( i=1;i<=FNCol;i+=1)
				for ( j=1;j<=FNRow;j+=1)
					Mat[j-1][i-1] = MatCopy[i-1][j-1];

			k      = FNCol;
			FNCol = FNRow;
			FNRow = k;

			this.Changed();
		}
		catch(System.Exception){
			throw new EQuameRaError("Component \"" + Name + "\": not enough memory on heap");
		}
	}

	return Result;

	}


	/// <summary>
	/// Throws ESDLError with a GetLightEdMsg message; OutFile is not written.
	/// </summary>
	public void WriteToOpenXMLFile(ref Borland.Delphi.Text OutFile,  Boolean CreateHeader, String DataID)
	{
		throw new BelsaRel.ESDLError( QuameRa.Units.QuameRa.GetLightEdMsg( "TIntMatrix.WriteToOpenXMLFile"));
	}


	/// <summary>
	/// Throws ESDLError with a GetLightEdMsg message; OutStream is not written.
	/// </summary>
	public void WriteToXMLStream( Borland.Vcl.TStream OutStream,  Boolean CreateHeader, String DataID)
	{
		throw new BelsaRel.ESDLError( QuameRa.Units.QuameRa.GetLightEdMsg( "TIntMatrix.WriteToXMLStream"));
	}

	//***********************************************************************
	//* Class properties                                                    *
	//***********************************************************************

	[Browsable(true)]

	public String DataID { get { return FDataID; } set {  FDataID = value; } }
	/// <summary>
	/// Setting the column count goes through SetNCols, so it is at least 1 and subject to Resize's
	/// cell limit; reading returns FNCol as it stands.
	/// </summary>
	[Browsable(true)]

	public int NrOfColumns { get { return FNCol; } set {  SetNCols( value); } }
	/// <summary>
	/// Setting the row count goes through SetNRows with the same rules; reading returns FNRow.
	/// </summary>
	[Browsable(true)]

	public int NrOfRows { get { return FNRow; } set {  SetNRows( value); } }

	//***********************************************************************
	//* Class events                                                        *
	//***********************************************************************
	public event Borland.Vcl.TNotifyEvent OnChange
	{
		// Adding a handler replaces the current one instead of combining with it, so OnChange
		// holds at most one handler, and removing clears it only when the given handler is the one
		// stored. Both accessors lock on the instance.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add{set_OnChange(value);}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove{if(object.Equals(get_OnChange(), value)) set_OnChange(null);}
	}
	/// <summary>
	/// Both accessors lock on the instance through MethodImplOptions.Synchronized, like the event
	/// accessors above.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Borland.Vcl.TNotifyEvent get_OnChange() { return FOnChange; }
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnChange(Borland.Vcl.TNotifyEvent value) { FOnChange = value; }
	/// <summary>
	/// Same single-handler add and conditional remove as OnChange.
	/// </summary>
	public event BelsaRel.TSortExchgEvent OnSortExchange
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add{set_OnSortExchange(value);}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove{if(object.Equals(get_OnSortExchange(), value)) set_OnSortExchange(null);}
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public BelsaRel.TSortExchgEvent get_OnSortExchange() { return FOnSortExchange; }
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnSortExchange(BelsaRel.TSortExchgEvent value) { FOnSortExchange = value; }

	/// <summary>
	/// The component members from here on forward each call to the VCL helper classes with this
	/// instance, so naming, ownership, streaming and designer behaviour come from
	/// Borland.Vcl.TComponentHelper.
	/// </summary>
	[return: Borland.Vcl.TComponentName]
	protected internal string GetName() { return Borland.Vcl.TComponentHelper.GetName(this); }
	/// <summary>
	/// The name is held by TComponentHelper, not in a field here; the error messages in this class
	/// read it through this property.
	/// </summary>
	public string Name
	{
		[return: Borland.Vcl.TComponentName]
		get { return GetName(); }
		[param: Borland.Vcl.TComponentName]
		set { SetName(value); }
	}
	/// <summary>
	/// Virtual, and the explicit IVclComponent member on the next line calls it, so an override
	/// also sees renames made through the interface.
	/// </summary>
	protected internal virtual void SetName([In][Borland.Vcl.TComponentName] string NewName) { Borland.Vcl.TComponentHelper.SetName(this, NewName); }
	void Borland.Vcl.IVclComponent.SetName(string NewName) { this.SetName(NewName); }
	public Boolean stored_Name() { return Borland.Vcl.TComponentHelper.stored_Name(this); }

	/// <summary>
	/// Tag is likewise held by TComponentHelper and reached through GetTag and SetTag.
	/// </summary>
	[return: Borland.Vcl.Variant]
	protected internal object GetTag() { return Borland.Vcl.TComponentHelper.GetTag(this); }
	[Browsable(true)]
	[Borland.Vcl.Variant]
	public object Tag
	{
		[return: Borland.Vcl.Variant]
		get { return GetTag(); }
		[param: Borland.Vcl.Variant]
		set { SetTag(value); }
	}
	protected internal void SetTag([Borland.Vcl.Variant] object Value) { Borland.Vcl.TComponentHelper.SetTag(this, Value); }

	protected internal void ChangeName([In][Borland.Vcl.TComponentName] string NewName) { Borland.Vcl.TComponentHelper.ChangeName(this, NewName); }

	/// <summary>
	/// Each explicit interface member in this group calls the matching virtual method, so an
	/// override in a subclass also takes effect when code calls through IVclComponent or
	/// IVclPersistent.
	/// </summary>
	protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer) { Borland.Vcl.TComponentHelper.DefineProperties(this, Filer); }
	void Borland.Vcl.IVclPersistent.DefineProperties(Borland.Vcl.TFiler Filer) { this.DefineProperties(Filer); }

	protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc,  System.ComponentModel.Component Root) { Borland.Vcl.TComponentHelper.GetChildren(this, Proc, Root); }
	void Borland.Vcl.IVclComponent.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) { this.GetChildren(Proc, Root); }

	protected internal virtual System.ComponentModel.Component GetChildOwner() { return Borland.Vcl.TComponentHelper.GetChildOwner(this); }
	System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildOwner() { return this.GetChildOwner(); }

	protected internal virtual System.ComponentModel.Component GetChildParent() { return Borland.Vcl.TComponentHelper.GetChildParent(this); }
	System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildParent() { return this.GetChildParent(); }

	protected internal virtual System.MarshalByRefObject GetOwner() { return Borland.Vcl.TComponentHelper.GetOwner(this); }
	System.MarshalByRefObject Borland.Vcl.IVclPersistent.GetOwner() { return this.GetOwner(); }

	protected internal Borland.Vcl.TComponentSite GetSiteObject() { return Borland.Vcl.TComponentHelper.GetSiteObject(this); }

	protected internal void HandleDisposed(Object Sender,  System.EventArgs Args) { Borland.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args); }

	protected internal virtual void Loaded() { Borland.Vcl.TComponentHelper.Loaded(this); }
	void Borland.Vcl.IVclComponent.Loaded() { this.Loaded(); }

	protected internal virtual void Notification(System.ComponentModel.Component AComponent,  Borland.Vcl.TOperation Operation) { Borland.Vcl.TComponentHelper.Notification(this, AComponent, Operation); }
	void Borland.Vcl.IVclComponent.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation) { this.Notification(AComponent, Operation); }

	protected internal virtual void PaletteCreated() { Borland.Vcl.TComponentHelper.PaletteCreated(this); }
	void Borland.Vcl.IVclComponent.PaletteCreated() { this.PaletteCreated(); }

	protected internal virtual void ReadState(Borland.Vcl.TReader Reader) { Borland.Vcl.TComponentHelper.ReadState(this, Reader); }
	void Borland.Vcl.IVclComponent.ReadState(Borland.Vcl.TReader Reader) { this.ReadState(Reader); }

	protected internal void SetAncestor(Boolean Value) { Borland.Vcl.TComponentHelper.SetAncestor(this, Value); }

	protected internal void SetDesigning(Boolean Value,  Boolean SetChildren = true) { Borland.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren); }

	protected internal void SetInline(Boolean Value) { Borland.Vcl.TComponentHelper.SetInline(this, Value); }

	protected internal void SetDesignInstance(Boolean Value) { Borland.Vcl.TComponentHelper.SetDesignInstance(this, Value); }

	protected internal virtual void SetChildOrder(System.ComponentModel.Component Child,  int Order) { Borland.Vcl.TComponentHelper.SetChildOrder(this, Child, Order); }
	void Borland.Vcl.IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order) { this.SetChildOrder(Child, Order); }

	protected internal virtual void Updating() { Borland.Vcl.TComponentHelper.Updating(this); }
	void Borland.Vcl.IVclComponent.Updating() { this.Updating(); }

	protected internal virtual void Updated() { Borland.Vcl.TComponentHelper.Updated(this); }
	void Borland.Vcl.IVclComponent.Updated() { this.Updated(); }

	protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] String CurName, [In] String NewName) { Borland.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
	void Borland.Vcl.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent,  string CurName, string NewName) { this.ValidateRename(AComponent, CurName, NewName); }

	protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) { Borland.Vcl.TComponentHelper.ValidateContainer(this, AComponent); }
	void Borland.Vcl.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent) { this.ValidateContainer(AComponent); }

	protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) { Borland.Vcl.TComponentHelper.ValidateInsert(this, AComponent); }
	void Borland.Vcl.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent) { this.ValidateInsert(AComponent); }

	protected internal virtual void WriteState(Borland.Vcl.TWriter Writer) { Borland.Vcl.TComponentHelper.WriteState(this, Writer); }
	void Borland.Vcl.IVclComponent.WriteState(Borland.Vcl.TWriter Writer) { this.WriteState(Writer); }

	/// <summary>
	/// These public members forward unchanged to TComponentHelper with this instance as the first
	/// argument.
	/// </summary>
	public void DestroyComponents() { Borland.Vcl.TComponentHelper.DestroyComponents(this); }

	public void Destroying() { Borland.Vcl.TComponentHelper.Destroying(this); }

	public virtual Boolean ExecuteAction(Borland.Vcl.TBasicAction Action) { return Borland.Vcl.TComponentHelper.ExecuteAction(this, Action); }

	public System.ComponentModel.Component FindComponent([In] String AName) { return Borland.Vcl.TComponentHelper.FindComponent(this, AName); }

	public void FreeNotification(System.ComponentModel.Component AComponent) { Borland.Vcl.TComponentHelper.FreeNotification(this, AComponent); }

	public void RemoveFreeNotification(System.ComponentModel.Component AComponent) { Borland.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent); }

	public Borland.Vcl.TComponentEnumerator GetEnumerator() { return Borland.Vcl.TComponentHelper.GetEnumerator(this); }

	public virtual System.ComponentModel.Component GetParentComponent() { return Borland.Vcl.TComponentHelper.GetParentComponent(this); }

	public virtual String GetNamePath() { return Borland.Vcl.TComponentHelper.GetNamePath(this); }

	public virtual bool HasParent() { return Borland.Vcl.TComponentHelper.HasParent(this); }

	public void InsertComponent(System.ComponentModel.Component AComponent) { Borland.Vcl.TComponentHelper.InsertComponent(this, AComponent); }

	public void RemoveComponent(System.ComponentModel.Component AComponent) { Borland.Vcl.TComponentHelper.RemoveComponent(this, AComponent); }

	public virtual void SetParentComponent(System.ComponentModel.Component Value) { Borland.Vcl.TComponentHelper.SetParentComponent(this, Value); }

	public void SetSubComponent(Boolean IsSubComponent) { Borland.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent); }

	public virtual Boolean UpdateAction(Borland.Vcl.TBasicAction Action) { return Borland.Vcl.TComponentHelper.UpdateAction(this, Action); }

	public bool IsImplementorOf([In][Borland.Delphi.IInterface] Object I) { return Borland.Vcl.TComponentHelper.IsImplementorOf(this, I); }

	public bool ReferenceInterface([In][Borland.Delphi.IInterface] Object I,  Borland.Vcl.TOperation Operation) { return Borland.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation); }

	public static void ChangeComponentName(System.ComponentModel.Component Instance,  [In]String NewName) { Borland.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName); }

	public static void SetComponentParent(System.ComponentModel.Component Instance,  System.ComponentModel.Component Parent) { Borland.Vcl.TComponentHelper.SetComponentParent(Instance, Parent); }

	/// <summary>
	/// Assignment forwards to TPersistentHelper; AssignTo is virtual and is also reached through
	/// IVclPersistent.
	/// </summary>
	protected internal virtual void AssignTo(System.MarshalByRefObject Dest) { Borland.Vcl.TPersistentHelper.AssignTo(this, Dest); }
	void Borland.Vcl.IVclPersistent.AssignTo(System.MarshalByRefObject Dest) { this.AssignTo(Dest); }

	public virtual void Assign(System.MarshalByRefObject Source) { Borland.Vcl.TPersistentHelper.Assign(this, Source); }

	public virtual Borland.Vcl.IDesignerNotify GetRootDesigner() { return Borland.Vcl.TPersistentHelper.GetRootDesigner(this); }

	/// <summary>
	/// Free and the class-level members below forward to TObjectHelper; the static ones take a
	/// MatrixMetaclass as their Self argument.
	/// </summary>
	public void Free() { Borland.Delphi.TObjectHelper.Free(this); }

	[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.ObjectClass))]
	public Borland.Delphi.ObjectClass ClassType() { return Borland.Delphi.TObjectHelper.ClassType(this); }

	[Borland.Delphi.TMethod(4u)]
	public static String ClassName(MatrixMetaclass Self) { return Borland.Delphi.TObjectHelper.ClassName(Self); }

	[Borland.Delphi.TMethod(4u)]
	public static Boolean ClassNameIs(MatrixMetaclass Self,  [In]String Name) { return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name); }

	[Borland.Delphi.TMethod(4u)]
	[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.ObjectClass))]
	public static Borland.Delphi.ObjectClass ClassParent(MatrixMetaclass Self) { return Borland.Delphi.TObjectHelper.ClassParent(Self); }

	[Borland.Delphi.TMethod(4u)]
	public static System.Type ClassInfo(MatrixMetaclass Self) { return Borland.Delphi.TObjectHelper.ClassInfo(Self); }

	[Borland.Delphi.TMethod(4u)]
	public static Boolean InheritsFrom(MatrixMetaclass Self,  Borland.Delphi.ObjectClass AClass) { return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass); }

	[Borland.Delphi.TMethod(4u)]
	public static System.Reflection.MemberInfo MethodAddress(MatrixMetaclass Self,  [In]String AName) { return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName); }

	[Borland.Delphi.TMethod(4u)]
	public static String MethodName(MatrixMetaclass Self,  System.Reflection.MemberInfo ACode) { return Borland.Delphi.TObjectHelper.MethodName(Self, ACode); }

	public Object FieldAddress([In] String AName) { return Borland.Delphi.TObjectHelper.FieldAddress(this, AName); }

	public void Dispatch(ref Object Message) { Borland.Delphi.TObjectHelper.Dispatch(this, ref Message); }

	/// <summary>
	/// Class-reference object for TIntMatrix: it records the type handle and creates instances
	/// through either constructor, so code holding only the metaclass can build dense or sparse
	/// matrices.
	/// </summary>
	[CLSCompliant(false)]
	[ComVisible(false)]
	public class MatrixMetaclass : Borland.Delphi.ObjectClass
	{
		/// <summary>
		/// Shared instance, so callers need not construct their own metaclass.
		/// </summary>
		public static readonly MatrixMetaclass Instance = new MatrixMetaclass();

		/// <summary>
		/// Stores the TIntMatrix type handle that the ObjectClass base works from.
		/// </summary>
		public MatrixMetaclass() { FInstanceTypeHandle= typeof(TIntMatrix).TypeHandle; }
		/// <summary>
		/// Builds a dense 1 × 1 matrix, the same as new TIntMatrix(AOwner).
		/// </summary>
		public virtual Object CreateInstance(System.ComponentModel.Component AOwner) { return new TIntMatrix(AOwner); }
		/// <summary>
		/// Builds a sparse matrix with growth step AllocBy, passing Kind on to the sparse
		/// constructor.
		/// </summary>
		public virtual Object CreateSparseInstance(System.ComponentModel.Component AOwner,  int AllocBy,  [In] MatrixKind Kind = default(MatrixKind)) { return new TIntMatrix(AOwner, AllocBy, Kind); }

		/// <summary>
		/// Forwards the registry update to TComponentHelper with the metaclass as its subject.
		/// </summary>
		protected internal virtual void UpdateRegistry(Boolean Register,  [In] String ClassID,  [In] String ProgID) { Borland.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID); }
	}
}

} // namespace
