namespace EvdaRix
{
	[Borland.Delphi.TUnitNameAttribute("EvdaRix")]
	public partial class TBoxPlotLabel : BelsaRel.TCustomTextLabel
	{
		internal int FLabelPos;
		
		/// <summary>
		/// Assigning the current value again does nothing, so base.Changed() and any OnChange
		/// handler fire only on a real position change.
		/// </summary>
		internal void SetFLabelPos(int lp)
		{
			if (lp != FLabelPos)
			{
				FLabelPos = lp;
				base.Changed();
			}
		}

		/// <summary>
		/// Defaults give a silver box with black border and text, a grey shadow offset 3 right and
		/// 2 down, and an opaque background.
		/// </summary>
		public TBoxPlotLabel() : base()
		{
			// Sets the field directly, not through SetFLabelPos, so construction raises no change
			// notification.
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
		/// Any int is accepted here; the value is stored without a range check.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int Position
		{
			get
			{
				int
					result = FLabelPos;
				return result;
			}
			set
			{
				SetFLabelPos(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorBkg
		{
			get
			{
				Borland.Vcl.TColor
					result = base.ColorBkg;
				return result;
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
				Borland.Vcl.TColor
					result = base.ColorBorder;
				return result;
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
				Borland.Vcl.TColor
					result = base.ColorShadow;
				return result;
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
				int
					result = base.ShadowDx;
				return result;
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
				int
					result = base.ShadowDy;
				return result;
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
				bool
					result = base.Transparent;
				return result;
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
				Borland.Vcl.TFont
					result = base.Font;
				return result;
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
				BelsaRel.TTxtLblMode
					result = base.Mode;
				return result;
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
				bool
					result = base.Visible;
				return result;
			}
			set
			{
				base.Visible = value;
			}
		}
		
		/// <summary>
		/// The accessor pair is synchronized on the instance, so reads and writes of the handler
		/// from different threads take turns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnChange()
		{
			Borland.Vcl.TNotifyEvent
				result = base.get_OnChange();
			return result;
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
