// Stand-in for the Borland VCL Controls unit (Borland.Vcl): TControl, TGraphicControl, TWinControl,
// TCustomControl, hosted without a desktop. Each control paints onto its own surface (a bitmap of
// its size, its Canvas); a windowed control paints its background and then copies the surfaces of
// its visible children at their positions. Messages reach a control through Perform, which calls
// the method marked [MessageMethod(id)] for the id, the most derived first; TControl's own handlers
// turn mouse messages into MouseDown/MouseMove/MouseUp/Click/DblClick and TWinControl's turn key
// messages into KeyDown/KeyPress/KeyUp.
// What is drawn on a visible control shows on its parent at once, as a direct Paint does in the VCL.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Borland.Delphi;
using Borland.Vcl.Units;
using Math = System.Math;

namespace Borland.Vcl
{
    public enum TAlign { alNone, alTop, alBottom, alLeft, alRight, alClient, alCustom }

    [Flags]
    public enum TAnchors { akLeft = 1, akTop = 2, akRight = 4, akBottom = 8 }

    public enum TMouseButton { mbLeft, mbRight, mbMiddle }

    [Flags]
    public enum TShiftState { ssShift = 1, ssAlt = 2, ssCtrl = 4, ssLeft = 8, ssRight = 16, ssMiddle = 32, ssDouble = 64 }

