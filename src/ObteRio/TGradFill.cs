/*
 * A graphic control that paints a banded colour gradient. Paint builds an off-screen bitmap the
 * size of the control. DrawGradient fills it with FNrColors bands, either ramping from the first
 * colour to the last or, in the mid-band types, out to the last colour and back, then draws a
 * frame on top. The bitmap is copied to the canvas and OnPaint fires. Every property setter stores
 * its field and calls Invalidate, so any change leads to a repaint. FColFirstOrg and FColLastOrg
 * keep the unflipped colours, so toggling ColorFlipped swaps the displayed ends without losing
 * either colour.
 */
using System.Drawing;
using Borland.Delphi;
using Borland.Vcl;
namespace ObteRio
{
    [Borland.Delphi.TUnitNameAttribute("ObteRio")]
    public partial class TGradFill : Borland.Vcl.TGraphicControl
	{
	    /// <summary>
	    /// Band count, clamped to 1..255 by SetNrColors; the constructor sets 16.
	    /// </summary>
	    internal int FNrColors ;
	    internal ObteRio.TGradType FGradType ;
	    /// <summary>
	    /// FColorFirst and FColorLast are the colours actually drawn; the Org pair hold the same
	    /// colours in unflipped order.
	    /// </summary>
	    internal Borland.Vcl.TColor FColorFirst, FColFirstOrg, FColorLast, FColLastOrg ;
	    internal bool FColorsFlipped ;
	    internal BelsaRel.TFrameStyle FFrameStyle ;
	    internal ObteRio.TGridMode FGridMode ;
	    internal Borland.Vcl.TColor FGridColor ;
	    /// <summary>
	    /// When flipped, the displayed last colour is the original first colour, so the value also
	    /// goes into FColFirstOrg; unflipping later then puts it back at the first end.
	    /// </summary>
	    internal void SetColorLast(Borland.Vcl.TColor Value) {
		FColorLast = Value;
		if (!FColorsFlipped)
		    FColLastOrg = Value;
		else
		    FColFirstOrg = Value;
		Invalidate();
	    }
	    /// <summary>
	    /// Mirror of SetColorLast: while flipped, the displayed first colour is stored as the
	    /// original last colour.
	    /// </summary>
	    internal void SetColorFirst(Borland.Vcl.TColor Value) {
		FColorFirst = Value;
		if (FColorsFlipped)
		    FColLastOrg = Value;
		else
		    FColFirstOrg = Value;
		Invalidate();
	    }
	    /// <summary>
	    /// Assigning the current value returns at once with no repaint; only the four listed
	    /// gradient types are accepted.
	    /// </summary>
	    internal void SetGradType(ObteRio.TGradType Value) {
		if (Value != FGradType)
		{
		    if ((Value == ObteRio.TGradType.gtHoriz) || (Value == ObteRio.TGradType.gtVert) || (Value == ObteRio.TGradType.gtMidBandHoriz) || (Value == ObteRio.TGradType.gtMidBandVert))
		    {
			FGradType = Value;
			Invalidate();
		    }
		    else
			throw new BelsaRel.ESDLError(ObteRio.Units.ObteRio.GetLightEdMsg("TGradFill.FillType"));
		}
	    }
	    internal void SetFrameStyle(BelsaRel.TFrameStyle Value) {
		FFrameStyle = Value;
		Invalidate();
	    }
	    /// <summary>
	    /// Out-of-range counts are clamped rather than rejected: 0 becomes 1 and 300 becomes 255.
	    /// </summary>
	    internal void SetNrColors(int Value) {
		if (Value < 1) Value = 1;
		if (Value > 255) Value = 255;
		FNrColors = Value;
		Invalidate();
	    }
	    /// <summary>
	    /// Rebuilds the displayed colours from the Org pair each time, so setting true twice leaves
	    /// them flipped rather than swapping back.
	    /// </summary>
	    internal void SetColorFlipped(bool Value) {
		FColorsFlipped = Value;
		if (FColorsFlipped)
		{
		    FColorFirst = FColLastOrg;
		    FColorLast = FColFirstOrg;
		}
		else
		{
		    FColorFirst = FColFirstOrg;
		    FColorLast = FColLastOrg;
		}
		Invalidate();
	    }
	    internal void SetGridColor(Borland.Vcl.TColor Value) {
		FGridColor = Value;
		Invalidate();
	    }
	    /// <summary>
	    /// Any value other than gmNone throws; gmNone is accepted without assignment, so the field
	    /// keeps its constructor value here.
	    /// </summary>
	    internal void SetGridMode(ObteRio.TGridMode Value) {
		if (Value != ObteRio.TGridMode.gmNone)
		    throw new BelsaRel.ESDLError(ObteRio.Units.ObteRio.GetLightEdMsg("TGradFill.GridMode"));
	    }
	    /// <summary>
	    /// A single handler, not a multicast list; it is read and written through get_OnPaint and
	    /// set_OnPaint.
	    /// </summary>
	    internal Borland.Vcl.TNotifyEvent FOnPaint ;
	    /// <summary>
	    /// Drawing to a temporary bitmap and copying it in one Draw call means the canvas receives
	    /// a finished image; the bitmap is freed before the OnPaint handler runs.
	    /// </summary>
	    protected internal override void Paint() {
		// always draw to bitmap first
		Borland.Vcl.TBitmap bmp = new Borland.Vcl.TBitmap();
		bmp.Width = Width;
		bmp.Height = Height;
		DrawGradient(ref bmp);
		Canvas.Draw(0, 0, bmp);
		bmp.Free();
		if (FOnPaint != null)
		    FOnPaint(this);
	    }
	    /// <summary>
	    /// Defaults are a 121x121 control with 16 bands running maroon to yellow; the Org pair is
	    /// set equal to the displayed colours, which matches the unflipped state.
	    /// </summary>
	    public TGradFill(System.ComponentModel.Component AOwner) : base(AOwner) {
		Height = 121;
		Width = 121;
		FColorsFlipped = false;
		FColorFirst = Borland.Vcl.TColors.clMaroon;
		FColorLast = Borland.Vcl.TColors.clYellow;
		FColFirstOrg = Borland.Vcl.TColors.clMaroon;
		FColLastOrg = Borland.Vcl.TColors.clYellow;
		FFrameStyle = BelsaRel.TFrameStyle.fsNone;
		FGradType = ObteRio.TGradType.gtHoriz;
		FGridMode = ObteRio.TGridMode.gmNone;
		FGridColor = Borland.Vcl.TColors.clNavy;
		FNrColors = 16;
	    }
	    /// <summary>
	    /// c holds the red, green and blue bytes of ColorFirst, and d holds the signed per-channel
	    /// difference to ColorLast. ColorToRGB is applied before the bytes are split out.
	    /// </summary>
	    public void DrawGradient(ref Borland.Vcl.TBitmap bmp) {
		uint[] c = new uint[3] {0,0,0};
		int[] d = new int[3] {0,0,0};
		int i=0;
		byte r = (byte) 0, g = (byte) 0, b = (byte) 0;
		Borland.Vcl.TRect rect = new Borland.Vcl.TRect();
		c[0] = (uint) Borland.Vcl.Units.Graphics.ColorToRGB(FColorFirst) & 255;
		c[1] = (uint) (Borland.Vcl.Units.Graphics.ColorToRGB(FColorFirst) >> 8) & 255;
		c[2] = (uint) (Borland.Vcl.Units.Graphics.ColorToRGB(FColorFirst) >> 16) & 255;
		// A difference can be negative; for example, a first-colour red of 128 and a last-colour
		// red of 0 give d[0] = -128.
		d[0] = (Borland.Vcl.Units.Graphics.ColorToRGB(FColorLast) & 255) - (int) c[0];
		d[1] = ((Borland.Vcl.Units.Graphics.ColorToRGB(FColorLast) >> 8) & 255) - (int) c[1];
		d[2] = ((Borland.Vcl.Units.Graphics.ColorToRGB(FColorLast) >> 16) & 255) - (int) c[2];
		Canvas.Pen.Style = Borland.Vcl.TPenStyle.psSolid;
		Canvas.Pen.Mode = Borland.Vcl.TPenMode.pmCopy;
		switch (FGradType)
		{
			case ObteRio.TGradType.gtHoriz: 
			case ObteRio.TGradType.gtVert: 
			{
			    // The rectangle starts as the full bitmap and the loop overwrites only one axis,
			    // so each band spans the whole other dimension.
			    rect.Left = 0;
			    rect.Right = bmp.Width;
			    rect.Top = 0;
			    rect.Bottom = bmp.Height;
			    int stop0 = FNrColors - 1;
			    for (i = 0; i <= stop0; i++)
			    {
				switch (FGradType)
				{
					case ObteRio.TGradType.gtHoriz: 
					{
					    // Band i covers MulDiv(i, H, N) to MulDiv(i + 1, H, N). Each band's bottom
					    // is the next band's top, so bands meet without gaps, and the last edge is
					    // MulDiv(N, H, N), the full height.
					    rect.Top = Borland.Vcl.Units.Windows.MulDiv(i, bmp.Height, FNrColors);
					    rect.Bottom = Borland.Vcl.Units.Windows.MulDiv(i + 1, bmp.Height, FNrColors);
					    break;
					}
				    
					case ObteRio.TGradType.gtVert: 
					{
					    rect.Left = Borland.Vcl.Units.Windows.MulDiv(i, bmp.Width, FNrColors);
					    rect.Right = Borland.Vcl.Units.Windows.MulDiv(i + 1, bmp.Width, FNrColors);
					    break;
					}
				}
				// A single band is painted entirely in ColorFirst.
				if (FNrColors > 1)
				{
				    // Band i gets c + d*i/N, which always lies between the two end colours, so the
				    // byte casts keep the value. The last band stops one step short of ColorLast:
				    // with c=0, d=255 and N=16, band 15 gets about 239.
				    r = (byte) (c[0] + Borland.Vcl.Units.Windows.MulDiv(i, d[0], FNrColors));
				    g = (byte) (c[1] + Borland.Vcl.Units.Windows.MulDiv(i, d[1], FNrColors));
				    b = (byte) (c[2] + Borland.Vcl.Units.Windows.MulDiv(i, d[2], FNrColors));
				}
				else
				{
				    r = (byte) c[0];
				    g = (byte) c[1];
				    b = (byte) c[2];
				}
				bmp.Canvas.Brush.Color = ObteRio.Units.ObteRio.CombineRGB(r, g, b);
				bmp.Canvas.FillRect(rect);
			    }
			    break;
			}
		    
			case ObteRio.TGradType.gtMidBandHoriz: 
			case ObteRio.TGradType.gtMidBandVert: 
			{
			    rect.Left = 0;
			    rect.Right = bmp.Width;
			    rect.Top = 0;
			    rect.Bottom = bmp.Height;
			    int stop1 = FNrColors - 1;
			    for (i = 0; i <= stop1; i++)
			    {
				switch (FGradType)
				{
					case ObteRio.TGradType.gtMidBandHoriz: 
					{
					    rect.Top = Borland.Vcl.Units.Windows.MulDiv(i, bmp.Height, FNrColors);
					    rect.Bottom = Borland.Vcl.Units.Windows.MulDiv(i + 1, bmp.Height, FNrColors);
					    break;
					}
				    
					case ObteRio.TGradType.gtMidBandVert: 
					{
					    rect.Left = Borland.Vcl.Units.Windows.MulDiv(i, bmp.Width, FNrColors);
					    rect.Right = Borland.Vcl.Units.Windows.MulDiv(i + 1, bmp.Width, FNrColors);
					    break;
					}
				}
				// Mid-band ramps use N/2 as the divisor. Bands 0..N/2 climb to ColorLast, reached
				// exactly at i = N/2, and later bands step back using N-i-1. With N=16: band 8 is
				// ColorLast, band 9 is c+6d/8 and band 15 is c. With N=3: the bands are c, c+d, c.
				if (FNrColors < 2)
				{
				    r = (byte) c[0];
				    g = (byte) c[1];
				    b = (byte) c[2];
				}
				else if (i <= (FNrColors / 2))
				{
				    r = (byte) (c[0] + Borland.Vcl.Units.Windows.MulDiv(i, d[0], FNrColors / 2));
				    g = (byte) (c[1] + Borland.Vcl.Units.Windows.MulDiv(i, d[1], FNrColors / 2));
				    b = (byte) (c[2] + Borland.Vcl.Units.Windows.MulDiv(i, d[2], FNrColors / 2));
				}
				else
				{
				    r = (byte) (c[0] + Borland.Vcl.Units.Windows.MulDiv((FNrColors - i - 1), d[0], FNrColors / 2));
				    g = (byte) (c[1] + Borland.Vcl.Units.Windows.MulDiv((FNrColors - i - 1), d[1], FNrColors / 2));
				    b = (byte) (c[2] + Borland.Vcl.Units.Windows.MulDiv((FNrColors - i - 1), d[2], FNrColors / 2));
				}
				bmp.Canvas.Brush.Color = ObteRio.Units.ObteRio.CombineRGB(r, g, b);
				bmp.Canvas.FillRect(rect);
			    }
			    break;
			}
		}
		// The frame is drawn after the bands so it sits on top of them; its right and bottom
		// coordinates are Width-1 and Height-1, the last pixel row and column.
		BelsaRel.Units.BelsaRel.DrawFrame(bmp.Canvas, FFrameStyle, 0, 0, Width - 1, Height - 1, Borland.Vcl.TColors.clWhite, Borland.Vcl.TColors.clSilver, Borland.Vcl.TColors.clGray, Borland.Vcl.TColors.clBlack, Borland.Vcl.TColors.clBlack);
	    }
	    /// <summary>
	    /// Every published property setter below goes through its Set method, so clamping,
	    /// validation and Invalidate apply to designer and code assignments alike.
	    /// </summary>
	    [System.ComponentModel.BrowsableAttribute(true)]
	    public bool ColorFlipped {
		get {
		    return FColorsFlipped;
		}
		set {
		    SetColorFlipped(value);
		}
	    }
	    [System.ComponentModel.BrowsableAttribute(true)]
	    public Borland.Vcl.TColor ColorFirst {
		get {
		    return FColorFirst;
		}
		set {
		    SetColorFirst(value);
		}
	    }
	    [System.ComponentModel.BrowsableAttribute(true)]
	    public Borland.Vcl.TColor ColorLast {
		get {
		    return FColorLast;
		}
		set {
		    SetColorLast(value);
		}
	    }
	    [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short) 0)]
	    public ObteRio.TGradType FillType {
		get {
		    return FGradType;
		}
		set {
		    SetGradType(value);
		}
	    }
	    [System.ComponentModel.BrowsableAttribute(true)]
	    public BelsaRel.TFrameStyle FrameStyle {
		get {
		    return FFrameStyle;
		}
		set {
		    SetFrameStyle(value);
		}
	    }
	    [System.ComponentModel.BrowsableAttribute(true)]
	    public Borland.Vcl.TColor GridColor {
		get {
		    return FGridColor;
		}
		set {
		    SetGridColor(value);
		}
	    }
	    [System.ComponentModel.BrowsableAttribute(true)]
	    public ObteRio.TGridMode GridMode {
		get {
		    return FGridMode;
		}
		set {
		    SetGridMode(value);
		}
	    }
	    [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute(16)]
	    public int NrColors {
		get {
		    return FNrColors;
		}
		set {
		    SetNrColors(value);
		}
	    }
	    [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short) 0)]
	    public Borland.Vcl.TAlign Align {
		get {
		    return base.Align;
		}
		set {
		    base.Align = value;
		}
	    }
	    [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short) (-1))]
	    public bool ParentShowHint {
		get {
		    return base.ParentShowHint;
		}
		set {
		    base.ParentShowHint = value;
		}
	    }
	    /// <summary>
	    /// Explicit accessor methods that forward ShowHint and Visible to the base control; the
	    /// stored_ methods forward the base class's stored_ result.
	    /// </summary>
	    [System.Runtime.CompilerServices.SpecialName]
	    public bool get_ShowHint() {
		return base.ShowHint;
	    }
	    [System.Runtime.CompilerServices.SpecialName]
	    public void set_ShowHint(bool Value) {
		base.ShowHint = Value;
	    }
	    public bool stored_ShowHint() {
		return base.stored_ShowHint();
	    }
	    [System.Runtime.CompilerServices.SpecialName]
	    public bool get_Visible() {
		return base.Visible;
	    }
	    [System.Runtime.CompilerServices.SpecialName]
	    public void set_Visible(bool Value) {
		base.Visible = Value;
	    }
	    public bool stored_Visible() {
		return base.stored_Visible();
	    }
	    /// <summary>
	    /// MethodImplOptions.Synchronized makes each of these accessors lock on the control
	    /// instance for the duration of the call.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    public Borland.Vcl.TNotifyEvent get_OnClick() {
		return base.OnClick;
	    }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    public void set_OnClick(Borland.Vcl.TNotifyEvent Value) {
		base.OnClick = Value;
	    }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    public bool stored_OnClick() {
		return base.stored_OnClick();
	    }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    public Borland.Vcl.TNotifyEvent get_OnDblClick() {
		return base.OnDblClick;
	    }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    public void set_OnDblClick(Borland.Vcl.TNotifyEvent Value) {
		base.OnDblClick = Value;
	    }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    public Borland.Vcl.TMouseEvent get_OnMouseDown() {
		return base.OnMouseDown;
	    }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    public void set_OnMouseDown(Borland.Vcl.TMouseEvent Value) {
		base.OnMouseDown = Value;
	    }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    public Borland.Vcl.TMouseMoveEvent get_OnMouseMove() {
		return base.OnMouseMove;
	    }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    public void set_OnMouseMove(Borland.Vcl.TMouseMoveEvent Value) {
		base.OnMouseMove = Value;
	    }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    public Borland.Vcl.TMouseEvent get_OnMouseUp() {
		return base.OnMouseUp;
	    }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    public void set_OnMouseUp(Borland.Vcl.TMouseEvent Value) {
		base.OnMouseUp = Value;
	    }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    public Borland.Vcl.TNotifyEvent get_OnPaint() {
		return FOnPaint;
	    }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    public void set_OnPaint(Borland.Vcl.TNotifyEvent Value) {
		FOnPaint = Value;
	    }
	    /// <summary>
	    /// Adding a handler replaces any existing one instead of combining them, and removing
	    /// clears the slot only when the given handler is the one currently stored.
	    /// </summary>
	    public event Borland.Vcl.TNotifyEvent OnPaint {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add {
		    set_OnPaint(value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove {
		    // object.Equals compares the stored delegate with the one passed in.
		    if (object.Equals(get_OnPaint(), value)) {
			set_OnPaint(null);
		    }
		}
	    }
	    /// <summary>
	    /// Makes sure the ObteRio unit, which supplies CombineRGB and the error messages, is
	    /// initialised before the control is used.
	    /// </summary>
	    static TGradFill() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ObteRio.Units.ObteRio).TypeHandle);
	    }
    }
}
