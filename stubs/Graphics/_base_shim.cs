// TEMPORARY: the base stand-in defines these; delete on merge.
// Only what the drawing surface (Graphics/) needs to compile on its own.

namespace Borland.Vcl
{
    public delegate void TNotifyEvent(object Sender);

    public partial class TPersistent : System.MarshalByRefObject
    {
        public virtual void Assign(System.MarshalByRefObject Source)
        {
            if (Source is TPersistent p)
                p.AssignTo(this);
            else
                AssignTo(Source);
        }

        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            throw new System.InvalidCastException("Cannot assign a " + (Dest == null ? "nil" : Dest.GetType().Name) + " to a " + GetType().Name);
        }
    }
}