    public delegate void TMouseEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);
    public delegate void TMouseMoveEvent(object Sender, TShiftState Shift, int X, int Y);
    public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);
    public delegate void TKeyPressEvent(object Sender, ref char Key);

    /// <summary>Size limits of a control (held only).</summary>
    public partial class TSizeConstraints : TPersistent { }

    /// <summary>A popup menu (never shown: there is no desktop).</summary>
    public partial class TPopupMenu : Component { }

    public partial class TControl : Component, IPersistentMethods
    {
        protected internal bool Disposed_;
        private TWinControl FParent;
        private int FLeft, FTop, FWidth, FHeight;
        private bool FVisible = true, FEnabled = true, FParentFont = true, FParentColor, FParentShowHint = true, FShowHint, FClicked;
        private TColor FColor = TColor.clBtnFace;
        private readonly TFont FFont = new TFont();
        private readonly TBitmap FSurface = new TBitmap();
        private string FHint = "";
        private TAlign FAlign;
        private TAnchors FAnchors = TAnchors.akLeft | TAnchors.akTop;
        private TSizeConstraints FConstraints = new TSizeConstraints();
        private TPopupMenu FPopupMenu;

        public TNotifyEvent OnClick { get; set; }
        public TNotifyEvent OnDblClick { get; set; }
        public TNotifyEvent OnResize { get; set; }
        public TMouseEvent OnMouseDown { get; set; }
        public TMouseMoveEvent OnMouseMove { get; set; }
        public TMouseEvent OnMouseUp { get; set; }

        public TControl(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            FFont.OnChange = FontChanged;
            FSurface.Canvas.Drawn = ShowOnParent;
        }

        /// <summary>More than 0 while the host repaints a control: its drawing shows on the parent once, when the repaint ends.</summary>
        [ThreadStatic] internal static int FRepainting;

        /// <summary>What is drawn on a visible control shows on its parent at once, as in the VCL, where a graphic control paints on its parent.</summary>
        internal void ShowOnParent()
        {
            if (FParent != null && FVisible && FRepainting == 0)
                FParent.Canvas.StretchBlt(new TRect { Left = FLeft, Top = FTop, Right = FLeft + FWidth, Bottom = FTop + FHeight },
                    Canvas.Pixels, Canvas.SurfaceWidth, Canvas.SurfaceHeight, ClientRect, Graphics.cmSrcCopy);
        }

        private void FontChanged(object Sender)
        {
            FParentFont = false;
            Invalidate();
        }

        public TWinControl Parent
        {
            get { return FParent; }
            set
            {
                if (value == FParent) return;
                FParent?.RemoveControl(this);
                FParent = value;
                if (value == null) { (this as TWinControl)?.DropFocus(); return; }
                value.InsertControl(this);
                (this as TWinControl)?.HandleNeeded();
                if (FParentFont) { FFont.Assign(value.Font); FParentFont = true; }
                if (FParentColor) FColor = value.Color;
                Invalidate();
            }
        }

        public int Left { get { return FLeft; } set { SetBounds(value, FTop, FWidth, FHeight); } }
        public int Top { get { return FTop; } set { SetBounds(FLeft, value, FWidth, FHeight); } }
        public int Width { get { return FWidth; } set { SetBounds(FLeft, FTop, value, FHeight); } }
        public int Height { get { return FHeight; } set { SetBounds(FLeft, FTop, FWidth, value); } }
        public TRect ClientRect => new TRect { Left = 0, Top = 0, Right = FWidth, Bottom = FHeight };

        /// <summary>Moves and sizes the control; a new size resizes its surface and calls Resize.</summary>
        public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            bool resized = AWidth != FWidth || AHeight != FHeight;
            if (!resized && ALeft == FLeft && ATop == FTop) return;
            FLeft = ALeft;
            FTop = ATop;
            FWidth = AWidth;
            FHeight = AHeight;
            FSurface.Width = Math.Max(AWidth, 0);
            FSurface.Height = Math.Max(AHeight, 0);
            if (resized) Resize();
            Invalidate();
            FParent?.Invalidate();
        }

        /// <summary>The control's drawing surface.</summary>
        public TCanvas Canvas => FSurface.Canvas;

        public bool Visible
        {
            get { return FVisible; }
            set { if (value != FVisible) { FVisible = value; if (FAlign != TAlign.alNone) FParent?.AlignControls(); Invalidate(); FParent?.Invalidate(); } }
        }

        public bool Enabled { get { return FEnabled; } set { SetEnabled(value); } }

        protected internal virtual void SetEnabled(bool Value)
        {
            if (Value != FEnabled) { FEnabled = Value; Invalidate(); }
        }

        public TColor Color { get { return FColor; } set { if (value != FColor) { FColor = value; FParentColor = false; Invalidate(); } } }
        public bool ParentColor { get { return FParentColor; } set { FParentColor = value; if (value && FParent != null) FColor = FParent.Color; } }

        public TFont Font { get { return FFont; } set { FFont.Assign(value); } }
        public bool ParentFont
        {
            get { return FParentFont; }
            set { if (value && FParent != null) FFont.Assign(FParent.Font); FParentFont = value; }
        }

        public string Hint { get { return FHint; } set { FHint = value ?? ""; } }
        public bool ShowHint { get { return FShowHint; } set { FShowHint = value; FParentShowHint = false; } }
        public bool ParentShowHint { get { return FParentShowHint; } set { FParentShowHint = value; } }
        public TAlign Align { get { return FAlign; } set { FAlign = value; FParent?.AlignControls(); } }
        public TAnchors Anchors { get { return FAnchors; } set { FAnchors = value; } }
        public TSizeConstraints Constraints { get { return FConstraints; } set { FConstraints = value; } }
        public TPopupMenu PopupMenu { get { return FPopupMenu; } set { FPopupMenu = value; } }

        public bool stored_Anchors() => FAnchors != (TAnchors.akLeft | TAnchors.akTop);
        public bool stored_Enabled() => true;
        public bool stored_Font() => !FParentFont;
        public bool stored_ShowHint() => !FParentShowHint;
        public bool stored_Visible() => true;
        public bool stored_OnClick() => true;

        /// <summary>
        /// Asks for a repaint, which Application.ProcessMessages carries out; a graphic control
        /// without a parent has no window to repaint (its host calls Repaint).
        /// </summary>
        public virtual void Invalidate()
        {
            if (FParent != null || this is TWinControl) Forms.Application.Invalidate(this);
        }

        /// <summary>Paints the control now: on a parented control the surface first takes the parent's colour.</summary>
        public virtual void Repaint()
        {
            if (!FVisible && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) return;
            FRepainting++;
            try
            {
                if (FParent != null)
                {
                    Canvas.Brush.Style = TBrushStyle.bsSolid;
                    Canvas.Brush.Color = FParent.Color;
                    Canvas.FillRect(ClientRect);
                }
                Paint();
            }
            finally { FRepainting--; }
            ShowOnParent();
        }

        public void Refresh() => Repaint();
        public void Update() => Forms.Application.PaintPending(this);

        protected internal virtual void Paint() { }
        protected internal virtual void Resize() => OnResize?.Invoke(this);
        protected internal virtual void Click() => OnClick?.Invoke(this);
        protected internal virtual void DblClick() => OnDblClick?.Invoke(this);
        protected internal virtual void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y) => OnMouseDown?.Invoke(this, Button, Shift, X, Y);
        protected internal virtual void MouseMove(TShiftState Shift, int X, int Y) => OnMouseMove?.Invoke(this, Shift, X, Y);
        protected internal virtual void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y) => OnMouseUp?.Invoke(this, Button, Shift, X, Y);
        protected internal virtual void Loaded() => TComponentHelper.Loaded(this);

        /// <summary>Source.AssignTo(this); else the "cannot assign" error.</summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            if (Source is TControl c) c.AssignTo(this);
            else TPersistentHelper.Assign(this, Source);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest) => TPersistentHelper.AssignTo(this, Dest);
        void IPersistentMethods.AssignTo(MarshalByRefObject Dest) => AssignTo(Dest);
        void IPersistentMethods.DefineProperties(TFiler Filer) { }
        MarshalByRefObject IPersistentMethods.GetOwner() => TComponentHelper.GetOwner(this);

        /// <summary>Takes the control off its parent and frees the components it owns.</summary>
        public virtual void Destroy()
        {
            TComponentHelper.Destroying(this);
            Parent = null;
            TComponentHelper.DestroyComponents(this);
            FSurface.Free();
        }

        /// <summary>Sends a message to the control at once and returns its result.</summary>
        public int Perform(int Msg, int WParam, int LParam)
        {
            var m = new TMessage { Msg = Msg, WParam = WParam, LParam = LParam };
            WndProc(ref m);
            return m.Result;
        }

        protected internal virtual void WndProc(ref TMessage Message) => Dispatch(ref Message);

        /// <summary>Calls the [MessageMethod] handler for the message id, the most derived first; else DefaultHandler.</summary>
        public void Dispatch(ref TMessage Message)
        {
            MethodInfo m = FindHandler(GetType(), Message.Msg);
            if (m == null) { DefaultHandler(ref Message); return; }
            object[] args = { TMessage.ToRecord(m.GetParameters()[0].ParameterType.GetElementType(), Message) };
            m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            Message.Result = TMessage.ResultOf(args[0]);
        }

        public virtual void DefaultHandler(ref TMessage Message) { }

        private static readonly Dictionary<(Type, int), MethodInfo> Handlers = new Dictionary<(Type, int), MethodInfo>();

        internal static MethodInfo FindHandler(Type t, int Msg)
        {
            lock (Handlers)
            {
                if (Handlers.TryGetValue((t, Msg), out MethodInfo found)) return found;
                for (Type s = t; s != null && found == null; s = s.BaseType)
                    foreach (MethodInfo m in s.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.GetCustomAttribute<MessageMethodAttribute>()?.Id == Msg) { found = m; break; }
                Handlers[(t, Msg)] = found;
                return found;
            }
        }

        [MessageMethod(Messages.WM_LBUTTONDOWN)]
        protected internal void WMLButtonDown(ref TWMMouse Message)
        {
            FClicked = true;
            MouseDown(TMouseButton.mbLeft, Forms.KeysToShiftState((ushort)Message.Keys), Message.XPos, Message.YPos);
        }

        [MessageMethod(Messages.WM_LBUTTONUP)]
        protected internal void WMLButtonUp(ref TWMMouse Message)
        {
            if (FClicked)
            {
                FClicked = false;
                if (Message.XPos >= 0 && Message.XPos < FWidth && Message.YPos >= 0 && Message.YPos < FHeight) Click();
            }
            MouseUp(TMouseButton.mbLeft, Forms.KeysToShiftState((ushort)Message.Keys), Message.XPos, Message.YPos);
        }

        [MessageMethod(Messages.WM_LBUTTONDBLCLK)]
        protected internal void WMLButtonDblClk(ref TWMMouse Message)
        {
            DblClick();
            MouseDown(TMouseButton.mbLeft, Forms.KeysToShiftState((ushort)Message.Keys) | TShiftState.ssDouble, Message.XPos, Message.YPos);
        }

        [MessageMethod(Messages.WM_RBUTTONDOWN)]
        protected internal void WMRButtonDown(ref TWMMouse Message) =>
            MouseDown(TMouseButton.mbRight, Forms.KeysToShiftState((ushort)Message.Keys), Message.XPos, Message.YPos);

        [MessageMethod(Messages.WM_RBUTTONUP)]
        protected internal void WMRButtonUp(ref TWMMouse Message) =>
            MouseUp(TMouseButton.mbRight, Forms.KeysToShiftState((ushort)Message.Keys), Message.XPos, Message.YPos);

        [MessageMethod(Messages.WM_MOUSEMOVE)]
        protected internal void WMMouseMove(ref TWMMouse Message) =>
            MouseMove(Forms.KeysToShiftState((ushort)Message.Keys), Message.XPos, Message.YPos);

        /// <summary>The surface, for the host.</summary>
        internal TBitmap Surface => FSurface;
    }

    public partial class TGraphicControl : TControl
    {
        public TGraphicControl(Component AOwner) : base(AOwner) { }

        /// <summary>The class reference (metaclass) of TGraphicControl; a derived one makes its own class.</summary>
        public class TGraphicControlMetaclass : ClassReference
        {
            public static TGraphicControlMetaclass Instance = new TGraphicControlMetaclass();
            protected static TGraphicControlMetaclass ci;

            public TGraphicControlMetaclass() { FInstanceTypeHandle = typeof(TGraphicControl).TypeHandle; }

            /// <summary>The virtual constructor.</summary>
            public virtual object Create(Component AOwner) => new TGraphicControl(AOwner);
        }
    }

    public partial class TWinControl : TControl
    {
        private readonly List<TControl> FControls = new List<TControl>();

        public TKeyEvent OnKeyDown { get; set; }
        public TKeyEvent OnKeyUp { get; set; }
        public TKeyPressEvent OnKeyPress { get; set; }

        public TWinControl(Component AOwner) : base(AOwner) { }

        public int ControlCount => FControls.Count;
        public TControl get_Controls(int Index) => FControls[Index];

        internal void InsertControl(TControl AControl) => FControls.Add(AControl);
        internal void RemoveControl(TControl AControl) { FControls.Remove(AControl); Invalidate(); }

        /// <summary>Fills the surface with Color, paints, then repaints the visible children and copies them in.</summary>
        public override void Repaint()
        {
            if (!Visible) return;
            FRepainting++;
            try
            {
                Canvas.Brush.Style = TBrushStyle.bsSolid;
                Canvas.Brush.Color = Color;
                Canvas.FillRect(ClientRect);
                Paint();
                foreach (TControl c in FControls)
                {
                    if (!c.Visible) continue;
                    c.Repaint();
                    Canvas.CopyMode = Graphics.cmSrcCopy;
                    Canvas.Draw(c.Left, c.Top, c.Surface);
                }
            }
            finally { FRepainting--; }
            ShowOnParent();
        }

        /// <summary>Mouse messages over a visible child go to that child, in its own coordinates (over a disabled one, to this control).</summary>
        protected internal override void WndProc(ref TMessage Message)
        {
            if (Message.Msg >= Messages.WM_MOUSEMOVE && Message.Msg <= Messages.WM_RBUTTONUP)
            {
                int x = (short)(Message.LParam & 0xFFFF), y = (short)(Message.LParam >> 16);
                for (int i = FControls.Count - 1; i >= 0; i--)
                {
                    TControl c = FControls[i];
                    if (c.Visible && x >= c.Left && x < c.Left + c.Width && y >= c.Top && y < c.Top + c.Height)
                    {
                        if (Message.Msg == Messages.WM_MOUSEMOVE) MouseOver(c);
                        if (!c.Enabled) { base.WndProc(ref Message); return; }
                        Message.Result = c.Perform(Message.Msg, Message.WParam, Messages.MakeLParam(x - c.Left, y - c.Top));
                        return;
                    }
                }
                if (Message.Msg == Messages.WM_MOUSEMOVE) MouseOver(null);
            }
            base.WndProc(ref Message);
        }

        protected internal virtual void KeyDown(ref ushort Key, TShiftState Shift) => OnKeyDown?.Invoke(this, ref Key, Shift);
        protected internal virtual void KeyUp(ref ushort Key, TShiftState Shift) => OnKeyUp?.Invoke(this, ref Key, Shift);
        protected internal virtual void KeyPress(ref char Key) => OnKeyPress?.Invoke(this, ref Key);

        [MessageMethod(Messages.WM_KEYDOWN)]
        protected internal void WMKeyDown(ref TMessage Message)
        {
            // The key goes to the control as CN_KEYDOWN first; a handler that returns non-zero keeps it.
            if (Perform(Units.Controls.CN_KEYDOWN, Message.WParam, Message.LParam) != 0) return;
            ushort key = (ushort)Message.WParam;
            KeyDown(ref key, 0);
            Message.WParam = key;
        }

        [MessageMethod(Messages.WM_KEYUP)]
        protected internal void WMKeyUp(ref TMessage Message)
        {
            if (Perform(Units.Controls.CN_KEYUP, Message.WParam, Message.LParam) != 0) return;
            ushort key = (ushort)Message.WParam;
            KeyUp(ref key, 0);
            Message.WParam = key;
        }

        [MessageMethod(Messages.WM_CHAR)]
        protected internal void WMChar(ref TMessage Message)
        {
            char key = (char)Message.WParam;
            KeyPress(ref key);
            Message.WParam = key;
        }
    }

    public partial class TCustomControl : TWinControl
    {
        public TCustomControl(Component AOwner) : base(AOwner) { }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The Controls unit (its class constructor is run by the unit classes).</summary>
    public sealed partial class Controls { }

    /// <summary>The Menus unit (its class constructor is run by the unit classes).</summary>
    public sealed partial class Menus { }

    /// <summary>The ExtCtrls unit (its class constructor is run by the unit classes).</summary>
    public sealed partial class ExtCtrls { }

    /// <summary>The Dialogs unit (its class constructor is run by the unit classes).</summary>
    public sealed partial class Dialogs { }
}
