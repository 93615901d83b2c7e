/*
 * Holds a three-dimensional table of doubles in a VCL-style component. Cells are addressed by
 * 1-based column, row and layer indices, which map to X, Y and Z. The jagged array Mat and the
 * sizes FNumX, FNumY and FNumZ are shared state: the Elem indexer checks indices against the
 * sizes, and after construction the sizes change only in Resize, which keeps the overlapping
 * cells, zero-fills new ones and calls Changed. Find scans a clamped sub-box for the cell nearest
 * a given value. The XML load and save methods throw an ESDLError instead of doing any I/O, and
 * most remaining members forward to TComponentHelper, TPersistentHelper or TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;

namespace QuameRa
{
	[Borland.Delphi.TUnitName("QuameRa")]
	public partial class TMat3D : System.ComponentModel.Component, System.IDisposable, IVclComponent, IVclPersistent
	{
		// fields
		internal double[][][] Mat;
		/// <summary>
		/// Sizes along columns (X), rows (Y) and layers (Z). After construction and after each
		/// successful Resize they equal the lengths of Mat at each depth, and every index check in
		/// this class compares against them rather than against the arrays.
		/// </summary>
		internal int FNumX, FNumY, FNumZ;
		/// <summary>
		/// Held only by the DataID property; the XML methods take their own DataID argument instead
		/// of reading this field.
		/// </summary>
		private string FDataID;
		/// <summary>
		/// A single handler, not a multicast list; see the OnChange event for how it is replaced
		/// and cleared.
		/// </summary>
		private Borland.Vcl.TNotifyEvent FOnChange;
		/// <summary>
		/// Set after the first Dispose so later calls skip base.Dispose.
		/// </summary>
		private bool Disposed_;

		/// <summary>
		/// Indices are 1-based. Any index outside 1..size, or a null Mat, yields 0.0 instead of
		/// throwing. Example: on a 2x2x2 table GetVal(1,1,1) reads Mat[0][0][0], while
		/// GetVal(3,1,1) returns 0.0.
		/// </summary>
		internal double GetVal(int Nx, int Ny, int Nz)
		{
			double result;
			if ((Mat != null) && (Nx >= 1) && (Nx <= FNumX) && (Ny >= 1) && (Ny <= FNumY) && (Nz >= 1) && (Nz <= FNumZ))
			{
				result = Mat[Nx - 1][Ny - 1][Nz - 1];
			}
			else
			{
				result = 0.0;
			}
			return result;
		} /*GetVal*/

		/// <summary>
		/// Uses the same bounds test as GetVal, but an out-of-range write is dropped without
		/// notice. It does not call Changed.
		/// </summary>
		internal void SetVal(int Nx, int Ny, int Nz, double Value)
		{
			if ((Mat != null) && (Nx >= 1) && (Nx <= FNumX) && (Ny >= 1) && (Ny <= FNumY) && (Nz >= 1) && (Nz <= FNumZ))
			{
				Mat[Nx - 1][Ny - 1][Nz - 1] = Value;
			}
		} /*SetVal*/

		/// <summary>
		/// Sizes below 1 are raised to 1, so Resize's branch for non-positive sizes is never
		/// reached from here. The 2000-cell limit in Resize still applies. Example: on a 10x10x10
		/// table, setting 3 columns gives 300 cells and succeeds, while setting 30 gives 3000 and
		/// throws.
		/// </summary>
		internal void SetNCols(int value)
		{
			if (value < 1)
				value = 1;
			Resize(value, FNumY, FNumZ);
		} /*SetNCols*/

		/// <summary>
		/// Same clamping as SetNCols, applied to the row count (Y).
		/// </summary>
		internal void SetNRows(int value)
		{
			if (value < 1)
				value = 1;
			Resize(FNumX, value, FNumZ);
		} /*SetNRows*/

		/// <summary>
		/// Same clamping as SetNCols, applied to the layer count (Z).
		/// </summary>
		internal void SetNLayers(int value)
		{
			if (value < 1)
				value = 1;
			Resize(FNumX, FNumY, value);
		} /*SetNLayers*/

		/// <summary>
		/// Builds a fresh nx by ny by nz array and copies over the region it shares with source.
		/// Cells outside that region keep the 0.0 that new double arrays start with. Example: going
		/// from 2x3x4 to 3x2x5, planes 0 and 1 keep rows 0 and 1 with their 4 values, index 4 of
		/// each row is 0.0, and plane 2 is all zeros. A null source gives an all-zero array.
		/// </summary>
		private static double[][][] ResizedCopy(double[][][] source, int nx, int ny, int nz)
		{
			// Math.Max turns a negative size into an empty array rather than an exception.
			double[][][] result = new double[System.Math.Max(nx, 0)][][];
			for (int ix = 0; ix < result.Length; ix++)
			{
				// When source has fewer planes or rows than the new size, or is null, the missing
				// part is treated as null and its new rows stay zero.
				double[][] oldPlane = ((source != null) && (ix < source.Length)) ? source[ix] : null;
				double[][] plane = new double[System.Math.Max(ny, 0)][];
				for (int iy = 0; iy < plane.Length; iy++)
				{
					double[] oldRow = ((oldPlane != null) && (iy < oldPlane.Length)) ? oldPlane[iy] : null;
					double[] row = new double[System.Math.Max(nz, 0)];
					if (oldRow != null)
						System.Array.Copy(oldRow, row, System.Math.Min(oldRow.Length, row.Length));
					plane[iy] = row;
				}
				result[ix] = plane;
			}
			return result;
		} /*ResizedCopy*/

		/// <summary>
		/// A new table is 1x1x1 and holds 0.0. Running out of memory while building it is reported
		/// as an EQuameRaError that includes the component name.
		/// </summary>
		public TMat3D(System.ComponentModel.Component AOwner)
		{
			// Runs the shared component setup, which registers the owner, before any table state
			// is set.
			TComponentHelper.Create(this, AOwner);
			FNumX = 1;
			FNumY = 1;
			FNumZ = 1;
			FDataID = "";
			try
			{
				// Mat is still null here, so ResizedCopy builds the 1x1x1 array from nothing. The
				// sizes are set directly and Changed is not called during construction.
				Mat = ResizedCopy(Mat, FNumX, FNumY, FNumZ);
				for (int Nc = 1; Nc <= FNumX; Nc++)
				{
					for (int Nr = 1; Nr <= FNumY; Nr++)
					{
						for (int Nl = 1; Nl <= FNumZ; Nl++)
						{
							Mat[Nc - 1][Nr - 1][Nl - 1] = 0.0;
						}
					}
				}
			}
			catch (System.Exception)
			{
				throw new EQuameRaError("Component \"" + get_Name() + "\": not enough memory on heap");
			}
		} /*Create*/

		/// <summary>
		/// Forces the class constructor of QuameRa.Units.QuameRa to run before this type is first
		/// used.
		/// </summary>
		static TMat3D()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(QuameRa.Units.QuameRa).TypeHandle);
		}

		/// <summary>
		/// Hides Component.Dispose with 'new' instead of overriding it. The Disposed_ flag makes
		/// second and later calls do nothing.
		/// </summary>
		public new virtual void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				Disposed_ = true;
			}
		} /*Dispose*/

		/// <summary>
		/// Called by Resize after the sizes change. Writes through SetVal, Fill and the indexer do
		/// not call it.
		/// </summary>
		public void Changed()
		{
			if (FOnChange != null)
				FOnChange(this);
		} /*Changed*/

		/// <summary>
		/// The indexer is exposed under the name Elem, is hidden from the designer, and adds
		/// nothing to GetVal and SetVal.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Elem")]
		[System.ComponentModel.Browsable(false)]
		public double this[int Nx, int Ny, int Nz]
		{
			get
			{
				return GetVal(Nx, Ny, Nz);
			} /*Get*/
			set
			{
				SetVal(Nx, Ny, Nz, value);
			} /*Set*/
		}

		/// <summary>
		/// Writes every cell within the current sizes and does not call Changed.
		/// </summary>
		public void Fill(double value)
		{
			if (Mat != null)
			{
				for (int Nc = 1; Nc <= FNumX; Nc++)
				{
					for (int Nr = 1; Nr <= FNumY; Nr++)
					{
						for (int Nl = 1; Nl <= FNumZ; Nl++)
						{
							Mat[Nc - 1][Nr - 1][Nl - 1] = value;
						}
					}
				}
			}
		} /*Fill*/

		/// <summary>
		/// Searches the box LowCol..HighCol, LowRow..HighRow and LowLayer..HighLayer for the cell
		/// whose value is closest to Value, and returns its 1-based indices. All three outputs stay
		/// 0 when Mat is null.
		/// </summary>
		public void Find(int LowCol, int HighCol, int LowRow, int HighRow, int LowLayer, int HighLayer, double Value, ref int ColIx, ref int RowIx, ref int LayerIx)
		{
			ColIx = 0;
			RowIx = 0;
			LayerIx = 0;
			if (Mat != null)
			{
				// A 0,0 pair for an axis selects that whole axis. If only one bound is 0, that
				// bound is clamped to 1 below.
				if ((LowCol == 0) && (HighCol == 0))
				{
					LowCol = 1;
					HighCol = FNumX;
				}
				if ((LowRow == 0) && (HighRow == 0))
				{
					LowRow = 1;
					HighRow = FNumY;
				}
				if ((LowLayer == 0) && (HighLayer == 0))
				{
					LowLayer = 1;
					HighLayer = FNumZ;
				}
				
				// Each bound is clamped into 1..size on its own, and a reversed pair is then
				// swapped. Example with 3 columns: LowCol=5 and HighCol=0 become 3 and 1, then are
				// swapped to 1..3.
				if (LowCol < 1)
					LowCol = 1;
				if (LowCol > FNumX)
					LowCol = FNumX;
				
				if (LowRow < 1)
					LowRow = 1;
				if (LowRow > FNumY)
					LowRow = FNumY;
				
				if (LowLayer < 1)
					LowLayer = 1;
				if (LowLayer > FNumZ)
					LowLayer = FNumZ;
				
				if (HighCol < 1)
					HighCol = 1;
				if (HighCol > FNumX)
					HighCol = FNumX;
				
				if (HighRow < 1)
					HighRow = 1;
				if (HighRow > FNumY)
					HighRow = FNumY;
				
				if (HighLayer < 1)
					HighLayer = 1;
				if (HighLayer > FNumZ)
					HighLayer = FNumZ;
				
				if (LowRow > HighRow)
					GarveVan.Units.GarveVan.ExChange(ref LowRow, ref HighRow);
				if (LowCol > HighCol)
					GarveVan.Units.GarveVan.ExChange(ref LowCol, ref HighCol);
				if (LowLayer > HighLayer)
					GarveVan.Units.GarveVan.ExChange(ref LowLayer, ref HighLayer);
				
				// Starts at the largest double so that the first finite difference replaces it.
				double MinDiff = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
				for (int Nc = LowCol; Nc <= HighCol; Nc++)
				{
					for (int Nr = LowRow; Nr <= HighRow; Nr++)
					{
						for (int Nl = LowLayer; Nl <= HighLayer; Nl++)
						{
							double Diff = System.Math.Abs(Mat[Nc - 1][Nr - 1][Nl - 1] - Value);
							// A NaN or infinite difference, from a stored value or from Value
							// itself, ends the search with an OverflowException instead of being
							// skipped.
							if (double.IsNaN(Diff) || double.IsInfinity(Diff))
								throw new System.OverflowException();
							// The test is strict, so on ties the first cell in column, then row,
							// then layer order is kept. Example: cells holding 1, 2 and 3 with
							// Value 2.5 return the cell holding 2, because it comes before the
							// cell holding 3.
							if (Diff < MinDiff)
							{
								MinDiff = Diff;
								ColIx = Nc;
								RowIx = Nr;
								LayerIx = Nl;
							}
						}
					}
				}
			}
		} /*Find*/

		/// <summary>
		/// Throws an ESDLError whose message comes from GetLightEdMsg for this method's name; no
		/// file is read. The three read methods and the three write methods that follow all behave
		/// the same way.
		/// </summary>
		public bool LoadFromXMLFile(string FName, string DataID)
		{
			throw new BelsaRel.ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMat3D.LoadFromXMLFile"));
		} /*LoadFromXMLFile*/

		public bool ReadFromOpenXMLFile(ref Borland.Delphi.Text InFile, string DataID)
		{
			throw new BelsaRel.ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMat3D.ReadFromOpenXMLFile"));
		} /*ReadFromOpenXMLFile*/

		public bool ReadFromXMLStream(Borland.Vcl.TStream InStream, string DataID)
		{
			throw new BelsaRel.ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMat3D.ReadFromXMLStream"));
		} /*ReadFromXMLStream*/

		/// <summary>
		/// Returns true or throws; it never returns false. Equal sizes, or any size that is 0 or
		/// negative, return true without touching Mat or calling Changed. Only a real change to
		/// positive sizes replaces Mat, updates the sizes and then calls Changed.
		/// </summary>
		public bool Resize(int Nc, int Nr, int Nl)
		{
			bool result = default;
			bool Ok = true;
			// The product is tested before the sizes are checked, so a request above 2000 cells
			// throws an ESDLError even when it matches the current sizes.
			if (Nc * Nr * Nl > 2000)
			{
				throw new BelsaRel.ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMat3D.Resize"));
			}
			if ((Nc != FNumX) || (Nr != FNumY) || (Nl != FNumZ))
			{
				if ((Nc > 0) && (Nr > 0) && (Nl > 0))
				{
					try
					{
						// The new array is built in full before being assigned. If building it
						// fails, the old table and its sizes stay as they were, and the failure is
						// reported as an EQuameRaError.
						Mat = ResizedCopy(Mat, Nc, Nr, Nl);
						FNumX = Nc;
						FNumY = Nr;
						FNumZ = Nl;
						// Changed runs inside the try block, so an exception thrown by the
						// OnChange handler is also replaced by the EQuameRaError below, after Mat
						// and the sizes have already been updated.
						Changed();
					}
					catch (System.Exception)
					{
						throw new EQuameRaError("Component \"" + get_Name() + "\": not enough memory on heap");
					}
				}
				else
				{
					result = Ok;
					return result;
				}
			}
			result = Ok;
			return result;
		} /*Resize*/

		public void SaveAsXMLFile(string FName, string DataID)
		{
			throw new BelsaRel.ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMat3D.SaveAsXMLFile"));
		} /*SaveAsXMLFile*/

		public void WriteToOpenXMLFile(ref Borland.Delphi.Text OutFile, bool CreateHeader, string DataID)
		{
			throw new BelsaRel.ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMat3D.WriteToOpenXMLFile"));
		} /*WriteToOpenXMLFile*/

		public void WriteToXMLStream(Borland.Vcl.TStream OutStream, bool CreateHeader, string DataID)
		{
			throw new BelsaRel.ESDLError(QuameRa.Units.QuameRa.GetLightEdMsg("TMat3D.WriteToXMLStream"));
		} /*WriteToXMLStream*/

		
		/// <summary>
		/// A free-form identifier that is stored and returned unchanged.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public string DataID
		{
			get
			{
				return FDataID;
			} /*Get*/
			set
			{
				FDataID = value;
			} /*Set*/
		}


		/// <summary>
		/// Columns correspond to X (FNumX). The setter raises values below 1 to 1 and resizes,
		/// keeping the rows and layers as they are.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int NrOfColumns
		{
			get
			{
				return FNumX;
			} /*Get*/
			set
			{
				SetNCols(value);
			} /*Set*/
		}


		/// <summary>
		/// Rows correspond to Y (FNumY).
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int NrOfRows
		{
			get
			{
				return FNumY;
			} /*Get*/
			set
			{
				SetNRows(value);
			} /*Set*/
		}


		/// <summary>
		/// Layers correspond to Z (FNumZ).
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int NrOfLayers
		{
			get
			{
				return FNumZ;
			} /*Get*/
			set
			{
				SetNLayers(value);
			} /*Set*/
		}


		/// <summary>
		/// Synchronized methods lock on this instance, so reads and writes of the handler from
		/// different threads are serialized. The table data itself is not locked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			return FOnChange;
		} /*get_OnChange*/

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		} /*set_OnChange*/

		/// <summary>
		/// The event holds a single handler only: adding a handler replaces the previous one.
		/// Removing clears it only when an equal delegate (same method, same object) is passed in.
		/// </summary>
		public event TNotifyEvent OnChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnChange(), value))
					set_OnChange(null);
			}
		} /*OnChange*/

		/// <summary>
		/// The component name is stored by TComponentHelper, not in a field of this class.
		/// </summary>
		[return: Borland.Vcl.TComponentName()]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		} /*GetName*/

		[System.Runtime.CompilerServices.SpecialName]
		[return: Borland.Vcl.TComponentName()]
		public string get_Name()
		{
			return GetName();
		} /*get_Name*/

		/// <summary>
		/// Virtual so that a subclass can intercept renames. The explicit IVclComponent.SetName and
		/// set_Name both route through it.
		/// </summary>
		protected internal virtual void SetName([In] [Borland.Vcl.TComponentName()] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		} /*SetName*/

		void IVclComponent.SetName(string NewName)
		{
			SetName(NewName);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Name([In] [Borland.Vcl.TComponentName()] string NewName)
		{
			SetName(NewName);
		} /*set_Name*/

		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		} /*stored_Name*/

		/// <summary>
		/// Tag is an untyped Variant-style value held by TComponentHelper.
		/// </summary>
		[return: Borland.Vcl.Variant()]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		} /*GetTag*/

		
		[System.ComponentModel.Browsable(true)]
		[Borland.Vcl.Variant()]
		public object Tag
		{
			[return: Borland.Vcl.Variant()]
			get
			{
				return GetTag();
			} /*Get*/
			[param: Borland.Vcl.Variant()]
			set
			{
				SetTag(value);
			} /*Set*/
		}

		protected internal void SetTag([Borland.Vcl.Variant()] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		} /*SetTag*/

		/// <summary>
		/// The explicit interface members from here down forward to the protected virtual methods,
		/// so calls made through IVclComponent or IVclPersistent reach any subclass override. Each
		/// virtual method then delegates to TComponentHelper with this component.
		/// </summary>
		protected internal void ChangeName([In] [Borland.Vcl.TComponentName()] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		} /*ChangeName*/

		protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		} /*DefineProperties*/

		void IVclPersistent.DefineProperties(Borland.Vcl.TFiler Filer)
		{
			DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		} /*GetChildren*/

		void IVclComponent.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			GetChildren(Proc, Root);
		}

		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		} /*GetChildOwner*/

		System.ComponentModel.Component IVclComponent.GetChildOwner()
		{
			return GetChildOwner();
		}

		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		} /*GetChildParent*/

		System.ComponentModel.Component IVclComponent.GetChildParent()
		{
			return GetChildParent();
		}

		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		} /*GetOwner*/

		System.MarshalByRefObject IVclPersistent.GetOwner()
		{
			return GetOwner();
		}

		protected internal Borland.Vcl.TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		} /*GetSiteObject*/

		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		} /*HandleDisposed*/

		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		} /*Loaded*/

		void IVclComponent.Loaded()
		{
			Loaded();
		}

		protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		} /*Notification*/

		void IVclComponent.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
		{
			Notification(AComponent, Operation);
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		} /*PaletteCreated*/

		void IVclComponent.PaletteCreated()
		{
			PaletteCreated();
		}

		protected internal virtual void ReadState(Borland.Vcl.TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		} /*ReadState*/

		void IVclComponent.ReadState(Borland.Vcl.TReader Reader)
		{
			ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		} /*SetAncestor*/

		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		} /*SetDesigning*/

		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		} /*SetInline*/

		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		} /*SetDesignInstance*/

		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		} /*SetChildOrder*/

		void IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		} /*Updating*/

		void IVclComponent.Updating()
		{
			Updating();
		}

		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		} /*Updated*/

		void IVclComponent.Updated()
		{
			Updated();
		}

		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		} /*ValidateRename*/

		void IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		} /*ValidateContainer*/

		void IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		} /*ValidateInsert*/

		void IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(Borland.Vcl.TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		} /*WriteState*/

		void IVclComponent.WriteState(Borland.Vcl.TWriter Writer)
		{
			WriteState(Writer);
		}

		/// <summary>
		/// The public component-tree and lifetime operations from here down are thin forwards to
		/// TComponentHelper.
		/// </summary>
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		} /*DestroyComponents*/

		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		} /*Destroying*/

		public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		} /*ExecuteAction*/

		public System.ComponentModel.Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		} /*FindComponent*/

		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		} /*FreeNotification*/

		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		} /*RemoveFreeNotification*/

		public Borland.Vcl.TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		} /*GetEnumerator*/

		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		} /*GetParentComponent*/

		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		} /*GetNamePath*/

		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		} /*HasParent*/

		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		} /*InsertComponent*/

		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		} /*RemoveComponent*/

		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		} /*SetParentComponent*/

		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		} /*SetSubComponent*/

		public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		} /*UpdateAction*/

		public bool IsImplementorOf([In] [Borland.Delphi.IInterface()] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		} /*IsImplementorOf*/

		public bool ReferenceInterface([In] [Borland.Delphi.IInterface()] object I, Borland.Vcl.TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		} /*ReferenceInterface*/

		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		} /*ChangeComponentName*/

		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		} /*SetComponentParent*/

		/// <summary>
		/// Persistence copying is handled by TPersistentHelper, which receives this component as
		/// the first argument.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		} /*AssignTo*/

		void IVclPersistent.AssignTo(System.MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}

		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		} /*Assign*/

		public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		} /*GetRootDesigner*/

		/// <summary>
		/// The Free and class-information members from here down forward to TObjectHelper. The
		/// static ones take the metaclass instance as Self instead of this.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		} /*Free*/

		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.ObjectClass))]
		public Borland.Delphi.ObjectClass ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		} /*ClassType*/

		[Borland.Delphi.TMethod(4u)]
		public static string ClassName(Mat3DMetaclass Self)
		{
			return TObjectHelper.ClassName(Self);
		} /*ClassName*/

		[Borland.Delphi.TMethod(4u)]
		public static bool ClassNameIs(Mat3DMetaclass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		} /*ClassNameIs*/

		[Borland.Delphi.TMethod(4u)]
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.ObjectClass))]
		public static Borland.Delphi.ObjectClass ClassParent(Mat3DMetaclass Self)
		{
			return TObjectHelper.ClassParent(Self);
		} /*ClassParent*/

		[Borland.Delphi.TMethod(4u)]
		public static Type ClassInfo(Mat3DMetaclass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		} /*ClassInfo*/

		[Borland.Delphi.TMethod(4u)]
		public static bool InheritsFrom(Mat3DMetaclass Self, Borland.Delphi.ObjectClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		} /*InheritsFrom*/

		[Borland.Delphi.TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(Mat3DMetaclass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		} /*MethodAddress*/

		[Borland.Delphi.TMethod(4u)]
		public static string MethodName(Mat3DMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		} /*MethodName*/

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		} /*FieldAddress*/

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		} /*Dispatch*/

		/// <summary>
		/// The class-reference object for TMat3D, used by the static class methods above and able
		/// to create instances from an owner.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class Mat3DMetaclass : Borland.Delphi.ObjectClass
		{
			/// <summary>
			/// Set once by the static constructor.
			/// </summary>
			public static Mat3DMetaclass Instance;

			public Mat3DMetaclass() : base()
			{
				// Binds this metaclass to the runtime type TMat3D.
				FInstanceTypeHandle = typeof(TMat3D).TypeHandle;
			}

			static Mat3DMetaclass()
			{
				// The shared instance is created first, and TMat3D's class constructor is run
				// next, so the QuameRa unit is initialized before any instance is made.
				Instance = new Mat3DMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMat3D).TypeHandle);
			}

			/// <summary>
			/// Returns the new table typed as object. It starts at 1x1x1 and is registered with
			/// AOwner through the TMat3D constructor.
			/// </summary>
			public virtual object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TMat3D(AOwner);
			} /*CreateInstance*/

			/// <summary>
			/// Forwards registry registration or removal for the given class and program IDs to
			/// TComponentHelper.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			} /*UpdateRegistry*/
		}

	} /*TMat3D*/

} /*QuameRa*/
