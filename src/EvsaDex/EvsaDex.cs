/*
 * Holds three persistent settings objects for a chart: background-image and background-area
 * options, a table of which of two layers controls each layer's x and y ranges, and the location
 * of a horizontal scale. Every TBakGndImg setter and SetScaleLoc store a value and then call
 * Changed, which invokes the single stored OnChange handler with the object as sender. Joining one
 * layer to another also copies the controlling layer's range onto the joined layer through the
 * owner, so the owner passed to TJointLayers must be a TCustomRChart. Persistence and Delphi-style
 * class queries forward to TPersistentHelper and TObjectHelper, and each nested Meta class acts as
 * a class reference that creates instances.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using BelsaRel;

namespace EvsaDex
{
	[TUnitNameAttribute("EvsaDex")]
	public partial class TBakGndImg : System.MarshalByRefObject, Borland.Vcl.IPersistentMethods, System.IDisposable
	{

		/// <summary>
		/// With IncludePath off only the file-name part is kept, so "C:\img\sky.bmp" is stored as
		/// "sky.bmp"; with it on the string is stored as given. Changed is raised in both cases,
		/// even when the name is the same as before.
		/// </summary>
		internal void SetName(string fn)
		{
			if (FIncldPath)
			{
				FName = fn;
			}
			else
			{
				FName = SysUtils.ExtractFileName(fn);
			}
			Changed();
		}

		/// <summary>
		/// Turning IncludePath off strips any path already stored in FName at once. Turning it back
		/// on cannot bring the dropped path back, so the name has to be set again after that.
		/// </summary>
		internal void SetIncldPath(bool x)
		{
			FIncldPath = x;
			if (!x)
			{
				FName = SysUtils.ExtractFileName(FName);
			}
			Changed();
		}

		internal void SetFillMode(TBkgFill x)
		{
			FFillMode = x;
			Changed();
		}

		internal void SetBGAreaColor(TColor c)
		{
			FBGAreaColor = c;
			Changed();
		}

		internal void SetBGAreaMode(TBGAreaMode m)
		{
			FBGAreaMode = m;
			Changed();
		}

		/// <summary>
		/// The area bounds are stored as given and raise Changed like the other setters; the
		/// constructor starts them at left -1, right 1, top 1, bottom -1.
		/// </summary>
		internal void SetBGAreaLeft(double coords)
		{
			FBGAreaLeft = coords;
			Changed();
		}

		internal void SetBGAreaRight(double coords)
		{
			FBGAreaRight = coords;
			Changed();
		}

		internal void SetBGAreaTop(double coords)
		{
			FBGAreaTop = coords;
			Changed();
		}

		internal void SetBGAreaBottom(double coords)
		{
			FBGAreaBottom = coords;
			Changed();
		}

		/// <summary>
		/// AOwner is not stored. A new object has no name, strips paths, uses centred fill and has
		/// no background area.
		/// </summary>
		public TBakGndImg(System.ComponentModel.Component AOwner)
		{
			TPersistentHelper.Create(this);
			FName = "";
			FIncldPath = false;
			FFillMode = TBkgFill.bfCentered;
			FBGAreaMode = TBGAreaMode.bamNone;
			FBGAreaColor = (TColor)0xDDDDDD;
			FBGAreaLeft = -1;
			FBGAreaRight = 1;
			FBGAreaTop = 1;
			FBGAreaBottom = -1;
		}

		/// <summary>
		/// Only sets the Disposed_ flag; nothing else is released.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Only one handler is kept, so at most one listener is notified; with none set the call
		/// does nothing.
		/// </summary>
		public void Changed()
		{
			if (object.ReferenceEquals(FOnChange, null))
			{
			}
			else
			{
				FOnChange(this);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnChange()
		{
			return FOnChange;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(Borland.Vcl.TNotifyEvent Value)
		{
			FOnChange = Value;
		}

		/// <summary>
		/// The add accessor replaces any stored handler rather than chaining it, so subscribing a
		/// second handler drops the first.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event Borland.Vcl.TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removal clears the handler only when it equals the one passed; removing a
				// different handler leaves the current one in place.
				if (object.Equals(get_OnChange(), value))
				{
					set_OnChange(null);
				}
			}
		}

		[System.ComponentModel.Browsable(true)]
		public string Name
		{
			get
			{
				return FName;
			}
			set
			{
				SetName(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public bool IncludePath
		{
			get
			{
				return FIncldPath;
			}
			set
			{
				SetIncldPath(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TBkgFill FillMode
		{
			get
			{
				return FFillMode;
			}
			set
			{
				SetFillMode(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TBGAreaMode AreaMode
		{
			get
			{
				return FBGAreaMode;
			}
			set
			{
				SetBGAreaMode(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TColor AreaColor
		{
			get
			{
				return FBGAreaColor;
			}
			set
			{
				SetBGAreaColor(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public double AreaLeft
		{
			get
			{
				return FBGAreaLeft;
			}
			set
			{
				SetBGAreaLeft(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public double AreaRight
		{
			get
			{
				return FBGAreaRight;
			}
			set
			{
				SetBGAreaRight(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public double AreaTop
		{
			get
			{
				return FBGAreaTop;
			}
			set
			{
				SetBGAreaTop(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public double AreaBottom
		{
			get
			{
				return FBGAreaBottom;
			}
			set
			{
				SetBGAreaBottom(value);
			}
		}

		/// <summary>
		/// Copies the image and area settings to another TBakGndImg, then raises its OnChange.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			if (Dest is TBakGndImg d)
			{
				// Writing the fields directly instead of going through the properties keeps the
				// destination's SetName from stripping the path before IncludePath has been
				// copied. It also raises the destination's Changed once instead of nine times.
				d.FName = FName; d.FIncldPath = FIncldPath; d.FFillMode = FFillMode; d.FBGAreaMode = FBGAreaMode;
				d.FBGAreaColor = FBGAreaColor; d.FBGAreaLeft = FBGAreaLeft; d.FBGAreaRight = FBGAreaRight;
				d.FBGAreaTop = FBGAreaTop; d.FBGAreaBottom = FBGAreaBottom;
				d.Changed();
			}
			else TPersistentHelper.AssignTo(this, Dest);
		}

		/// <summary>
		/// The explicit interface members forward to the virtual methods, so overrides are also
		/// reached through IPersistentMethods.
		/// </summary>
		void Borland.Vcl.IPersistentMethods.AssignTo(System.MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}

		void Borland.Vcl.IPersistentMethods.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}

		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}

		System.MarshalByRefObject Borland.Vcl.IPersistentMethods.GetOwner()
		{
			return GetOwner();
		}

		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual string GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}

		public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// The class methods take the Meta class reference as Self and forward to TObjectHelper, so
		/// they work without an instance.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string ClassName(TBakGndImgMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TBakGndImgMeta Self, [In()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(TBakGndImgMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethodAttribute(4u)]
		public static Type ClassInfo(TBakGndImgMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TBakGndImgMeta Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TBakGndImgMeta Self, [In()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethodAttribute(4u)]
		public static string MethodName(TBakGndImgMeta Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class TBakGndImgMeta : Borland.Delphi.ClassReference
		{

			// static constructor
			static TBakGndImgMeta()
			{
				// Instance is created before TBakGndImg's class constructor runs, and that
				// constructor in turn runs the unit's class constructor.
				Instance = new TBakGndImgMeta();
				RuntimeHelpers.RunClassConstructor(typeof(EvsaDex.TBakGndImg).TypeHandle);
			}

			public TBakGndImgMeta(): base()
			{
				FInstanceTypeHandle = typeof(EvsaDex.TBakGndImg).TypeHandle;
			}

			/// <summary>
			/// Builds a new TBakGndImg and passes AOwner through to it.
			/// </summary>
			public virtual object Create(System.ComponentModel.Component AOwner)
			{
				return new TBakGndImg(AOwner);
			}
		}

		internal double FBGAreaLeft;
		internal double FBGAreaRight;
		internal double FBGAreaTop;
		internal double FBGAreaBottom;
		/// <summary>
		/// When FIncldPath is false, FName holds only a file name; SetName and SetIncldPath keep
		/// this true, and AssignTo copies the two fields together.
		/// </summary>
		internal string FName;
		internal bool FIncldPath;
		internal TBkgFill FFillMode;
		internal TBGAreaMode FBGAreaMode;
		internal TColor FBGAreaColor;

		// static constructor
		static TBakGndImg()
		{
			// Makes sure the unit class EvsaDex.Units.EvsaDex is initialised before this type is
			// first used.
			RuntimeHelpers.RunClassConstructor(typeof(EvsaDex.Units.EvsaDex).TypeHandle);
		}
	}
}

namespace EvsaDex
{
	[TUnitNameAttribute("EvsaDex")]
	public partial class TJointLayers : System.MarshalByRefObject, Borland.Vcl.IPersistentMethods, System.IDisposable
	{

		/// <summary>
		/// Index is a 1-based layer number. The result is the number of the layer whose x range
		/// controls this one, and a layer that controls itself returns its own number. An Index
		/// outside 1..2 makes the array access throw.
		/// </summary>
		internal int GetControlledLayerX(int Index)
		{
			return FMasterLayerX[Index - 1];
		}

		internal int GetControlledLayerY(int Index)
		{
			return FMasterLayerY[Index - 1];
		}

		/// <summary>
		/// Sets the layer whose x range controls layer Index. For example, starting from [1,2],
		/// setting layer 2 to be controlled by 1 passes every check, stores [1,1] and copies layer
		/// 1's x range onto layer 2. After that, setting layer 1 to be controlled by 2 fails,
		/// because entry 2 now holds 1 and not 2. This keeps joins one level deep.
		/// </summary>
		internal void SetControlledLayerX(int Index, int Value)
		{
			int I = default(int);
			string LayersPointing = "";
			if (Value < 1 || Value > 2)
			{
				throw new EEvsaDexError("Destination layer " + SysUtils.IntToStr(Value) + " is out of range");
			}
			// Setting a layer to its own number unjoins it. No range is forced and Changed is not
			// raised on this path.
			if (Value == Index)
			{
				FMasterLayerX[Index - 1] = Value;
			}
			else
			{
				// The destination layer must still control itself; otherwise a chain would form.
				if (FMasterLayerX[Value - 1] != Value)
				{
					throw new EEvsaDexError("Destination layer " + SysUtils.IntToStr(Value) + " is already joined");
				}
				else
				{
					// Collects every other layer that points at Index, building text such as "2,
					// "; the trailing ", " is cut off before the message is built.
					for (I = 1; I <= 2; ++I)
					{
						if (FMasterLayerX[I - 1] == Index && I != Index)
						{
							LayersPointing = LayersPointing + SysUtils.IntToStr(I) + ", ";
						}
					}
					// A non-empty list means Index itself controls other layers and cannot become
					// joined.
					if ((LayersPointing ?? "").CompareTo("") != 0)
					{
						LayersPointing = LayersPointing.Substring(0, LayersPointing.Length - 2);
						throw new EEvsaDexError("Layer " + SysUtils.IntToStr(Index) + " is joined by other layers (" + LayersPointing + ")");
					}
					else
					{
						// The owner is read with "as TCustomRChart", so an owner of any other type
						// gives null and the following call throws. Layer Index gets the
						// controlling layer's x low and high values together with its own y low
						// and high values.
						FMasterLayerX[Index - 1] = Value;
						(FOwner as TCustomRChart).ForceRngIntern(Index, (FOwner as TCustomRChart).get_ScalePropsX(Value).RangeLow, (FOwner as TCustomRChart).get_ScalePropsY(Index).RangeLow, (FOwner as TCustomRChart).get_ScalePropsX(Value).RangeHigh, (FOwner as TCustomRChart).get_ScalePropsY(Index).RangeHigh, false, false);
						Changed();
					}
				}
			}
		}

		/// <summary>
		/// Follows the same rules as SetControlledLayerX but for y. The forced range keeps layer
		/// Index's own x values and takes the controlling layer's y values.
		/// </summary>
		internal void SetControlledLayerY(int Index, int Value)
		{
			int I = default(int);
			string LayersPointing = "";
			if (Value < 1 || Value > 2)
			{
				throw new EEvsaDexError("Destination layer " + SysUtils.IntToStr(Value) + " is out of range");
			}
			if (Value == Index)
			{
				FMasterLayerY[Index - 1] = Value;
			}
			else
			{
				if (FMasterLayerY[Value - 1] != Value)
				{
					throw new EEvsaDexError("Destination layer " + SysUtils.IntToStr(Value) + " is already joined");
				}
				else
				{
					for (I = 1; I <= 2; ++I)
					{
						if (FMasterLayerY[I - 1] == Index && I != Index)
						{
							LayersPointing = LayersPointing + SysUtils.IntToStr(I) + ", ";
						}
					}
					if ((LayersPointing ?? "").CompareTo("") != 0)
					{
						LayersPointing = LayersPointing.Substring(0, LayersPointing.Length - 2);
						throw new EEvsaDexError("Layer " + SysUtils.IntToStr(Index) + " is joined by other layers (" + LayersPointing + ")");
					}
					else
					{
						FMasterLayerY[Index - 1] = Value;
						(FOwner as TCustomRChart).ForceRngIntern(Index, (FOwner as TCustomRChart).get_ScalePropsX(Index).RangeLow, (FOwner as TCustomRChart).get_ScalePropsY(Value).RangeLow, (FOwner as TCustomRChart).get_ScalePropsX(Index).RangeHigh, (FOwner as TCustomRChart).get_ScalePropsY(Value).RangeHigh, false, false);
						Changed();
					}
				}
			}
		}

		protected internal void Changed()
		{
			if (object.ReferenceEquals(FOnChange, null))
			{
			}
			else
			{
				FOnChange(this);
			}
		}

		/// <summary>
		/// The maps are copied straight into the destination's arrays, so the setter checks and the
		/// range forcing on the owner are skipped. Changed is raised on this object, not on Dest.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			if (Dest is TJointLayers)
			{
				for (int I = 1; I <= 2; ++I)
				{
					(Dest as TJointLayers).FMasterLayerX[I - 1] = FMasterLayerX[I - 1];
					(Dest as TJointLayers).FMasterLayerY[I - 1] = FMasterLayerY[I - 1];
				}
				Changed();
			}
			else
			{
				TPersistentHelper.AssignTo(this, Dest);
			}
		}

		void Borland.Vcl.IPersistentMethods.AssignTo(System.MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}

		/// <summary>
		/// The accessors are synchronized. As in TBakGndImg, adding a handler replaces the stored
		/// one.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Borland.Vcl.TNotifyEvent get_OnChange()
		{
			return FOnChange;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnChange(Borland.Vcl.TNotifyEvent Value)
		{
			FOnChange = Value;
		}

		[System.ComponentModel.Browsable(false)]
		protected internal event Borland.Vcl.TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnChange(), value))
				{
					set_OnChange(null);
				}
			}
		}

		/// <summary>
		/// A value of 1 or 2 names the layer whose scale controls layer 1's x axis; the other three
		/// properties work the same way for their own layer and axis.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int L01xControlledBy
		{
			get
			{
				return GetControlledLayerX(1);
			}
			set
			{
				SetControlledLayerX(1, value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int L01yControlledBy
		{
			get
			{
				return GetControlledLayerY(1);
			}
			set
			{
				SetControlledLayerY(1, value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int L02xControlledBy
		{
			get
			{
				return GetControlledLayerX(2);
			}
			set
			{
				SetControlledLayerX(2, value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int L02yControlledBy
		{
			get
			{
				return GetControlledLayerY(2);
			}
			set
			{
				SetControlledLayerY(2, value);
			}
		}

		/// <summary>
		/// FOwner is kept for the range forcing done in the setters. Each layer starts out
		/// controlling itself, so both maps are [1,2].
		/// </summary>
		public TJointLayers(System.ComponentModel.Component AOwner)
		{
			TPersistentHelper.Create(this);
			FOwner = AOwner;
			for (int I = 1; I <= 2; ++I)
			{
				FMasterLayerX[I - 1] = I;
				FMasterLayerY[I - 1] = I;
			}
		}

		/// <summary>
		/// Only sets the Disposed_ flag.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Restores self-control on both axes. It raises no Changed and leaves the owner's ranges
		/// as they are.
		/// </summary>
		public void Reset()
		{
			for (int I = 1; I <= 2; ++I)
			{
				FMasterLayerX[I - 1] = I;
				FMasterLayerY[I - 1] = I;
			}
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}

		void Borland.Vcl.IPersistentMethods.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}

		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}

		System.MarshalByRefObject Borland.Vcl.IPersistentMethods.GetOwner()
		{
			return GetOwner();
		}

		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual string GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}

		public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethodAttribute(4u)]
		public static string ClassName(TJointLayersMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TJointLayersMeta Self, [In()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(TJointLayersMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethodAttribute(4u)]
		public static Type ClassInfo(TJointLayersMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TJointLayersMeta Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TJointLayersMeta Self, [In()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethodAttribute(4u)]
		public static string MethodName(TJointLayersMeta Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class TJointLayersMeta : Borland.Delphi.ClassReference
		{

			// static constructor
			static TJointLayersMeta()
			{
				// Creates the singleton Instance, then runs TJointLayers' class constructor.
				Instance = new TJointLayersMeta();
				RuntimeHelpers.RunClassConstructor(typeof(EvsaDex.TJointLayers).TypeHandle);
			}

			public TJointLayersMeta(): base()
			{
				FInstanceTypeHandle = typeof(EvsaDex.TJointLayers).TypeHandle;
			}

			public virtual object Create(System.ComponentModel.Component AOwner)
			{
				return new TJointLayers(AOwner);
			}
		}

		/// <summary>
		/// Entry i holds the 1-based number of the layer controlling layer i+1's x range. An entry
		/// equal to its own layer number means that layer is not joined.
		/// </summary>
		internal int[] FMasterLayerX = new int[2];
		internal int[] FMasterLayerY = new int[2];

		// static constructor
		static TJointLayers()
		{
			// Makes sure the unit class is initialised before this type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(EvsaDex.Units.EvsaDex).TypeHandle);
		}
	}
}

namespace EvsaDex
{
	[TUnitNameAttribute("EvsaDex")]
	public partial class TScalePropsHoriz : EvsaDex.TScaleProps
	{

		/// <summary>
		/// A new horizontal scale is placed at the bottom.
		/// </summary>
		public TScalePropsHoriz()
		{
			FScaleLoc = TScaleLocationHoriz.slBottom;
		}

		/// <summary>
		/// Keeps the inherited FScaleType in step with the location, slTop giving stTop and
		/// slBottom giving stBottom, and then raises the inherited Changed.
		/// </summary>
		public void SetScaleLoc(TScaleLocationHoriz value)
		{
			FScaleLoc = value;
			switch (FScaleLoc)
			{
				case TScaleLocationHoriz.slTop:
					FScaleType = TScaleType.stTop;
					break;
				case TScaleLocationHoriz.slBottom:
					FScaleType = TScaleType.stBottom;
					break;
			}
			Changed();
		}

		[System.ComponentModel.Browsable(true)]
		public TScaleLocationHoriz ScaleLocation
		{
			get
			{
				return FScaleLoc;
			}
			set
			{
				SetScaleLoc(value);
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class TScalePropsHorizMeta : EvsaDex.TScaleProps.MetaTScaleProps
		{

			// static constructor
			static TScalePropsHorizMeta()
			{
				// Creates the singleton Instance, then runs TScalePropsHoriz' class constructor.
				Instance = new TScalePropsHorizMeta();
				RuntimeHelpers.RunClassConstructor(typeof(EvsaDex.TScalePropsHoriz).TypeHandle);
			}

			public TScalePropsHorizMeta(): base()
			{
				FInstanceTypeHandle = typeof(EvsaDex.TScalePropsHoriz).TypeHandle;
				// Linking FClassParent to the TScaleProps class reference makes class-parent
				// queries lead to the base class.
				FClassParent = TScaleProps.MetaTScaleProps.Instance;
			}

			/// <summary>
			/// Overrides the base class-reference constructor, which takes no owner.
			/// </summary>
			public override object Create()
			{
				return new TScalePropsHoriz();
			}
		}

		// static constructor
		static TScalePropsHoriz()
		{
			// Makes sure the unit class is initialised before this type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(EvsaDex.Units.EvsaDex).TypeHandle);
		}
	}
}
