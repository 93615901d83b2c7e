// Stand-in for the VCL TPersistent base class of the drawing objects (TFont, TPen, TBrush, TBitmap).
namespace Borland.Vcl
{
    public partial class TPersistent : System.MarshalByRefObject
    {
        /// <summary>Copies from Source: Source.AssignTo(this) when Source is persistent.</summary>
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
