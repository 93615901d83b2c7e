/*
 * Wraps a text label with box-plot defaults and an integer Position. All other properties are
 * redeclared as Browsable and read or write the inherited members unchanged. Setting Position
 * calls Changed only when the value actually differs.
 */
namespace EvdaRix
{
	[Borland.Delphi.TUnitNameAttribute("EvdaRix")]
	public partial class TBoxPlotLabel : BelsaRel.TCustomTextLabel
	{
		/// <summary>
		/// Not range-checked; the constructor starts it at 8.
		/// </summary>
		internal int FLabelPos;
		
		internal void SetFLabelPos(int lp)
		{
			// Assigning the current value returns without notifying, so repeated equal writes
			// raise no change event.
			if (lp != FLabelPos)
			{
				FLabelPos = lp;
				// Called after the store, so anything reacting to the change already reads the new
				// value.
				base.Changed();
			}
		}

		public TBoxPlotLabel() : base()
		{
			// These run after the base constructor, so they replace whatever defaults the base
			// label set.
			FLabelPos = 8;
			ColorBkg = Borland.Vcl.TColor.clSilver;
			ColorBorder = Borland.Vcl.TColor.clBlack;
			ColorShadow = Borland.Vcl.TColor.clGray;
			Font.Color = Borland.Vcl.TColor.clBlack;
			ShadowDx = 3;
			ShadowDy = 2;
			Transparent = false;
		}
		
		/// <summary>
		/// Position is the only property here that goes through a local setter with a change check;
		/// the rest forward straight to base.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int Position
		{
			get
			{
				return FLabelPos;
			}
			set
			{
				SetFLabelPos(value);
			}
		}
		
		/// <summary>
		/// Hides the inherited member only to mark it Browsable(true), so property grids list it;
		/// reads and writes still go to base.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorBkg
		{
			get
			{
				return base.ColorBkg;
			}
			set
			{
				base.ColorBkg = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorBorder
		{
			get
			{
				return base.ColorBorder;
			}
			set
			{
				base.ColorBorder = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorShadow
		{
			get
			{
				return base.ColorShadow;
			}
			set
			{
				base.ColorShadow = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public int ShadowDx
		{
			get
			{
				return base.ShadowDx;
			}
			set
			{
				base.ShadowDx = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public int ShadowDy
		{
			get
			{
				return base.ShadowDy;
			}
			set
			{
				base.ShadowDy = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public bool Transparent
		{
			get
			{
				return base.Transparent;
			}
			set
			{
				base.Transparent = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TFont Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public BelsaRel.TTxtLblMode Mode
		{
			get
			{
				return base.Mode;
			}
			set
			{
				base.Mode = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}
		
		/// <summary>
		/// Synchronized locks the instance for the call, which then just forwards to the base
		/// accessor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnChange()
		{
			return base.get_OnChange();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnChange(Borland.Vcl.TNotifyEvent Value)
		{
			base.set_OnChange(Value);
		}
		
		static TBoxPlotLabel()
		{
			// Forces the unit-level class constructor of EvdaRix.Units.EvdaRix to run before
			// this type is first used, so that unit's initialization is already done when any
			// label is created.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EvdaRix.Units.EvdaRix).TypeHandle);
		}
	}
}
