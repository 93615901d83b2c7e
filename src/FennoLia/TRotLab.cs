/*
 * Draws a label's caption rotated by a whole-degree angle about an anchor point, with an optional
 * frame and anti-aliasing. Each setter stores its field only when the value changes, then either
 * invalidates or calls Paint at once. Paint runs the base label painting and then draws the frame
 * over it. DoDrawText builds a rotated font from the current Font and uses sine and cosine to
 * place the text's start point, so the chosen alignment point of the text lands on (PosX, PosY).
 * With AutoCenter on, that anchor is reset to the control's middle on resize and whenever a
 * position is written. Alignment accepts only taCenter and Transparent accepts only false; any
 * other value raises ESDLError with a message looked up by key.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FennoLia
{
  [TUnitName("FennoLia")]
  public class TRotLab : TCustomLabel
  {
    /// <summary>
    /// Rotation in whole degrees. DoDrawText multiplies it by 10 because the font's escapement and
    /// orientation are given in tenths of a degree.
    /// </summary>
    internal int FTextAngle;
    /// <summary>
    /// Anchor point in client coordinates, together with FTextPosY. FAlignment decides which point
    /// of the text is placed here.
    /// </summary>
    internal int FTextPosX;
    internal int FTextPosY;
    internal bool FAntiAlias;
    /// <summary>
    /// When true, the anchor is kept at the control's centre, and explicit PosX or PosY writes are
    /// replaced by recentring.
    /// </summary>
    internal bool FAutoCenter;
    /// <summary>
    /// Read by every setter to choose between Invalidate (true) and an immediate Paint (false). The
    /// property getter returns this field, not the inherited flag.
    /// </summary>
    internal bool FTransparent;
    internal TAlignment FAlignment;
    /// <summary>
    /// Passed to DrawFrame on each Paint.
    /// </summary>
    internal BelsaRel.TFrameStyle FFrameStyle;

    /// <summary>
    /// An unchanged angle returns without redrawing.
    /// </summary>
    internal void SetTextAngle(int value)
    {
      if (value != FTextAngle)
      {
        FTextAngle = value;
        // When Transparent is true, the repaint is deferred through Invalidate; otherwise Paint
        // runs right away. The same choice ends every setter below.
        if (Transparent)
          this.Invalidate();
        else
          Paint();
      }
    }

    internal void SetTextPosX(int value)
    {
      if (value != FTextPosX)
      {
        // With AutoCenter on, the passed value is dropped and both coordinates move to the middle.
        // For example, a 200x150 control gets (100, 75) whatever PosX was set to.
        if (FAutoCenter)
          AdjustAutoCenter();
        else
          FTextPosX = value;
        if (Transparent)
          this.Invalidate();
        else
          Paint();
      }
    }

    internal void SetTextPosY(int value)
    {
      if (value != FTextPosY)
      {
        // Mirrors SetTextPosX: with AutoCenter on, both axes are recentred instead of storing the
        // value.
        if (FAutoCenter)
          AdjustAutoCenter();
        else
          FTextPosY = value;
        if (Transparent)
          this.Invalidate();
        else
          Paint();
      }
    }

    internal void SetAlignment(TAlignment value)
    {
      if (value != FAlignment)
      {
        // Any value other than taCenter raises ESDLError with the message for key
        // "TRotLab.Alignment" before the field changes, so FAlignment stays as it was.
        if (value != TAlignment.taCenter)
          throw new BelsaRel.ESDLError(Units.FennoLia.GetLightEdMsg("TRotLab.Alignment"));
        FAlignment = value;
        if (Transparent)
          this.Invalidate();
        else
          Paint();
      }
    }

    internal void SetAntiAlias(bool value)
    {
      if (value != FAntiAlias)
      {
        FAntiAlias = value;
        if (Transparent)
          this.Invalidate();
        else
          Paint();
      }
    }

    internal void SetAutoCenter(bool value)
    {
      if (value != FAutoCenter)
      {
        FAutoCenter = value;
        // Turning AutoCenter on moves the anchor to the middle at once. Turning it off keeps the
        // current anchor where it is.
        if (FAutoCenter)
          AdjustAutoCenter();
        if (Transparent)
          this.Invalidate();
        else
          Paint();
      }
    }

    internal void SetTransparent(bool value)
    {
      bool flag = true;
      if (value != FTransparent)
      {
        // A value of true raises ESDLError (key "TRotLab.Transparent") before any field changes.
        // Only a change to false gets past this check.
        if (value == flag)
          throw new BelsaRel.ESDLError(Units.FennoLia.GetLightEdMsg("TRotLab.Transparent"));
        FTransparent = value;
        // Keeps the inherited flag in step with the local one that the Transparent property
        // reports.
        base.Transparent = value;
        if (Transparent)
          this.Invalidate();
        else
          Paint();
      }
    }

    internal void SetFrameStyle(BelsaRel.TFrameStyle value)
    {
      if (value != FFrameStyle)
      {
        FFrameStyle = value;
        if (Transparent)
          this.Invalidate();
        else
          Paint();
      }
    }

    /// <summary>
    /// Resize handler wired in the constructor. When AutoCenter is off it returns at once and
    /// leaves the anchor untouched.
    /// </summary>
    internal void ProcessResize(object Sender)
    {
      if (!FAutoCenter)
        return;
      AdjustAutoCenter();
      if (Transparent)
        this.Invalidate();
      else
        Paint();
    }

    // Override DoDrawText
    protected internal override void DoDrawText(ref TRect Rect, int Flags)
    {
      string text = Caption;
      // When bit 1024 of Flags is set and the caption is empty, or is a lone accelerator ampersand
      // while ShowAccelChar is on, a space is appended so there is text to measure and draw.
      if ((Flags & 1024) != 0 && (text == "" || ShowAccelChar && text[0] == '&' && (text.Length == 1 || text[1] == '\0')))
        text += " ";

      Canvas.Font = Font;
      int size = Marshal.SizeOf(typeof(tagLOGFONT));
      tagLOGFONT logFont;
      // Reads the current font's LOGFONT, so face, size and weight are kept and only the fields
      // set below change.
      Borland.Vcl.Units.Windows.GetObject(Canvas.Font.Handle, size, out logFont);
      
      // Set angle and properties
      logFont.lfEscapement = FTextAngle * 10;
      // Both angle fields are in tenths of a degree, so 45 becomes 450.
      logFont.lfOrientation = FTextAngle * 10;
      logFont.lfCharSet = 1;
      logFont.lfOutPrecision = 0;
      logFont.lfClipPrecision = 0;
      // Quality 4 is requested when AntiAlias is on, and 0 when it is off.
      logFont.lfQuality = FAntiAlias ? (byte)4 : (byte)0;
      logFont.lfPitchAndFamily = 0;

      // Update the font
      Canvas.Font.Handle = Borland.Vcl.Units.Windows.CreateFontIndirect(ref logFont);
      // A clear brush stops TextOut from filling a background box behind the rotated text.
      Canvas.Brush.Style = TBrushStyle.bsClear;

      // Calculate text dimensions
      int halfTextWidth = Canvas.TextWidth(text) / 2;
      // Both halves use integer division, so an 81-pixel-wide caption gives 40.
      int halfTextHeight = Canvas.TextHeight(text) / 2;

      // Disabled text is drawn twice. First it is drawn one pixel right and down in
      // clBtnHighlight, then at the anchor in clBtnShadow, which gives an embossed look.
      if (!Enabled)
      {
        Canvas.Font.Color = TColor.clBtnHighlight;
        TAlignment alignment = FAlignment;
        switch (alignment)
        {
          case TAlignment.taLeftJustify:
            // Left: the start point moves half the text height against the text's up direction, so
            // the middle of the text's left edge sits on the anchor. At 0 degrees with
            // halfTextHeight 8 and anchor (100, 100), the main pass starts at (100, 92).
            Canvas.TextOut(1 + FTextPosX + (int)Math.Round((double)-halfTextHeight * Math.Sin(FTextAngle / 180.0 * Math.PI)),
                           1 + FTextPosY + (int)Math.Round((double)-halfTextHeight * Math.Cos(FTextAngle / 180.0 * Math.PI)), text);
            break;
          case TAlignment.taRightJustify:
            // Right: the start point also moves back the full width along the baseline, so the
            // right end meets the anchor. At 0 degrees with half sizes 40 and 8 and anchor (100,
            // 100), the main pass starts at (20, 92).
            Canvas.TextOut(1 + FTextPosX + (int)Math.Round((double)-2 * halfTextWidth * Math.Cos(FTextAngle / 180.0 * Math.PI) - halfTextHeight * Math.Sin(FTextAngle / 180.0 * Math.PI)),
                           1 + FTextPosY + (int)Math.Round((double)2 * halfTextWidth * Math.Sin(FTextAngle / 180.0 * Math.PI) - halfTextHeight * Math.Cos(FTextAngle / 180.0 * Math.PI)), text);
            break;
          case TAlignment.taCenter:
            // Centre: the start point moves back half the width along the baseline and up half the
            // height. With half sizes 40 and 8 and anchor (100, 100), 0 degrees gives (60, 92) and
            // 90 degrees gives (92, 140), because the text then runs upward from its start.
            Canvas.TextOut(1 + FTextPosX + (int)Math.Round((double)-halfTextWidth * Math.Cos(FTextAngle / 180.0 * Math.PI) - halfTextHeight * Math.Sin(FTextAngle / 180.0 * Math.PI)),
                           1 + FTextPosY + (int)Math.Round((double)halfTextWidth * Math.Sin(FTextAngle / 180.0 * Math.PI) - halfTextHeight * Math.Cos(FTextAngle / 180.0 * Math.PI)), text);
            break;
        }

        // The shadow colour stays on the canvas, so the main pass below draws in it.
        Canvas.Font.Color = TColor.clBtnShadow;
      }

      TAlignment alignment2 = FAlignment;
      // The main pass uses the same offsets as the highlight pass, without the one-pixel shift.
      // For enabled text, the colour comes from Font.
      switch (alignment2)
      {
        case TAlignment.taLeftJustify:
          Canvas.TextOut(FTextPosX + (int)Math.Round((double)-halfTextHeight * Math.Sin(FTextAngle / 180.0 * Math.PI)),
                         FTextPosY + (int)Math.Round((double)-halfTextHeight * Math.Cos(FTextAngle / 180.0 * Math.PI)), text);
          break;
        case TAlignment.taRightJustify:
          Canvas.TextOut(FTextPosX + (int)Math.Round((double)-2 * halfTextWidth * Math.Cos(FTextAngle / 180.0 * Math.PI) - halfTextHeight * Math.Sin(FTextAngle / 180.0 * Math.PI)),
                         FTextPosY + (int)Math.Round((double)2 * halfTextWidth * Math.Sin(FTextAngle / 180.0 * Math.PI) - halfTextHeight * Math.Cos(FTextAngle / 180.0 * Math.PI)), text);
          break;
        case TAlignment.taCenter:
          Canvas.TextOut(FTextPosX + (int)Math.Round((double)-halfTextWidth * Math.Cos(FTextAngle / 180.0 * Math.PI) - halfTextHeight * Math.Sin(FTextAngle / 180.0 * Math.PI)),
                         FTextPosY + (int)Math.Round((double)halfTextWidth * Math.Sin(FTextAngle / 180.0 * Math.PI) - halfTextHeight * Math.Cos(FTextAngle / 180.0 * Math.PI)), text);
          break;
      }
    }

    // Override Paint
    protected internal override void Paint()
    {
      // An invisible label draws neither text nor frame.
      if (!this.Visible)
        return;
      base.Paint();
      // The frame is drawn after the base painting, so it lies on top of the text. It spans the
      // client area from (0, 0) to (Width-1, Height-1).
      BelsaRel.Units.BelsaRel.DrawFrame(this.Canvas, this.FFrameStyle, 0, 0, this.Width - 1, this.Height - 1, TColor.clWhite, TColor.clSilver, TColor.clGray, TColor.clBlack, TColor.clBlack);
    }

    protected internal void AdjustAutoCenter()
    {
      // Uses integer halves, so a 201-pixel-wide control centres at 100.
      FTextPosX = Width / 2;
      FTextPosY = Height / 2;
    }

    // Override AssignTo
    protected internal override void AssignTo(MarshalByRefObject Dest)
    {
      // The copy is handed to the destination's Assign when the destination is a rotated label.
      // Otherwise the base class handles it.
      if (Dest is TRotLab)
      {
        (Dest as TGraphicControl).Assign(this);
      }
      else
        base.AssignTo(Dest);
    }

    // Override Assign
    public override void Assign(MarshalByRefObject Source)
    {
      // Copies angle, anchor, AutoCenter, AntiAlias and frame style straight into the fields,
      // bypassing the setters and their checks, then invalidates once.
      if (Source is TRotLab)
      {
        this.FAutoCenter = ((TRotLab) Source).FAutoCenter;
        this.FFrameStyle = ((TRotLab) Source).FFrameStyle;
        this.FTextAngle = ((TRotLab) Source).FTextAngle;
        this.FTextPosX = ((TRotLab) Source).FTextPosX;
        this.FTextPosY = ((TRotLab) Source).FTextPosY;
        this.FAntiAlias = ((TRotLab) Source).FAntiAlias;
        this.Invalidate();
      }
      else
        base.Assign(Source);
    }

    public TRotLab(System.ComponentModel.Component AOwner)
      : base(AOwner)
    {
      // With AutoSize off, the label keeps the 200x200 size set below. The default anchor (100,
      // 100) is its centre, which matches AutoCenter being on.
      AutoSize = false;
      FTextAngle = 0;
      FAutoCenter = true;
      FAntiAlias = true;
      FTransparent = false;
      FTextPosX = 100;
      FTextPosY = 100;
      FAlignment = TAlignment.taCenter;
      FFrameStyle = BelsaRel.TFrameStyle.fsLoweredHalfFrame;
      Font.Name = "Arial";
      Font.Size = 11;
      Width = 200;
      Height = 200;
      // Resize events go to ProcessResize, which recentres the anchor while AutoCenter is on.
      OnResize = new TNotifyEvent(ProcessResize);
    }

    /// <summary>
    /// Republishes the inherited Align for the designer and passes reads and writes straight to the
    /// base.
    /// </summary>
    [System.ComponentModel.DefaultValue(TAlign.alNone)]
    [System.ComponentModel.Browsable(true)]
    public new TAlign Align
    {
      get
      {
        return base.Align;
      }
      set => base.Align = value;
    }

    [System.ComponentModel.DefaultValue(TAlignment.taLeftJustify)]
    [System.ComponentModel.Browsable(true)]
    public TAlignment Alignment
    {
      get
      {
        return this.FAlignment;
      }
      // Writes go through SetAlignment, so only taCenter is accepted.
      set => this.SetAlignment(value);
    }

    /// <summary>
    /// The accessor pairs from here on hand straight to the inherited members, republishing them on
    /// this class. Each stored_ method returns the base's own store decision.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public new TAnchors get_Anchors() {
      return base.Anchors;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new void set_Anchors(TAnchors Value) {
      base.Anchors = Value;
    }

    public new bool stored_Anchors() {
      return base.stored_Anchors();
    }

    [System.ComponentModel.Browsable(true)]
    public bool AntiAlias
    {
      get
      {
        return this.FAntiAlias;
      }
      // Writes go through SetAntiAlias, which rebuilds the font quality on the next draw.
      set => this.SetAntiAlias(value);
    }

    [System.ComponentModel.Browsable(true)]
    public bool AutoCenter
    {
      get
      {
        return this.FAutoCenter;
      }
      set => this.SetAutoCenter(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    [return: TCaption]
    public new string get_Caption() {
      return base.Caption;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new void set_Caption([In] [TCaption] string Value) {
      base.Caption = Value;
    }

    public new bool stored_Caption() {
      return base.stored_Caption();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new TColor get_Color() {
      return base.Color;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new void set_Color(TColor Value) {
      base.Color = Value;
    }

    public new bool stored_Color() {
      return base.stored_Color();
    }

    [System.ComponentModel.Browsable(true)]
    public new TSizeConstraints Constraints
    {
      get
      {
        return base.Constraints;
      }
      // The setter forwards the constraints object to the base unchanged.
      [param: In] set => base.Constraints = value;
    }

    [System.ComponentModel.DefaultValue(TCursor.crDrag)]
    [System.ComponentModel.Browsable(true)]
    public new TCursor DragCursor
    {
      get
      {
        return base.DragCursor;
      }
      set => base.DragCursor = value;
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue(TDragKind.dkDrag)]
    public new TDragKind DragKind
    {
      get
      {
        return base.DragKind;
      }
      set => base.DragKind = value;
    }

    [System.ComponentModel.DefaultValue(TDragMode.dmManual)]
    [System.ComponentModel.Browsable(true)]
    public new TDragMode DragMode
    {
      get
      {
        return base.DragMode;
      }
      set => base.DragMode = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new bool get_Enabled() {
      return base.Enabled;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new void set_Enabled(bool Value) {
      base.Enabled = Value;
    }

    public new bool stored_Enabled() {
      return base.stored_Enabled();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new TFont get_Font() {
      return base.Font;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new void set_Font(TFont Value) {
      base.Font = Value;
    }

    public new bool stored_Font() {
      return base.stored_Font();
    }

    [System.ComponentModel.Browsable(true)]
    public BelsaRel.TFrameStyle FrameStyle
    {
      get
      {
        return this.FFrameStyle;
      }
      // Writes go through SetFrameStyle, which redraws only when the style changes.
      set => this.SetFrameStyle(value);
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue(true)]
    public new bool ParentColor
    {
      get
      {
        return base.ParentColor;
      }
      set => base.ParentColor = value;
    }

    [System.ComponentModel.DefaultValue(true)]
    [System.ComponentModel.Browsable(true)]
    public new bool ParentFont
    {
      get
      {
        return base.ParentFont;
      }
      set => base.ParentFont = value;
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue(true)]
    public new bool ParentShowHint
    {
      get
      {
        return base.ParentShowHint;
      }
      set => base.ParentShowHint = value;
    }

    [System.ComponentModel.Browsable(true)]
    public new TPopupMenu PopupMenu
    {
      get
      {
        return base.PopupMenu;
      }
      set => base.PopupMenu = value;
    }

    [System.ComponentModel.Browsable(true)]
    public int PosX
    {
      get
      {
        return this.FTextPosX;
      }
      // While AutoCenter is on, written values are ignored and the anchor goes to the centre.
      set => this.SetTextPosX(value);
    }

    [System.ComponentModel.Browsable(true)]
    public int PosY
    {
      get
      {
        return this.FTextPosY;
      }
      // While AutoCenter is on, written values are ignored and the anchor goes to the centre, as
      // with PosX.
      set => this.SetTextPosY(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new bool get_ShowHint() {
      return base.ShowHint;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new void set_ShowHint(bool Value) {
      base.ShowHint = Value;
    }

    public new bool stored_ShowHint() {
      return base.stored_ShowHint();
    }

    [System.ComponentModel.Browsable(true)]
    public int TextAngle
    {
      get
      {
        return this.FTextAngle;
      }
      // Any integer is stored. DoDrawText turns it into tenths of a degree for the font and into
      // radians for the offsets.
      set => this.SetTextAngle(value);
    }

    public new bool Transparent
    {
      get
      {
        // Returns the local flag, not base.Transparent.
        return this.FTransparent;
      }
      // A write of true throws in SetTransparent.
      set => SetTransparent(value);
    }

    public new bool stored_Transparent() {
      return base.stored_Transparent();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new bool get_Visible() {
      return base.Visible;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new void set_Visible(bool Value) {
      base.Visible = Value;
    }

    public new bool stored_Visible() {
      return base.stored_Visible();
    }

    /// <summary>
    /// Synchronized makes each of these event accessors lock on the instance while it reads or
    /// writes the inherited handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnClick() {
      return base.OnClick;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnClick(TNotifyEvent Value) {
      base.OnClick = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new bool stored_OnClick() {
      return base.stored_OnClick();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TContextPopupEvent get_OnContextPopup() {
      return base.OnContextPopup;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnContextPopup(TContextPopupEvent Value) {
      base.OnContextPopup = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnDblClick() {
      return base.OnDblClick;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDblClick(TNotifyEvent Value) {
      base.OnDblClick = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDragDropEvent get_OnDragDrop() {
      return base.OnDragDrop;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDragDrop(TDragDropEvent Value) {
      base.OnDragDrop = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDragOverEvent get_OnDragOver() {
      return base.OnDragOver;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDragOver(TDragOverEvent Value) {
      base.OnDragOver = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TEndDragEvent get_OnEndDock() {
      return base.OnEndDock;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnEndDock(TEndDragEvent Value) {
      base.OnEndDock = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TEndDragEvent get_OnEndDrag() {
      return base.OnEndDrag;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnEndDrag(TEndDragEvent Value) {
      base.OnEndDrag = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TMouseEvent get_OnMouseDown() {
      return base.OnMouseDown;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseDown(TMouseEvent Value) {
      base.OnMouseDown = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TMouseMoveEvent get_OnMouseMove() {
      return base.OnMouseMove;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseMove(TMouseMoveEvent Value) {
      base.OnMouseMove = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TMouseEvent get_OnMouseUp() {
      return base.OnMouseUp;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseUp(TMouseEvent Value) {
      base.OnMouseUp = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnMouseEnter() {
      return base.OnMouseEnter;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseEnter(TNotifyEvent Value) {
      base.OnMouseEnter = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnMouseLeave() {
      return base.OnMouseLeave;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseLeave(TNotifyEvent Value) {
      base.OnMouseLeave = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TStartDockEvent get_OnStartDock() {
      return base.OnStartDock;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnStartDock(TStartDockEvent Value) {
      base.OnStartDock = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TStartDragEvent get_OnStartDrag() {
      return base.OnStartDrag;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnStartDrag(TStartDragEvent Value) {
      base.OnStartDrag = Value;
    }

    static TRotLab() {
      // This forces the Units.FennoLia type initializer to run before the class is used, since the
      // setters read messages through it.
      RuntimeHelpers.RunClassConstructor(typeof(Units.FennoLia).TypeHandle);
    }
  }
}
