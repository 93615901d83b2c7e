using Borland.Vcl;
using BelsaRel;

namespace EvsaDex
{
	/// <summary>
	/// One item of a chart's display list. Text is a ShortString of up to 15 characters (byte 0
	/// the length); the other fields are used as each item kind needs them.
	/// </summary>
	public struct TrcChartItem
	{
		public TrcItem ItemKind;
		public int Layer;
		public byte ItemClass;
		public double x, y, x2, y2;
		public TColor Color, FillColor, ShadowColor, HiLightColor;
		public TPenStyle PenStyle;
		public int Tag;
		public byte LWid;
		public bool Transp;
		public int SizeOrAngle;
		public int Depth;
		public byte MarkOrAlign;
		public TFrameStyle FrameStyle;
		public byte[] Text;

		/// <summary>Allocates the text of a new item.</summary>
		public void __Initialize__()
		{
			Text = new byte[16];
		}

		/// <summary>Gives a copied item a text of its own (a struct copy shares the array).</summary>
		public void CloneText()
		{
			Text = Text == null ? new byte[16] : (byte[])Text.Clone();
		}
	}

	/// <summary>A rectangle in data units (a zoom stack entry).</summary>
	public struct TRectDouble
	{
		public double Left, Top, Right, Bottom;
	}

	/// <summary>A set of layers: bit n stands for layer n.</summary>
	[System.Flags]
	public enum TLayerSet : byte { }
}
