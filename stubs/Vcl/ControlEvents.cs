// Stand-in for more of the VCL Controls unit (Borland.Vcl): a control's name, Free, control style,
// cursor and drag settings and its mouse-wheel, drag and resize events (kept; the host has no desktop that sends them), the
// window creation of a windowed control when it is put on a parent, the layout of aligned child
// controls, and TCustomControl's class reference.
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
    public enum TCursor : short { crDefault = 0, crDrag = -12, crHandPoint = -21 }

    /// <summary>The control style flags (kept; the host draws every control the same way).</summary>
    [System.Flags]
    public enum TControlStyle { csAcceptsControls = 1, csCaptureMouse = 2, csDesignInteractive = 4, csClickEvents = 8, csFramed = 16, csSetCaption = 32, csOpaque = 64, csDoubleClicks = 128 }

    public enum TDragMode { dmManual, dmAutomatic }

    public enum TDragState { dsDragEnter, dsDragLeave, dsDragMove }

    public partial class TDragObject { }

    public delegate void TMouseWheelEvent(object Sender, TShiftState Shift, int WheelDelta, TPoint MousePos, ref bool Handled);
    public delegate void TMouseWheelUpDownEvent(object Sender, TShiftState Shift, TPoint MousePos, ref bool Handled);
    public delegate void TStartDragEvent(object Sender, ref TDragObject DragObject);
    public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);
    public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);
    public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);
    public delegate void TCanResizeEvent(object Sender, ref int NewWidth, ref int NewHeight, ref bool Resize);

    public partial class TControl
    {
        public string Name { get { return TComponentHelper.GetName(this); } set { TComponentHelper.SetName(this, value); } }
        public TControlStyle ControlStyle { get; set; }
        public TCursor Cursor { get; set; }
        public TCursor DragCursor { get; set; } = TCursor.crDrag;
        public TDragMode DragMode { get; set; }
        public TMouseWheelEvent OnMouseWheel { get; set; }
        public TMouseWheelUpDownEvent OnMouseWheelUp { get; set; }
        public TMouseWheelUpDownEvent OnMouseWheelDown { get; set; }
        public TStartDragEvent OnStartDrag { get; set; }
        public TDragDropEvent OnDragDrop { get; set; }
        public TEndDragEvent OnEndDrag { get; set; }
        public TDragOverEvent OnDragOver { get; set; }

        /// <summary>Destroys the control (Destroy).</summary>
        public void Free() => Destroy();
    }

    public partial class TWinControl
    {
        private bool FHandleCreated;

        public TCanResizeEvent OnCanResize { get; set; }

        /// <summary>Creates the control's window (here: nothing to create; a derived control adds its setup).</summary>
        protected internal virtual void CreateWnd() { }

        /// <summary>Calls CreateWnd once, when the control is first put on a parent.</summary>
        internal void HandleNeeded()
        {
            if (FHandleCreated) return;
            FHandleCreated = true;
            CreateWnd();
        }

        /// <summary>
        /// Places the visible aligned children: alTop ones down from the top edge and alBottom
        /// ones up from the bottom edge at full width, then alLeft and alRight ones at the sides
        /// in the height left, and alClient ones on what remains.
        /// </summary>
        internal void AlignControls()
        {
            int l = 0, t = 0, r = Width, b = Height;
            foreach (TAlign a in new[] { TAlign.alTop, TAlign.alBottom, TAlign.alLeft, TAlign.alRight, TAlign.alClient })
                for (int i = 0; i < ControlCount; i++)
                {
                    TControl c = get_Controls(i);
                    if (!c.Visible || c.Align != a) continue;
                    switch (a)
                    {
                        case TAlign.alTop: c.SetBounds(l, t, r - l, c.Height); t += c.Height; break;
                        case TAlign.alBottom: c.SetBounds(l, b - c.Height, r - l, c.Height); b -= c.Height; break;
                        case TAlign.alLeft: c.SetBounds(l, t, c.Width, System.Math.Max(b - t, 0)); l += c.Width; break;
                        case TAlign.alRight: c.SetBounds(r - c.Width, t, c.Width, System.Math.Max(b - t, 0)); r -= c.Width; break;
                        default: c.SetBounds(l, t, System.Math.Max(r - l, 0), System.Math.Max(b - t, 0)); break;
                    }
                }
        }

        protected internal override void Resize()
        {
            AlignControls();
            base.Resize();
        }
    }

    public partial class TCustomControl
    {
        /// <summary>The class reference (metaclass) of TCustomControl; a derived one makes its own class.</summary>
        public class TCustomControlMetaclass : TClass
        {
            public static TCustomControlMetaclass Instance = new TCustomControlMetaclass();

            public TCustomControlMetaclass() { FInstanceTypeHandle = typeof(TCustomControl).TypeHandle; }

            /// <summary>The virtual constructor.</summary>
            public virtual object CreateInstance(Component AOwner) => new TCustomControl(AOwner);
        }
    }
}
