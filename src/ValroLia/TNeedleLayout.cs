using System;
using Borland.Vcl;

namespace ValroLia
{
    /// <summary>
    /// How a meter needle is drawn: length in percent of the scale radius, arrow head (size, angle,
    /// how far back the shaft starts), shaft thickness, colours, shadow offset, and whether it shows.
    /// A change of Visible or an Assign is reported through OnChange.
    /// </summary>
    public class TNeedleLayout : TPersistent
    {
        internal int FPctNeedleLeng, FSize1, FBackShift1, FThickness, FAngle1, FShadowDx, FShadowDy;
        internal TColor FColorLine, FColorFill, FShadowColor;
        internal bool FVisible;
        private TNotifyEvent FOnChange;

        public bool Visible
        {
            get { return FVisible; }
            set { if (value != FVisible) { FVisible = value; Changed(); } }
        }

        public void set_OnChange(TNotifyEvent Value) => FOnChange = Value;

        private void Changed() => FOnChange?.Invoke(this);

        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TNeedleLayout n)
            {
                FPctNeedleLeng = n.FPctNeedleLeng; FSize1 = n.FSize1; FBackShift1 = n.FBackShift1; FThickness = n.FThickness;
                FAngle1 = n.FAngle1; FShadowDx = n.FShadowDx; FShadowDy = n.FShadowDy;
                FColorLine = n.FColorLine; FColorFill = n.FColorFill; FShadowColor = n.FShadowColor; FVisible = n.FVisible;
                Changed();
            }
            else base.Assign(Source);
        }

        public void Dispose() => FOnChange = null;
    }

    public partial class TMeter
    {
        internal TNeedleLayout FNeedleLayout;
        internal TNeedleLayout FNeedle2Layout;
    }
}
