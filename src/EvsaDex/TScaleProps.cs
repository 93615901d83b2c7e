/*
 * Holds the settings of one chart scale and passes each change to its single OnChange handler. The
 * settings cover range, logarithmic mode, label type and format, caption, colour, font, ticks,
 * visibility and position. Each settable property goes through a Set method, which stores the
 * value, sometimes clamped or corrected by the range rules, and in most cases then calls Changed.
 * The range setters keep the two ends at least MinRange apart, and SetLogAx and SetLabelType keep
 * a date/time scale linear. The object owns a TDTLabel and a TFont, which Dispose frees. AssignTo
 * copies every field to another instance without running the setters' checks.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;
using MideVio;

namespace EvsaDex
{
	public partial class TScaleProps : System.MarshalByRefObject, System.IDisposable, Borland.Vcl.IPersistentMethods
	{
		public partial class MetaTScaleProps : Borland.Delphi.ClassReference
		{
			/// <summary>
			/// Only the type handle is set here; no parent class reference is recorded.
			/// </summary>
			public MetaTScaleProps()
			{
				base.FInstanceTypeHandle = typeof(TScaleProps).TypeHandle;
			}
			static MetaTScaleProps()
			{
				TScaleProps.MetaTScaleProps.Instance = new TScaleProps.MetaTScaleProps();
            }
			/// <summary>
			/// This builds a property set with the defaults from the TScaleProps constructor.
			/// </summary>
			public virtual System.Object Create()
			{
				return new TScaleProps();
			}
		}

		/// <summary>
		/// Horizontal/vertical scale types keep their position in FScalePosY, and all other types
		/// keep it in FScalePosX. SetScalePos uses the same test, so a value reads back from the
		/// field it was written to, as long as the scale type does not change in between.
		/// </summary>
		internal int GetScalePos()
		{
			int result;
			if ((this.FScaleType == TScaleType.stLinHorizontalVertical) || (this.FScaleType == TScaleType.stLogHorizontalVertical))
			{
				result = this.FScalePosY;
			}
			else
			{
				result = this.FScalePosX;
			}
			return result;
		}
		
		/// <summary>
		/// This is the midpoint of the range, for example 2..6 gives 4. The order of the two ends
		/// does not matter.
		/// </summary>
		internal double GetScaleCenter()
		{
			return (this.FRangeHigh + this.FRangeLow) / 2.0;
		}
		
		/// <summary>
		/// Like the other plain setters, this stores the value as given and then notifies the
		/// OnChange handler.
		/// </summary>
		internal void SetCaption(string txt)
		{
			this.FCaption = txt;
			this.Changed();
		}
		
		internal void SetCaptionPosX(int x)
		{
			this.FCaptionPosX = x;
			this.Changed();
		}
		
		internal void SetCaptionPosY(int y)
		{
			this.FCaptionPosY = y;
			this.Changed();
		}
		
		internal void SetCaptAlign(Borland.Vcl.TAlignment al)
		{
			this.FCaptAlign = al;
			this.Changed();
		}
		
		internal void SetCaptAnchor(MideVio.TScaleUnitAnchor ca)
		{
			this.FCaptAnchor = ca;
			this.Changed();
		}
		
		internal void SetColorScale(Borland.Vcl.TColor color)
		{
			this.FColorScale = color;
			this.Changed();
		}
		
		internal void SetDTFormat(BelsaRel.TDTLabel dtf)
		{
			// The settings are copied into the TDTLabel this object owns rather than keeping dtf,
			// so the caller keeps its own object.
			this.FDTFormat.Assign(dtf);
			this.Changed();
		}
		
		internal void SetDecPlaces(int dp)
		{
			// The value is clamped to -3..12, so 15 becomes 12 and -5 becomes -3; the default is
			// -2.
			if (dp < -3)dp = -3;
			if (dp > 12)dp = 12;
			this.FDecPlaces = dp;
			this.Changed();
		}
		
		internal void SetLogAx(bool logar)
		{
			// Switching to linear is always accepted. Switching to logarithmic is accepted only
			// while FNotYetLoaded is set, or when both range ends are at least SmallPosNum and the
			// labels are not date/time. Otherwise the flag keeps its old value, but Changed still
			// fires.
			if (!logar)this.FLogAx = logar;
			else if (this.FNotYetLoaded || (((this.FRangeLow >= EvsaDex.Units.EvsaDex.SmallPosNum) && (this.FRangeHigh >= EvsaDex.Units.EvsaDex.SmallPosNum)) && (this.FLabelType != TFigType.FT_DT)))this.FLogAx = logar;
			this.Changed();
		}
		
		internal void SetLabelType(BelsaRel.TFigType lt)
		{
			this.FLabelType = lt;
			// A date/time scale cannot be logarithmic, so choosing FT_DT also clears the log flag.
			if (this.FLabelType == TFigType.FT_DT)this.FLogAx = false;
			// Engineering labels set DecPlaces to 4 directly, bypassing SetDecPlaces, so any
			// earlier value is lost.
			if (this.FLabelType == TFigType.FT_Eng)this.FDecPlaces = 4;
			this.Changed();
		}
		
		internal void SetMinTicks(int nt)
		{
			this.FMinTicks = nt;
			this.Changed();
		}
		
		internal void SetMinRngDiff(double minrng)
		{
			// Values at or below SmallPosNum are ignored entirely, and no notification is sent.
			if (minrng > EvsaDex.Units.EvsaDex.SmallPosNum)
			{
				this.FMinRngDiff = minrng;
				// If the current range is narrower than the new minimum, it is widened around its
				// centre: a range of 1..1 with minrng 0.2 becomes 0.9..1.1.
				if (System.Math.Abs(this.FRangeHigh - this.FRangeLow) < this.FMinRngDiff)
				{
					double center = (this.FRangeHigh + this.FRangeLow) / 2.0;
					this.FRangeLow = center - this.FMinRngDiff / 2.0;
					this.FRangeHigh = center + this.FMinRngDiff / 2.0;
					// Changed fires only when the range was widened. A new minimum that needs no
					// widening is stored silently.
					this.Changed();
				}
			}
		}
		
		/// <summary>
		/// This writes FScalePosY or FScalePosX using the same scale-type test as GetScalePos.
		/// </summary>
		internal void SetScalePos(int p)
		{
			if ((this.FScaleType == TScaleType.stLinHorizontalVertical) || (this.FScaleType == TScaleType.stLogHorizontalVertical))
			{
				this.FScalePosY = p;
			}
			else
			{
				this.FScalePosX = p;
			}
			this.Changed();
		}
		
		internal void SetRangeLow(double rl)
		{
			// Only the distance to RangeHigh is checked, not which end is larger, so a low value
			// above RangeHigh is kept when it is far enough away.
			if ((System.Math.Abs(this.FRangeHigh - rl)) >= this.FMinRngDiff)
			{
				if (this.FLogAx)
				{
					// On a logarithmic axis, a low end below SmallPosNum is dropped and the old
					// value stays, but Changed still fires.
					if (rl >= EvsaDex.Units.EvsaDex.SmallPosNum)
					{
						this.FRangeLow = rl;
					}
				}
				else
				{
					this.FRangeLow = rl;
				}
			}
			else
			{
				// When the new low end is too close to the high end, the low end is taken as given
				// and the high end is pushed to it plus MinRange. For example, high 1 and rl 1
				// with MinRange 1E-10 give 1..1.0000000001.
				this.FRangeLow = rl;
				this.FRangeHigh = this.FRangeLow + this.FMinRngDiff;
			}
			this.Changed();
		}
		
		internal void SetRangeHigh(double rh)
		{
			// This mirrors SetRangeLow: the high end is checked against the low end in the same
			// way.
			if ((System.Math.Abs(this.FRangeLow - rh)) >= this.FMinRngDiff)
			{
				if (this.FLogAx)
				{
					if (rh >= EvsaDex.Units.EvsaDex.SmallPosNum)
					{
						this.FRangeHigh = rh;
					}
				}
				else
				{
					this.FRangeHigh = rh;
				}
			}
			else
			{
				// When the two ends are too close, the low end is moved down to RangeHigh minus
				// MinRange.
				this.FRangeHigh = rh;
				this.FRangeLow = this.FRangeHigh - this.FMinRngDiff;
			}
			this.Changed();
		}
		
		internal void SetShortTicks(bool st)
		{
			this.FShortTicks = st;
			this.Changed();
		}
		
		internal void SetScaleInscript(string scinsc)
		{
			this.FScaleInscript = scinsc;
			this.Changed();
		}
		
		internal void SetScaleType(BelsaRel.TScaleType sct)
		{
			this.FScaleType = sct;
			this.Changed();
		}
		
		internal void SetUserTickText(string utt)
		{
			this.FUserTickText = utt;
			this.Changed();
		}
		
		internal void SetVisible(bool vis)
		{
			this.FVisible = vis;
			this.Changed();
		}
		
		internal void SetScaleFont(Borland.Vcl.TFont ft)
		{
			FFont.Assign((MarshalByRefObject) ft);
			this.Changed();
		}

		protected internal void FontStyleChanged(System.Object Sender)
		{
			this.Changed();
		}
		
		public TScaleProps()
		{
			TPersistentHelper.Create(this);
			// While this flag is set, SetLogAx accepts a logarithmic axis before the range has
			// been set.
			FNotYetLoaded = true;
			FDTFormat=new BelsaRel.TDTLabel();
			FDTFormat.TimeFormat=TTimeFormat.TF_HMS;
			FDTFormat.DateSeparator = '-';
			FDTFormat.TimeSeparator = ':';
			FDTFormat.YearLength=TYearLength.YL4Dig;
			FDTFormat.MonthName=true;
			FDTFormat.DateForTime=TDateForTime.DFT_DDMMYY;
			FDTFormat.DateOrder=TDateOrder.DO_DMY;
			// With this handler cleared, edits made directly to the date-format object do not
			// reach this object's OnChange; only SetDTFormat notifies.
			FDTFormat.OnChange=null;
			FRangeLow = 0.0;
			FRangeHigh = 1.0;
			FVisible = false;
			FCaption = "";
			FCaptionPosX = 0;
			FCaptionPosY = 0;
			FCaptAlign = Borland.Vcl.TAlignment.taCenter;
			FCaptAnchor = TScaleUnitAnchor.uaSclTopLft;
			FColorScale = Borland.Vcl.TColor.clBlack;
			FDecPlaces = -2;
			// The default MinRange of 1E-10 lets the default range 0..1 pass every range check.
			FMinRngDiff = 1E-010;
			FLogAx = false;
			FLabelType =TFigType.FT_Float;
			FShortTicks = true;
			FMinTicks = 3;
			FScaleInscript = "";
			FUserTickText = "";
			FScaleType = TScaleType.stLinHorizontalVertical;
			FScalePosX = 0;
			FScalePosY = 0;
			FOnChange = null; 
			FFont = new TFont();
			FFont.Assign(Font);
			// Edits to the font object itself, not only replacing it, reach the OnChange handler
			// through FontStyleChanged.
			FFont.OnChange=FontStyleChanged;
		}
		
		#region IDisposable Members
		/// <summary>
		/// This frees the owned date format and font once; after that, Disposed_ makes further
		/// calls do nothing.
		/// </summary>
		virtual public void Dispose()
		{
			if (!Disposed_)
			{
				FDTFormat.Free();
				FFont.Free();
				Disposed_ = true;                
			}
		}
		#endregion IDisposable Membres
		
		#region TNotifyEvent
		/// <summary>
		/// This calls the single handler set through OnChange, if one is set. Most Set methods end
		/// here.
		/// </summary>
		public void Changed()
		{
			if (FOnChange!=null)FOnChange(this);
		}
		#endregion TNotifyEvent		
		
		#region Componant
		/// <summary>
		/// Browsable(false) keeps Center and ScaleType out of the designer's property list. Center
		/// is computed from the range, not stored.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public double Center
		{
			get
			{
				return GetScaleCenter();
			}
		}
		[System.ComponentModel.Browsable(false)]
		public BelsaRel.TScaleType ScaleType
		{
			get
			{
				return FScaleType;
			}
			set
			{
				SetScaleType(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string Caption
		{
			get
			{
				return FCaption;
			}
			set
			{
				this.SetCaption(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public int CaptionPosX
		{
			get
			{
				return FCaptionPosX;
			}
			set
			{
				this.SetCaptionPosX(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public int CaptionPosY
		{
			get
			{
				return FCaptionPosY;
			}
			set
			{
				this.SetCaptionPosY(value);
			}
		}                
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TAlignment CaptionAlignment
		{
			get
			{
				return FCaptAlign;
			}
			set
			{
				this.SetCaptAlign(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public MideVio.TScaleUnitAnchor CaptionAnchor
		{
			get
			{
				return FCaptAnchor;
			}
			set
			{
				this.SetCaptAnchor(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorScale
		{
			get
			{
				return FColorScale;
			}
			set
			{
				this.SetColorScale(value);
			}
		}
		/// <summary>
		/// The getter returns the owned TDTLabel itself, and the setter copies into it rather than
		/// replacing it.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public BelsaRel.TDTLabel DateFormat
		{
			get
			{
				return FDTFormat;
			}
			set
			{
				this.SetDTFormat(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public int DecPlaces
		{
			get
			{
				return FDecPlaces;
			}
			set
			{
				this.SetDecPlaces(value);
			}
		}
		/// <summary>
		/// Like DateFormat, the setter copies into the owned font, so the FontStyleChanged hook set
		/// in the constructor stays attached.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TFont Font
		{
			get
			{
				return FFont;
			}
			set
			{
				this.SetScaleFont(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public bool Logarithmic
		{
			get
			{
				return FLogAx;
			}
			set
			{
				this.SetLogAx(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public BelsaRel.TFigType LabelType
		{
			get
			{
				return FLabelType;
			}
			set
			{
				this.SetLabelType(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public int MinTicks
		{
			get
			{
				return FMinTicks;
			}
			set
			{
				this.SetMinTicks(value);
			}
		}
		/// <summary>
		/// Setting MinRange can also move RangeLow and RangeHigh, as SetMinRngDiff shows.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public double MinRange
		{
			get
			{
				return FMinRngDiff;
			}
			set
			{
				this.SetMinRngDiff(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public double RangeLow
		{
			get
			{
				return FRangeLow;
			}
			set
			{
				this.SetRangeLow(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public double RangeHigh
		{
			get
			{
				return FRangeHigh;
			}
			set
			{
				this.SetRangeHigh(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public bool ShortTicks
		{
			get
			{
				return FShortTicks;
			}
			set
			{
				this.SetShortTicks(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string ScaleInscript
		{
			get
			{
				return FScaleInscript;
			}
			set
			{
				this.SetScaleInscript(value);
			}
		}
		/// <summary>
		/// This one property covers two stored positions, and ScaleType decides which field it
		/// reads and writes.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int ScalePos
		{
			get
			{
				return GetScalePos();
			}
			set
			{
				this.SetScalePos(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string UserTickText
		{
			get
			{
				return FUserTickText;
			}
			set
			{
				this.SetUserTickText(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public bool Visible
		{
			get
			{
				return FVisible;
			}
			set
			{
				this.SetVisible(value);
			}
		}
		/// <summary>
		/// Synchronized accessors lock on this object, so reads and writes of the handler from
		/// different threads do not interleave.
		/// </summary>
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
		/// The event holds one handler, not a list. Adding a handler replaces whatever was set, and
		/// removing one clears it only when it equals the current handler.
		/// </summary>
		public event Borland.Vcl.TNotifyEvent OnChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(this.get_OnChange(), value))
				{
					this.set_OnChange(null);
				}
			}
		}
		#endregion Componant		

		#region componant
		/// <summary>
		/// Copies every scale setting (and the location of a horizontal or vertical scale) to
		/// another TScaleProps, then raises its OnChange once.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			// Any destination other than a TScaleProps is passed to the persistent helper's
			// default handling.
			if (Dest is TScaleProps d)
			{
				// Fields are copied directly, bypassing the Set methods, so no clamping or range
				// checks run and only the single Changed at the end fires. The date format and
				// font are copied with Assign, so the destination keeps its own objects.
				d.FScaleType = FScaleType; d.FScalePosX = FScalePosX; d.FScalePosY = FScalePosY;
				d.FRangeLow = FRangeLow; d.FRangeHigh = FRangeHigh; d.FCaption = FCaption;
				d.FCaptionPosX = FCaptionPosX; d.FCaptionPosY = FCaptionPosY; d.FCaptAlign = FCaptAlign;
				d.FCaptAnchor = FCaptAnchor; d.FColorScale = FColorScale; d.FDTFormat.Assign(FDTFormat);
				d.FDecPlaces = FDecPlaces; d.FLogAx = FLogAx; d.FLabelType = FLabelType; d.FMinTicks = FMinTicks;
				d.FMinRngDiff = FMinRngDiff; d.FShortTicks = FShortTicks; d.FScaleInscript = FScaleInscript;
				d.FUserTickText = FUserTickText; d.FVisible = FVisible; d.FFont.Assign(FFont);
				// The location is copied only between two horizontal or two vertical property
				// sets. Across orientations the destination keeps its own location, while
				// FScaleType is still copied.
				if (this is TScalePropsHoriz h && d is TScalePropsHoriz dh) dh.FScaleLoc = h.FScaleLoc;
				if (this is TScalePropsVert v && d is TScalePropsVert dv) dv.FScaleLoc = v.FScaleLoc;
				d.Changed();
			}
			else TPersistentHelper.AssignTo(this, Dest);
		}

		/// <summary>
		/// The interface methods forward to the virtual ones, so subclass overrides are used even
		/// when these are called through IPersistentMethods.
		/// </summary>
		void Borland.Vcl.IPersistentMethods.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}

		void Borland.Vcl.IPersistentMethods.DefineProperties(Borland.Vcl.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}

		System.MarshalByRefObject Borland.Vcl.IPersistentMethods.GetOwner()
		{
			return this.GetOwner();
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
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// These class-level queries take the class reference as Self instead of an instance, so
        /// they work on MetaTScaleProps.Instance without any TScaleProps object.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(MetaTScaleProps Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(MetaTScaleProps Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(MetaTScaleProps Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(4u)]
        public static System.Type ClassInfo(MetaTScaleProps Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(MetaTScaleProps Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(MetaTScaleProps Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(MetaTScaleProps Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }		
		#endregion Componant
    }
}
