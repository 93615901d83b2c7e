// Stand-in for the Borland VCL Classes unit's TPersistent: the base of the drawing tools
// (TPen, TBrush, TFont, TCanvas, TGraphic, TPicture) with Assign/AssignTo.

namespace Borland.Vcl
{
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
