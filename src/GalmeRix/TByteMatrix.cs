/*
 * Keeps a two-dimensional grid of bytes addressed by 1-based column and row, and offers both
 * whole-byte and single-bit access to it. It is a component that forwards the standard component,
 * persistence and class members to helper classes. The bytes live in a jagged array indexed
 * [column-1][row-1], whose dimensions are mirrored by the column and row counts. The constructor
 * starts the grid at 1 x 1, and after that Resize is where this class changes its shape. Reads
 * outside the grid yield 0 or false and writes outside it are ignored. In-range writes, fills, bit
 * toggles and resizes raise the single OnChange handler through Changed.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;

namespace GalmeRix
{
	/// <summary> Implements matrix of bytes or bits.
	/// All matrix elements (ix,iy) are bytes. Matrix size can differ for
	/// X and Y directions.
	/// </summary>
	[TUnitName("GalmeRix")]
	public partial class TByteMatrix : System.ComponentModel.Component, System.IDisposable, ITComponent, ITPersistent
	{
		/// <summary>
		/// Set by the first Dispose call so that later calls skip base disposal.
		/// </summary>
		internal bool Disposed_;

		/// <summary> This function returns the specified bit (bit numbers are from 0-7) of the
		/// specified byte. If the bit is high, the function returns true, if the bit
		/// is low, the function returns false.
		/// </summary>
		internal bool GetBit(int ix, int iy, int ixBit)
		{
			bool result;
			byte ByteX;
			
			// Coordinates are 1-based. A missing array or a position outside 1..FNrCols by
			// 1..FNrRows is treated as a zero byte, so every bit reads false rather than raising
			// an error.
			if (FByteMat != null && ix >= 1 && ix <= FNrCols && iy >= 1 && iy <= FNrRows)
			{
				ByteX = FByteMat[ix - 1][iy - 1];
			}
			else
			{
				ByteX = 0;
			}
			// Each case masks the byte with 2 to the power of ixBit. For example, byte 10 (binary
			// 1010) gives true for bits 1 and 3 and false for bits 0 and 2. Bit numbers outside
			// 0-7 fall to the default and read false.
			switch (ixBit)
			{
				
				case 0: 
					result = ((int) ByteX & 1) != 0;
					break;
				
				case 1: 
					result = ((int) ByteX & 2) != 0;
					break;
				
				case 2: 
					result = ((int) ByteX & 4) != 0;
					break;
				
				case 3: 
					result = ((int) ByteX & 8) != 0;
					break;
				
				case 4: 
					result = ((int) ByteX & 16) != 0;
					break;
				
				case 5: 
					result = ((int) ByteX & 32) != 0;
					break;
				
				case 6: 
					result = ((int) ByteX & 64) != 0;
					break;
				
				case 7: 
					result = ((int) ByteX & 128) != 0;
					break;
				
				default: 
					result = false;
					break;
				
			}
			return result;
		}
		
		/// <summary> Returns the value of the specified byte.
		/// </summary>
		internal byte GetByte(int ix, int iy)
		{
			byte result;
			// Same bounds rule as GetBit: position (0,1) or (FNrCols+1,1) returns 0 instead of
			// failing.
			if (FByteMat != null && ix >= 1 && ix <= FNrCols && iy >= 1 && iy <= FNrRows)
			{
				result = FByteMat[ix - 1][iy - 1];
			}
			else
			{
				result = 0;
			}
			return result;
		}
		
		internal void SetNrRows(int nr)
		{
			// Values below 1 are raised to 1, so setting 0 or a negative count gives a one-row
			// matrix. The column count is kept, and Resize can still throw if the new cell count
			// exceeds 2000.
			if (nr < 1)
			{
				nr = 1;
			}
			Resize(FNrCols, nr);
		}
		
		internal void SetNrCols(int nc)
		{
			// Same clamping as SetNrRows, applied to columns while keeping the current row count.
			if (nc < 1)
			{
				nc = 1;
			}
			Resize(nc, FNrRows);
		}
		
		/// <summary> Use this function to change the value of the specified bit (bit numbers are
		/// from 0-7). True sets the bit high, False sets the bit low.
		/// </summary>
		internal void SetBit(int ix, int iy, int ixBit, bool value)
		{
			// Out-of-range coordinates or bit numbers make the call a no-op with no change
			// notification. The mask comes from the BIT8 table indexed by the bit number. Setting
			// ORs it in; clearing ANDs with its complement, cast back to byte because ~ yields an
			// int.
			if (FByteMat != null && ix >= 1 && ix <= FNrCols && iy >= 1 && iy <= FNrRows && ixBit >= 0 && ixBit <= 7)
			{
				if (value)
					FByteMat[ix - 1][iy - 1] |= Units.GalmeRix.BIT8[ixBit];
				else
					FByteMat[ix - 1][iy - 1] &= (byte) (~ Units.GalmeRix.BIT8[ixBit]);
				// Fires even when the bit already had the requested value.
				Changed();
			}
		}
		
		/// <summary> Sets the value of the specified byte to the specified value.
		/// </summary>
		internal void SetByte(int ix, int iy, byte value)
		{
			// Writes outside the grid are dropped without raising OnChange.
			if (FByteMat != null && ix >= 1 && ix <= FNrCols && iy >= 1 && iy <= FNrRows)
			{
				FByteMat[ix - 1][iy - 1] = value;
				// Raised on every in-range write, even when the new value equals the stored byte.
				Changed();
			}
		}
		
		/// <summary> Constructor for creating a matrix of 1 x 1 bytes, set to zero.
		/// </summary>
		public TByteMatrix(System.ComponentModel.Component AOwner) : base()
		{
			// Registration with the owner is handed to the helper before the grid is built.
			TComponentHelper.Create(this, AOwner);
			FNrCols = 1;
			FNrRows = 1;
			try
			{
				int col, row;
				// Columns form the outer array and each holds FNrRows bytes, matching the
				// [col][row] layout used by every accessor.
				byte[][] newMat = new byte[FNrCols][];
				for (col = 0; col < FNrCols; col++)
				{
					newMat[col] = new byte[FNrRows];
				}
				FByteMat = newMat;
				// Loops run 1-based like the public indexes and subtract one for storage.
				for (col = 1; col <= FNrCols; col++)
				{
					for (row = 1; row <= FNrRows; row++)
					{
						FByteMat[col - 1][row - 1] = 0;
					}
				}
			}
			catch (System.Exception)
			{
				// Any failure while allocating is reported as an EGalmeRixError naming this
				// component.
				throw new EGalmeRixError("Component \"" + get_Name() + "\": not enough memory on heap");
			}
		}
		
		public virtual void Dispose()
		{
			// The flag makes repeated Dispose calls harmless: base disposal runs only once.
			if (!Disposed_)
			{
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary> Calls the OnChange event handler.
		/// </summary>
		public void Changed()
		{
			// Only one handler is held (see the OnChange event), and nothing happens when none is
			// assigned.
			if (FOnChange != null)
			{
				FOnChange(this);
			}
		}
		
		/// <summary> Fills all bytes in the matrix with the specified value.
		/// </summary>
		public void Fill(byte value)
		{
			int col, row;
			// With no array, nothing is written and no notification is raised. Otherwise OnChange
			// fires once after the whole grid is filled, not once per byte.
			if (FByteMat != null)
			{
				for (col = 1; col <= FNrCols; col++)
				{
					for (row = 1; row <= FNrRows; row++)
					{
						FByteMat[col - 1][row - 1] = value;
					}
				}
				Changed();
			}
		}
		
		/// <summary> Resize the matrix to NrColumns x NrRows bytes, keeping the existing values.
		/// </summary>
		public bool Resize(int NrColumns, int NrRows)
		{
			bool result = false;
			// The 2000-cell limit is checked first, ahead of the size comparison and the
			// positivity test. For example, 50 x 41 = 2050 throws ESDLError even though both
			// counts are positive.
			if (NrColumns * NrRows > 2000)
			{
				throw new ESDLError(Units.GalmeRix.GetLightEdMsg("TByteArray.Resize"));
			}
			// Same dimensions, or a zero or negative count, leave the matrix untouched and return
			// false without raising OnChange.
			if (NrColumns != FNrCols || NrRows != FNrRows)
			{
				if (NrColumns > 0 && NrRows > 0)
				{
					try
					{
						byte[][] oldMat = FByteMat;
						byte[][] newMat = new byte[NrColumns][];
						int col;
						for (col = 0; col < NrColumns; col++)
						{
							byte[] newCol = new byte[NrRows];
							// Existing values are kept where the old and new grids overlap, and
							// new cells start at 0. For example, going from 3 x 2 to 2 x 4 copies
							// Math.Min(2, 4) = 2 bytes into each of the first two columns. Rows 3
							// and 4 stay zero, and the old third column is dropped.
							if (oldMat != null && col < oldMat.Length && oldMat[col] != null)
							{
								Array.Copy(oldMat[col], newCol, Math.Min(oldMat[col].Length, NrRows));
							}
							newMat[col] = newCol;
						}
						// The field and both counts are replaced only after the whole new array is
						// built, so a failure during allocation leaves the old grid and its counts
						// as they were.
						FByteMat = newMat;
						FNrCols = NrColumns;
						FNrRows = NrRows;
						result = true;
						Changed();
					}
					catch (System.Exception)
					{
						// As in the constructor, an allocation failure becomes an EGalmeRixError
						// carrying the component name.
						throw new EGalmeRixError("Component \"" + get_Name() + "\": not enough memory on heap");
					}
				}
			}
			return result;
		}
		
		/// <summary> Toggles the specified bit
		/// </summary>
		public void ToggleBit(int col, int row, int ixBit)
		{
			// XOR with the BIT8 mask flips one bit, so toggling the same bit twice restores the
			// original byte. Out-of-range coordinates or bit numbers are ignored without
			// notification.
			if (FByteMat != null && col >= 1 && col <= FNrCols && row >= 1 && row <= FNrRows && ixBit >= 0 && ixBit <= 7)
			{
				FByteMat[col - 1][row - 1] ^= Units.GalmeRix.BIT8[ixBit];
				Changed();
			}
		}
		
		/// <summary> Combines the current data structure with another using the specified
		/// logical operation
		/// </summary>
		public void CombineWith(TByteMatrix SecondByteMatrix, TLogicOp Operation)
		{
			int col, row;
			// Both matrices must hold a grid and have identical column and row counts; otherwise
			// nothing happens. SecondByteMatrix itself must be non-null because its field is read
			// directly. Only this matrix is modified; the operand is left as it was.
			if (FByteMat != null && SecondByteMatrix.FByteMat != null && FNrCols == SecondByteMatrix.FNrCols && FNrRows == SecondByteMatrix.FNrRows)
			{
				// Each case combines bytes at the same [col][row]. The Not variants complement the
				// second operand first: for loANDNot, 240 and 60 give 240 AND 195 = 192. An
				// operation value not listed leaves the matrix unchanged, and this method raises
				// no OnChange in any case.
				switch (Operation)
				{
					
					case TLogicOp.loAND: 
						for (col = 1; col <= FNrCols; col++)
						{
							for (row = 1; row <= FNrRows; row++)
							{
								FByteMat[col - 1][row - 1] &= SecondByteMatrix.FByteMat[col - 1][row - 1];
							}
						}
						break;
					
					case TLogicOp.loOR: 
						for (col = 1; col <= FNrCols; col++)
						{
							for (row = 1; row <= FNrRows; row++)
							{
								FByteMat[col - 1][row - 1] |= SecondByteMatrix.FByteMat[col - 1][row - 1];
							}
						}
						break;
					
					case TLogicOp.loXOR: 
						for (col = 1; col <= FNrCols; col++)
						{
							for (row = 1; row <= FNrRows; row++)
							{
								FByteMat[col - 1][row - 1] ^= SecondByteMatrix.FByteMat[col - 1][row - 1];
							}
						}
						break;
					
					case TLogicOp.loANDNot: 
						for (col = 1; col <= FNrCols; col++)
						{
							for (row = 1; row <= FNrRows; row++)
							{
								FByteMat[col - 1][row - 1] &= (byte) (~ SecondByteMatrix.FByteMat[col - 1][row - 1]);
							}
						}
						break;
					
					case TLogicOp.loORNot: 
						for (col = 1; col <= FNrCols; col++)
						{
							for (row = 1; row <= FNrRows; row++)
							{
								FByteMat[col - 1][row - 1] |= (byte) (~ SecondByteMatrix.FByteMat[col - 1][row - 1]);
							}
						}
						break;
					
					case TLogicOp.loXORNot: 
						for (col = 1; col <= FNrCols; col++)
						{
							for (row = 1; row <= FNrRows; row++)
							{
								FByteMat[col - 1][row - 1] ^= (byte) (~ SecondByteMatrix.FByteMat[col - 1][row - 1]);
							}
						}
						break;
				}
			}
		}
		
		/// <summary>
		/// Exposes bits as this[ix, iy, ixBit] under the name Bit, following the bounds rules of
		/// GetBit and SetBit. It is hidden from the property browser.
		/// </summary>
		[IndexerName("Bit")]
		[Browsable(false)]
		public bool this[int ix, int iy, int ixBit]
		{
			get
			{
				return GetBit(ix, iy, ixBit);
			}
			
			set
			{
				SetBit(ix, iy, ixBit, value);
			}
		}
		
		/// <summary>
		/// Paired accessor methods for an indexed Byte property, forwarding to GetByte and SetByte
		/// with their bounds rules.
		/// </summary>
		[SpecialName]
		public byte get_Byte(int ix, int iy)
		{
			return GetByte(ix, iy);
		}
		
		[SpecialName]
		public void set_Byte(int ix, int iy, byte value)
		{
			SetByte(ix, iy, value);
		}
		
		/// <summary>
		/// Reads report the stored count. Writes go through SetNrRows, which clamps to at least 1
		/// and resizes while keeping the existing bytes.
		/// </summary>
		[Browsable(true)]
		public int NrOfRows
		{
			get
			{
				return FNrRows;
			}
			
			set
			{
				SetNrRows(value);
			}
		}
		
		/// <summary>
		/// Column counterpart of NrOfRows, going through SetNrCols.
		/// </summary>
		[Browsable(true)]
		public int NrOfColumns
		{
			
			get
			{
				return FNrCols;
			}
			
			set
			{
				SetNrCols(value);
			}
		}
		
		/// <summary>
		/// The handler accessors are synchronized on the instance, so reads and writes of FOnChange
		/// from different threads do not interleave.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			return FOnChange;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}

		/// <summary>
		/// Acts as a single-slot event: add replaces any existing handler instead of chaining, and
		/// remove clears the slot only when the given handler is the one currently stored.
		/// </summary>
		public event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {set_OnChange(value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {if (get_OnChange() == value) set_OnChange(null);}
		}

		/// <summary>
		/// Name, Tag and the component members below pass this instance to TComponentHelper, which
		/// does the work.
		/// </summary>
		[return : TComponentName()]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		[SpecialName()]
		[return : TComponentName()]
		public string get_Name()
		{
			return GetName();
		}

		protected internal virtual void SetName([In()] [TComponentName()] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		// ITComponent
		
		void ITComponent.SetName(string NewName)
		{
			// Explicit interface members route to the protected virtual versions, so a subclass
			// override is also reached through the interface.
			this.SetName(NewName);
		}

		[SpecialName()]
		public void set_Name([In()] [TComponentName()] string NewName)
		{
			SetName(NewName);
		}

		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}

		[return : Variant()]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		/// <summary>
		/// Tag is shown in the property browser and is kept through the helper rather than in a
		/// field of this class.
		/// </summary>
		[Variant()]
		[Browsable(true)]
		public object Tag
		{
			
			[return : Variant()]
			get
			{
				return GetTag();
			}
			
			[param : Variant()]
			set
			{
				SetTag(value);
			}
		}

		protected internal void SetTag([Variant()] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In()] [TComponentName()] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		// ITPersistent
		
		void ITPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		// ITComponent
		
		void ITComponent.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			this.GetChildren(Proc, Root);
		}

		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		// ITComponent
		
		System.ComponentModel.Component ITComponent.GetChildOwner()
		{
			return this.GetChildOwner();
		}

		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		// ITComponent
		
		System.ComponentModel.Component ITComponent.GetChildParent()
		{
			return this.GetChildParent();
		}

		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		// ITPersistent
		
		System.MarshalByRefObject ITPersistent.GetOwner()
		{
			return this.GetOwner();
		}

		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		// ITComponent
		
		void ITComponent.Loaded()
		{
			this.Loaded();
		}

		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		// ITComponent
		
		void ITComponent.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		// ITComponent
		
		void ITComponent.PaletteCreated()
		{
			this.PaletteCreated();
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		// ITComponent
		
		void ITComponent.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}
		
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			// SetChildren defaults to true for callers that honour DefaultParameterValue.
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		
		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}
		
		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}

		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		// ITComponent
		
		void ITComponent.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		// ITComponent
		
		void ITComponent.Updating()
		{
			this.Updating();
		}

		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		// ITComponent
		
		void ITComponent.Updated()
		{
			this.Updated();
		}

		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In()] string CurName, [In()] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		// ITComponent
		
		void ITComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		// ITComponent
		
		void ITComponent.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		// ITComponent
		
		void ITComponent.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		// ITComponent
		
		void ITComponent.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}

		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}
		
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}

		public virtual bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}

		public System.ComponentModel.Component FindComponent([In()] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}

		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public TComponentEnumerator GetEnumerator()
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
			TComponentHelper.InsertComponent(this, AComponent);
		}

		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}

		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}

		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}

		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}

		public bool IsImplementorOf([In()] [IInterface()] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In()] [IInterface()] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		
		/// <summary>
		/// These static helpers act on the component passed in, not on this instance.
		/// </summary>
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In()] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		/// <summary>
		/// Copying between persistent objects, in both directions, is handled by TPersistentHelper.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		// ITPersistent
		
		void ITPersistent.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		public void Free()
		{
			// Free and the class-level queries below go through TObjectHelper. The static ones
			// take the class reference Self instead of an instance.
			TObjectHelper.Free(this);
		}

		[return : TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(TByteMatrixClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TByteMatrixClass Self, [In()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return : TAliasType(typeof(TClass))]
		public static TClass ClassParent(TByteMatrixClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(TByteMatrixClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TByteMatrixClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TByteMatrixClass Self, [In()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TByteMatrixClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			// The message is passed by reference, so the helper may replace it for the caller.
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary> A field to hold the FByteMat values.
		/// </summary>
		protected internal byte[][] FByteMat;
		
		/// <summary> Fields to hold the number of columns and rows of the matrix.
		/// </summary>
		protected internal int FNrCols;
		/// <summary>
		/// FNrCols and FNrRows must equal the outer and inner lengths of FByteMat, because every
		/// bounds check uses them in place of the array lengths. Both start at 1, and in this class
		/// only Resize changes them afterwards.
		/// </summary>
		protected internal int FNrRows;
		
		/// <summary> A field to hold the OnChange value.
		/// </summary>
		protected internal TNotifyEvent FOnChange;
		
		/// <summary>
		/// Class-reference type for TByteMatrix, used where a class rather than an instance is
		/// passed, as in the static class queries above.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TByteMatrixClass : TClass
		{
			public TByteMatrixClass() : base()
			{
				// Binds this class reference to TByteMatrix's type handle.
				FInstanceTypeHandle = typeof(TByteMatrix).TypeHandle;
			}
			
			public virtual object Create(System.ComponentModel.Component AOwner)
			{
				// Creates a new 1 x 1 zeroed matrix owned by AOwner.
				return new TByteMatrix(AOwner);
			}

			protected internal virtual void UpdateRegistry(bool Register, [In()] string ClassID, [In()] string ProgID)
			{
				// Registration updates for the class are left to TComponentHelper.
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
