/*
 * Re-publishes the label properties of TCustomTextLabel as public members that read and write the
 * base properties unchanged, and copies one label's whole state into another. AssignTo writes the
 * destination's backing fields directly and only then calls Changed, so a copy ends with one
 * change notice for the destination.
 */
using Borland.Vcl;
using BelsaRel;

namespace EvsaDex
{
	/// <summary>
	/// A text label of a chart (one of its 30 TextLabels): publishes the label properties of
	/// TCustomTextLabel, and Assign copies them from another label.
	/// </summary>
	public partial class TTextLabel : TCustomTextLabel
	{
		public TTextLabel() { }

		/// <summary>
		/// Each member here hides its base member with new and forwards both get and set to it,
		/// adding no rules of its own.
		/// </summary>
		public new double PosX { get => base.PosX; set => base.PosX = value; }
		public new double PosY { get => base.PosY; set => base.PosY = value; }
		public new int Layer { get => base.Layer; set => base.Layer = value; }
		public new TTxtLblAttachMode AttachToData { get => base.AttachToData; set => base.AttachToData = value; }
		public new TColor ColorBkg { get => base.ColorBkg; set => base.ColorBkg = value; }
		public new TColor ColorBorder { get => base.ColorBorder; set => base.ColorBorder = value; }
		public new TColor ColorShadow { get => base.ColorShadow; set => base.ColorShadow = value; }
		public new int ShadowDx { get => base.ShadowDx; set => base.ShadowDx = value; }
		public new int ShadowDy { get => base.ShadowDy; set => base.ShadowDy = value; }
		public new bool Transparent { get => base.Transparent; set => base.Transparent = value; }
		public new TAlignment Alignment { get => base.Alignment; set => base.Alignment = value; }
		public new TVerticalAlignment VerticalAlignment { get => base.VerticalAlignment; set => base.VerticalAlignment = value; }
		public new TFont Font { get => base.Font; set => base.Font = value; }
		public new TTxtLblMode Mode { get => base.Mode; set => base.Mode = value; }
		public new string Caption { get => base.Caption; set => base.Caption = value; }
		public new bool Visible { get => base.Visible; set => base.Visible = value; }
		public new void set_OnChange(TNotifyEvent Value) => base.set_OnChange(Value);

		/// <summary>Copies every label property into another label, then raises its OnChange once.</summary>
		protected internal override void AssignTo(System.MarshalByRefObject Dest)
		{
			// Any other destination type is left to the base AssignTo.
			if (Dest is TCustomTextLabel d)
			{
				d.FAlignment = FAlignment; d.FVertAlign = FVertAlign; d.FPosX = FPosX; d.FPosY = FPosY;
				d.FColorBkg = FColorBkg; d.FColorBrd = FColorBrd; d.FColorShadow = FColorShadow;
				d.FLayer = FLayer; d.FXShadow = FXShadow; d.FYShadow = FYShadow; d.FVisible = FVisible;
				d.FTransPar = FTransPar; d.FMode = FMode; d.FCaption = FCaption; d.FAttachDat = FAttachDat;
				// The font is copied into the destination's own font object with Assign, so the
				// destination keeps its font object rather than taking this label's reference.
				d.FFont.Assign(FFont);
				// Called once, after every field is set, so a handler sees the finished copy.
				d.Changed();
			}
			else base.AssignTo(Dest);
		}
	}
}
