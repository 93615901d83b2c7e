/*
 * Draws the molecule held in Structure as a chart control and offers a few helpers that work on
 * that structure. Paint renders into an off-screen bitmap in a fixed order: background and frame
 * first, then either a notice for an empty structure, the raw coordinates, or a scaled fit. The
 * drawing itself goes to DrawMolRaw, which draws bonds through DrawConnections and DrawBondLine
 * and then labels through DispElemSymb and ConstructElemSymb. DrawMolRaw stores its scale and
 * offsets in FTransForm, and WMMoveOverStruct inverts that transform to turn mouse positions into
 * structure coordinates for the OnMoveOverStruct event. Per-atom colour and style live in bit
 * fields of each atom's AtDispAtb, and most display setters call Paint directly when their value
 * changes. FindChainNexttoCursor and OptimizeMolShape read and change Structure's connections and
 * coordinates.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using GARLETOR_CData.Units;
using EvreVel;
using SeldaNo.Units;
using BelsaRel;
using GARLETOR_univconst.Units;

namespace SeldaNo
{
	[Borland.Delphi.TUnitNameAttribute("SeldaNo")]
	public partial class TChemGraph : TGraphicControl
	{
		/// <summary>
		/// Background colour for the bitmap fill and frame interior; inverse labels (AtDispAtb bit
		/// 29) also use it as their text colour.
		/// </summary>
		internal TColor FColorBakG;
		internal TColor FMolColor;
		internal TColor FColBlackLine;
		internal TColor FColGrayLine;
		internal TColor FColWhiteLine;
		/// <summary>
		/// Chooses which colours FColGrayLine and FColWhiteLine get; see SetColorScheme.
		/// </summary>
		internal TColorScheme FColorScheme;
		/// <summary>
		/// Scale, x offset and y offset of the last DrawMolRaw call, so that pixel = scale *
		/// coordinate + offset; WMMoveOverStruct inverts it.
		/// </summary>
		internal double[] FTransForm;
		/// <summary>
		/// Upper limit, in pixels, for the scaled length that Structure.CalcMolExtents returns;
		/// zero or less means no limit.
		/// </summary>
		internal int FMaxBondLeng;
		internal TMoveOverStructEvent FOnMMvInChart;
		internal TFrameStyle FFrameStyle;
		/// <summary>
		/// Clip rectangle by index: 0 and 2 bound x from below and above, 1 and 3 bound y; read
		/// only when a draw is asked to clip.
		/// </summary>
		internal int[] FClipBounds;
		internal TCGDispMode FDispMode;
		/// <summary>
		/// While true, Paint returns without drawing anything.
		/// </summary>
		internal bool FSuppressPaint;
		/// <summary>
		/// When true, Paint draws structure coordinates directly as pixels, with scale 1 and no
		/// offset.
		/// </summary>
		internal bool FDrawAsIs;

		/// <summary>
		/// Picks the atom with at most two bonds nearest to (x, y), by squared distance in the x-y
		/// plane, and collects the unbranched chain through it into ChainAtoms, ordered so the end
		/// with the smaller x comes first. Returns the number of atoms stored, which is also
		/// written to NrAtoms.
		/// </summary>
		public int FindChainNexttoCursor(float x, float y, ref AtListType ChainAtoms)
		{
			int i = default, j = default, TabPoi = default;
			CTElem CEn = default, CEn1 = default, CEn2 = default, CEn3 = default, CEn4 = default, CEn5 = default;
			double lo = default;
			int StartAtom = default, LAtom = default, RAtom = default, TAt = default;
			double Dist = default;

			CEn.__Initialize__(); CEn1.__Initialize__(); CEn2.__Initialize__(); CEn3.__Initialize__(); CEn4.__Initialize__(); CEn5.__Initialize__();
			// lo starts at the largest double so the first candidate atom always wins; if no atom
			// has two or fewer bonds, StartAtom stays 0.
			lo = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
			StartAtom = 0;
			for (i = 1; i <= Structure.NAtoms; i++)
			{
				if (Structure.get_NBonds(i) <= 2)
				{
					CEn = Structure.get_AtomEntries(i);
					Dist = (CEn.Coords[0] - x);
					CEn1 = Structure.get_AtomEntries(i);
					Dist = Dist * Dist + ((CEn1.Coords[1] - y) * (CEn1.Coords[1] - y));

					if (Dist < lo)
					{
						lo = Dist;
						StartAtom = i;
					}
				}
			}
			// The two neighbours of the start atom are the two directions to walk; a zero entry
			// means there is no neighbour on that side.
			CEn2 = Structure.get_AtomEntries(StartAtom);
			LAtom = CEn2.ConnTo[0];
			CEn3 = Structure.get_AtomEntries(StartAtom);
			RAtom = CEn3.ConnTo[1];
			// The list is built from the top: StartAtom goes to slot 63 (index 62) and the left
			// walk fills slots downward, so TabPoi ends one below the last atom stored.
			TabPoi = 63;
			ChainAtoms.AtList[TabPoi - 1] = StartAtom;
			TabPoi = TabPoi - 1;

			// An atom with no first neighbour is itself the left end.
			if (LAtom == 0)
				LAtom = StartAtom;
			else
				WalkChainAtoms(ref TabPoi, ref ChainAtoms, this, ref LAtom, StartAtom, true);

			// Shift the left half down to start at slot 1. Example: if the left walk stored two
			// atoms, they sit in slots 62 and 61, StartAtom is in 63 and TabPoi is 60; slots
			// 61..63 move to 1..3, so the far end comes first, StartAtom lands in slot 3 and
			// TabPoi becomes 4, the next free slot.
			i = 1;
			for (j = TabPoi + 1; j <= 63; j++)
			{
				ChainAtoms.AtList[i - 1] = ChainAtoms.AtList[j - 1];
				i++;
			}
			TabPoi = 63 - TabPoi + 1;

			// The right walk passes StartAtom as the previous atom, so it does not step back into
			// the atoms already stored.
			// On a ring the left walk has come round to RAtom already; the chain is complete.
			if (RAtom == 0 || RAtom == LAtom)
				RAtom = StartAtom;
			else
				WalkChainAtoms(ref TabPoi, ref ChainAtoms, this, ref RAtom, StartAtom, false);
			// LAtom and RAtom now hold the two chain ends. If the left end lies to the right of
			// the right end in x, the ends are swapped and the TabPoi - 1 stored atoms are
			// reversed in place, pairing slot i with slot TabPoi - i.
			CEn4 = Structure.get_AtomEntries(LAtom);
			lo = CEn4.Coords[0];
			CEn5 = Structure.get_AtomEntries(RAtom);
			if (lo > CEn5.Coords[0])
			{
				TAt = LAtom;
				LAtom = RAtom;
				RAtom = TAt;
				for (i = 1; i <= ((TabPoi - 1) / 2); i++)
				{
					TAt = ChainAtoms.AtList[i - 1];
					ChainAtoms.AtList[i - 1] = ChainAtoms.AtList[TabPoi - i - 1];
					ChainAtoms.AtList[TabPoi - i - 1] = TAt;
				}
			}
			// TabPoi is one past the last used slot, so the count is TabPoi - 1.
			ChainAtoms.NrAtoms = TabPoi - 1;
			return TabPoi - 1;
		}

		/// <summary>
		/// Follows a chain from ThisAtom away from LastAtom and stores each atom at TabPoi, moving
		/// down when Reverse is set and up otherwise. It stops after storing the first atom that
		/// does not have exactly two bonds, or, on a ring, the atom before the start atom (the first
		/// LastAtom). On return, ThisAtom holds that chain-end atom.
		/// </summary>
		private static void WalkChainAtoms(ref int TabPoi, ref AtListType ChainAtoms, TChemGraph Self, ref int ThisAtom, int LastAtom, bool Reverse)
		{
			int NextAtom = default;
			int StartAtom = LastAtom;
			CTElem CEn = default;
			CEn.__Initialize__();

			do
			{
				CEn = Self.Structure.get_AtomEntries(ThisAtom);
				ChainAtoms.AtList[TabPoi - 1] = ThisAtom;
				if (Reverse)
					TabPoi = TabPoi - 1;
				else
					TabPoi = TabPoi + 1;
				// Leave by whichever neighbour is not the atom the walk just came from; only the
				// first two connection entries are read.
				if (CEn.ConnTo[0] != LastAtom)
					NextAtom = CEn.ConnTo[0];
				else
					NextAtom = CEn.ConnTo[1];
				LastAtom = ThisAtom;
				ThisAtom = NextAtom;
			} while (Self.Structure.get_NBonds(LastAtom) == 2 && ThisAtom != StartAtom);
			ThisAtom = LastAtom;
		}

		/// <summary>
		/// Randomly nudges atom x-y positions for 100 * NAtoms steps and keeps a step only when
		/// ComputeStrainScore does not drop, so the score never decreases. OStruct holds the last
		/// accepted copy for rollback. Each step moves one random atom, and every even step moves a
		/// second one.
		/// </summary>
		public void OptimizeMolShape(int IdealDist)
		{
			int N = default, i = default;
			double randx = default, randy = default, MinShape = default, Shape = default;
			TCTab OStruct = new TCTab(null);

			OStruct.CopyFrom(Structure);
			MinShape = ComputeStrainScore(IdealDist, this);

			for (N = 1; N <= 100 * Structure.NAtoms; N++)
			{
				i = 1 + Borland.Delphi.Units.System.Random(Structure.NAtoms);
				// The shift is (110 - N) / 100 times a whole number from -IdealDist to IdealDist -
				// 1, since Random(n) gives 0..n-1. With IdealDist 30 and N = 10 the shift lies in
				// -30..29. The factor reaches zero at N = 110 and beyond that grows again with its
				// sign flipped, e.g. -0.9 at N = 200.
				randx = (100 - N + 10) / 100d * (Borland.Delphi.Units.System.Random(2 * IdealDist) - IdealDist);
				randy = (100 - N + 10) / 100d * (Borland.Delphi.Units.System.Random(2 * IdealDist) - IdealDist);
				Structure.set_AtCoords(i, 1, (float)(Structure.get_AtCoords(i, 1) + randx));
				Structure.set_AtCoords(i, 2, (float)(Structure.get_AtCoords(i, 2) + randy));
				if (N % 2 == 0)
				{
					i = 1 + Borland.Delphi.Units.System.Random(Structure.NAtoms);
					randx = (100 - N + 10) / 100d * (Borland.Delphi.Units.System.Random(2 * IdealDist) - IdealDist);
					randy = (100 - N + 10) / 100d * (Borland.Delphi.Units.System.Random(2 * IdealDist) - IdealDist);
					Structure.set_AtCoords(i, 1, (float)(Structure.get_AtCoords(i, 1) + randx));
					Structure.set_AtCoords(i, 2, (float)(Structure.get_AtCoords(i, 2) + randy));
				}
				Shape = ComputeStrainScore(IdealDist, this);
				// A lower score rejects the move by copying the saved structure back; an equal or
				// higher score is accepted and saved.
				if (Shape < MinShape)
					Structure.CopyFrom(OStruct);
				else
				{
					MinShape = Shape;
					OStruct.CopyFrom(Structure);
				}
			}
			// OStruct is a working copy created here and freed after the loop.
			OStruct.Free();
		}

		/// <summary>
		/// Scores Structure's 3D layout, with higher being better. Over every unordered atom pair,
		/// unconnected pairs add their distance and bonded pairs subtract half the squared
		/// difference between their length and IdealDist. For each bond, the distance from each end
		/// to the other end's remaining neighbours is pulled toward 1.732 * IdealDist (51.96 for
		/// IdealDist 30). A path of two bonds is therefore penalised once from each of its bonds.
		/// </summary>
		private static double ComputeStrainScore(int IdealDist, TChemGraph Self)
		{
			double Score = 0;
			double Dist = default;
			float dx = default, dy = default, dz = default;
			int i = default, j = default, k = default, Nb = default;
			TCTab S = Self.Structure;

			for (i = 1; i <= S.NAtoms; i++)
			{
				for (j = i + 1; j <= S.NAtoms; j++)
				{
					dx = S.get_AtCoords(i, 1) - S.get_AtCoords(j, 1);
					dy = S.get_AtCoords(i, 2) - S.get_AtCoords(j, 2);
					dz = S.get_AtCoords(i, 3) - S.get_AtCoords(j, 3);
					Dist = System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
					// CheckConnect returning 0 means there is no bond between i and j.
					if (S.CheckConnect(i, j) == 0)
						Score = Score + Dist;
					else
					{
						Score = Score - 0.5 * ((Dist - IdealDist) * (Dist - IdealDist));
						// Neighbour indices come from get_AtConnTo slots 1..NBonds; j itself is
						// skipped because its distance was already scored as the bond.
						for (k = 1; k <= S.get_NBonds(i); k++)
						{
							Nb = S.get_AtConnTo(i, k);
							if (Nb != j)
							{
								dx = S.get_AtCoords(j, 1) - S.get_AtCoords(Nb, 1);
								dy = S.get_AtCoords(j, 2) - S.get_AtCoords(Nb, 2);
								dz = S.get_AtCoords(j, 3) - S.get_AtCoords(Nb, 3);
								Dist = System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
								Score = Score - 0.5 * ((Dist - 1.732 * IdealDist) * (Dist - 1.732 * IdealDist));
							}
						}
						for (k = 1; k <= S.get_NBonds(j); k++)
						{
							Nb = S.get_AtConnTo(j, k);
							if (Nb != i)
							{
								dx = S.get_AtCoords(i, 1) - S.get_AtCoords(Nb, 1);
								dy = S.get_AtCoords(i, 2) - S.get_AtCoords(Nb, 2);
								dz = S.get_AtCoords(i, 3) - S.get_AtCoords(Nb, 3);
								Dist = System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
								Score = Score - 0.5 * ((Dist - 1.732 * IdealDist) * (Dist - 1.732 * IdealDist));
							}
						}
					}
				}
			}
			return Score;
		}

		/// <summary>
		/// Draws Structure fitted and centred into the rectangle (llx, lly)-(urx, ury) on any
		/// canvas, using the same fitting as Paint but without clipping. It also sets the canvas
		/// font to Courier New, with a size derived from the scale.
		/// </summary>
		public void ShowMoleculeInABox(TCanvas Canvas, TCGDispMode DispMode, int llx, int lly, int urx, int ury, int MaxBondLeng)
		{
			double Scale = default, TScale = default;
			int i = default;
			double rmax = default, xmin = default, xmax = default, ymin = default, ymax = default, mtmp = default, Length = default;

			// CalcMolExtents fills the x and y ranges and returns Length; the last two out values
			// are discarded, and those variables are reused to hold the molecule's centre.
			Length = Structure.CalcMolExtents(ref xmin, ref ymin, ref xmax, ref ymax, ref mtmp, ref rmax);
			mtmp = (xmin + xmax) / 2;
			rmax = (ymin + ymax) / 2;
			// Scale is the smaller of the two axis fits, and a zero range on an axis uses the box
			// span itself. Example: a box 200 by 100 and a molecule 10 by 4 give min(20, 25) = 20.
			if (xmax == xmin)
				Scale = urx - llx;
			else
				Scale = (urx - llx) / (xmax - xmin);
			if (ymax == ymin)
				TScale = ury - lly;
			else
				TScale = (ury - lly) / (ymax - ymin);
			if (Scale > TScale)
				Scale = TScale;
			// MaxBondLeng caps the scale so that Length * Scale stays at most MaxBondLeng pixels;
			// with Length 1.5 and MaxBondLeng 30 the cap is 20.
			if (MaxBondLeng > 0)
			{
				if (Length > 0.0F)
					TScale = MaxBondLeng / Length;
				else
					TScale = MaxBondLeng;
				if (TScale < Scale)
					Scale = TScale;
			}
			// xmin and xmax are reused as the x and y offsets that place the molecule centre at
			// the box centre.
			xmin = (urx + llx) / 2 - Scale * mtmp;
			xmax = (ury + lly) / 2 - Scale * rmax;
			// Font size grows with the scaled Length as 4 + round(Length * Scale / 5), kept within
			// 8..20; Length 1.5 at scale 20 gives 10.
			i = 4 + (int)System.Math.Round(Length / 5 * Scale);
			if (i < 8)
				i = 8;
			if (i > 20)
				i = 20;
			Canvas.Font.Name = "Courier New";
			Canvas.Font.Size = i;
			// This call also overwrites FTransForm, so until the next Paint, mouse positions are
			// mapped with this box's transform.
			DrawMolRaw(DispMode, Scale, xmin, xmax, false, Canvas);
		}

		/// <summary>
		/// Renders the whole control into an off-screen bitmap the size of the control and copies
		/// it onto Canvas in one Draw, so the frame and the molecule appear together. Nothing is
		/// drawn while FSuppressPaint is set, or when the control is hidden outside design time.
		/// </summary>
		protected internal override void Paint()
		{
			double xmin = default, xmax = default, ymin = default, ymax = default, mtmp = default, rmax = default;
			double Scale = default, Length = default, TScale = default;
			int clwidth = default, clheight = default, i = default, i2 = default, TxtW = default, TxtH = default;
			TBitmap bitmap = default;
			if (!FSuppressPaint)
			{
				if (Visible || ((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0)
				{
					Canvas.Font = Font;
					bitmap = new TBitmap();
					bitmap.Width = base.Width;
					bitmap.Height = base.Height;
					bitmap.Canvas.Font = Font;
					// The bitmap is cleared to the background colour before the frame is drawn.
					bitmap.Canvas.Brush.Color = FColorBakG;
					bitmap.Canvas.Pen.Color = FColorBakG;
					bitmap.Canvas.Rectangle(0, 0, bitmap.Width, bitmap.Height);
					bitmap.Canvas.Brush.Color = FColorBakG;
					bitmap.Canvas.Font.Color = FMolColor;
					// The outline pen depends on FrameStyle: background colour for no frame, which
					// leaves the outline invisible, white for dots, and gray for every other
					// style.
					if (FFrameStyle == BelsaRel.TFrameStyle.fsNoFrame)
						bitmap.Canvas.Pen.Color = FColorBakG;
					else if (FFrameStyle == BelsaRel.TFrameStyle.fsDots)
						bitmap.Canvas.Pen.Color = FColWhiteLine;
					else
						bitmap.Canvas.Pen.Color = FColGrayLine;
					bitmap.Canvas.Brush.Color = FColorBakG;
					// No frame and the one-dot style fill the full bitmap. The other styles draw
					// the outline one pixel in and then add edges: top and left from (1, Height -
					// 3) to (Width - 2, 1), bottom and right along the last row and column.
					if (FFrameStyle == BelsaRel.TFrameStyle.fsNoFrame || FFrameStyle == BelsaRel.TFrameStyle.fsOneDot)
					{
						bitmap.Canvas.Rectangle(0, 0, bitmap.Width, bitmap.Height);
					}
					else
					{
						bitmap.Canvas.Rectangle(0, 0, bitmap.Width - 1, bitmap.Height - 1);
						bitmap.Canvas.Pen.Color = FColWhiteLine;
						switch (FFrameStyle)
						{
							// Single line draws black top-left and white bottom-right; two lines
							// uses the reverse pairing.
							case BelsaRel.TFrameStyle.fsSingleLine:
								bitmap.Canvas.Pen.Color = FColBlackLine;
								bitmap.Canvas.MoveTo(1, bitmap.Height - 3);
								bitmap.Canvas.LineTo(1, 1);
								bitmap.Canvas.LineTo(bitmap.Width - 2, 1);
								bitmap.Canvas.Pen.Color = FColWhiteLine;
								bitmap.Canvas.MoveTo(1, bitmap.Height - 1);
								bitmap.Canvas.LineTo(bitmap.Width - 1, bitmap.Height - 1);
								bitmap.Canvas.LineTo(bitmap.Width - 1, 0);
								break;

							case BelsaRel.TFrameStyle.fsTwoLines:
								bitmap.Canvas.Pen.Color = FColWhiteLine;
								bitmap.Canvas.MoveTo(1, bitmap.Height - 3);
								bitmap.Canvas.LineTo(1, 1);
								bitmap.Canvas.LineTo(bitmap.Width - 2, 1);
								bitmap.Canvas.Pen.Color = FColBlackLine;
								bitmap.Canvas.MoveTo(1, bitmap.Height - 1);
								bitmap.Canvas.LineTo(bitmap.Width - 1, bitmap.Height - 1);
								bitmap.Canvas.LineTo(bitmap.Width - 1, 0);
								break;

							// Dots uses gray on all edges, and outlined bevel uses white on all
							// edges.
							case BelsaRel.TFrameStyle.fsDots:
								bitmap.Canvas.Pen.Color = FColGrayLine;
								bitmap.Canvas.MoveTo(1, bitmap.Height - 3);
								bitmap.Canvas.LineTo(1, 1);
								bitmap.Canvas.LineTo(bitmap.Width - 2, 1);
								bitmap.Canvas.MoveTo(1, bitmap.Height - 1);
								bitmap.Canvas.LineTo(bitmap.Width - 1, bitmap.Height - 1);
								bitmap.Canvas.LineTo(bitmap.Width - 1, 0);
								break;

							case BelsaRel.TFrameStyle.fsOutlinedBevel:
								bitmap.Canvas.Pen.Color = FColWhiteLine;
								bitmap.Canvas.MoveTo(1, bitmap.Height - 3);
								bitmap.Canvas.LineTo(1, 1);
								bitmap.Canvas.LineTo(bitmap.Width - 2, 1);
								bitmap.Canvas.MoveTo(1, bitmap.Height - 1);
								bitmap.Canvas.LineTo(bitmap.Width - 1, bitmap.Height - 1);
								bitmap.Canvas.LineTo(bitmap.Width - 1, 0);
								break;
						}
					}
					// An empty structure shows a centred notice instead of a drawing.
					if (Structure.NAtoms == 0)
					{
						TxtW = bitmap.Canvas.TextWidth("no structure loaded");
						TxtH = bitmap.Canvas.TextHeight("no structure loaded");
						bitmap.Canvas.TextOut(2 + (bitmap.Width - TxtW) / 2, (bitmap.Height - TxtH) / 2, "no structure loaded");
					}
					else if (FDrawAsIs)
					{
						// With scale 1 and zero offsets, coordinates are drawn as pixel positions.
						DrawMolRaw(FDispMode, 1, 0, 0, false, bitmap.Canvas);
					}
					else
					{
						// Uses the same fitting as ShowMoleculeInABox, into the bitmap less an
						// 8-pixel margin: clwidth and clheight hold the left and right limits, and
						// i and i2 hold the top and bottom.
						Length = Structure.CalcMolExtents(ref xmin, ref ymin, ref xmax, ref ymax, ref mtmp, ref rmax);
						mtmp = (xmin + xmax) / 2;
						rmax = (ymin + ymax) / 2;
						clwidth = 8;
						clheight = bitmap.Width - 8;
						i = 8;
						i2 = bitmap.Height - 8;
						if (xmax == xmin)
							Scale = clheight - clwidth;
						else
							Scale = (clheight - clwidth) / (xmax - xmin);
						if (ymax == ymin)
							TScale = i2 - i;
						else
							TScale = (i2 - i) / (ymax - ymin);
						if (Scale > TScale)
							Scale = TScale;
						if (FMaxBondLeng > 0)
						{
							if (Length > 0.0F)
								TScale = FMaxBondLeng / Length;
							else
								TScale = FMaxBondLeng;
							if (TScale < Scale)
								Scale = TScale;
						}
						xmin = (clheight + clwidth) / 2 - Scale * mtmp;
						xmax = (i2 + i) / 2 - Scale * rmax;
						i = 4 + (int)System.Math.Round(Length / 5 * Scale);
						if (i < 8)
							i = 8;
						if (i > 20)
							i = 20;
						// Only the size is set here; the font face comes from the control's Font
						// assigned above.
						bitmap.Canvas.Font.Size = i;
						DrawMolRaw(FDispMode, Scale, xmin, xmax, false, bitmap.Canvas);
					}
					// The bitmap is freed after the copy and is created anew on every Paint.
					Canvas.Draw(0, 0, bitmap);
					bitmap.Free();
				}
			}
		}

		/// <summary>
		/// Sets the default look: 300 by 200 pixels, Courier New 14, standard colours with a maroon
		/// structure, a two-line frame, a 30-pixel bond cap, an identity transform and an 800 by
		/// 600 clip rectangle. It then creates an empty Structure whose OnChange repaints the
		/// control. FSuppressPaint is true while this runs, so any Paint reached during setup
		/// returns at once.
		/// </summary>
		public TChemGraph(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FTransForm = new double[3];
			FClipBounds = new int[4];

			FDrawAsIs = false;
			FSuppressPaint = true;
			Width = 300;
			Height = 200;
			Canvas.Font.Name = "Courier New";
			Canvas.Font.Size = 14;
			Canvas.Font.Style = 0;
			FColorScheme = TColorScheme.csStandard;
			FColBlackLine = 0;
			FTransForm[0] = 1;
			FTransForm[1] = 0;
			FTransForm[2] = 0;
			FColGrayLine = Borland.Vcl.Units.Graphics.clGray;
			FColWhiteLine = Borland.Vcl.Units.Graphics.clWhite;
			FMolColor = Borland.Vcl.Units.Graphics.clMaroon;
			FColorBakG = Borland.Vcl.Units.Graphics.clBtnFace;
			FClipBounds[0] = 0;
			FClipBounds[1] = 0;
			FClipBounds[2] = 800;
			FClipBounds[3] = 600;
			FFrameStyle = BelsaRel.TFrameStyle.fsTwoLines;
			FMaxBondLeng = 30;
			Structure = new TCTab(null);
			Structure.set_OnChange(StructureHasChanged);
			FSuppressPaint = false;
		}

		/// <summary>
		/// Frees the owned Structure once; Disposed_ keeps a second call from freeing it again.
		/// </summary>
		public override void Destroy()
		{
			if (!(Disposed_))
			{
				Structure.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Returns bits 28..30 of the atom's AtDispAtb as a value 0..7, or 0 for an index outside
		/// 1..NAtoms. DispElemSymb reads these bits as 1 = bold, 2 = inverse and 4 = italic, so a
		/// value of 5 means bold italic.
		/// </summary>
		internal byte GetVisAttrib(int AtIx)
		{
			byte result = default;
			CTElem CEn = default;
			CEn.__Initialize__();

			if (((AtIx > 0) && (AtIx <= Structure.NAtoms)))
			{
				CEn = Structure.get_AtomEntries(AtIx);
				result = (byte)((CEn.AtDispAtb >> 28) & 7);
			}
			else
				result = (byte)0;
			return result;
		}

		/// <summary>
		/// Replaces bits 28..30 with value while keeping the colour and bit 31, writes the entry
		/// back with set_AtomEntries and repaints. Indexes outside 1..NAtoms are ignored, and
		/// values 0..7 fit the three-bit field.
		/// </summary>
		internal void SetVisAttrib(int AtIx, byte value)
		{
			CTElem CEn = default;
			CEn.__Initialize__();

			if (((AtIx > 0) && (AtIx <= Structure.NAtoms)))
			{
				CEn = Structure.get_AtomEntries(AtIx);
				CEn.AtDispAtb = CEn.AtDispAtb & ~0x70000000 | value << 28;
				Structure.set_AtomEntries(AtIx, CEn);
				Paint();
			}
		}

		/// <summary>
		/// ix is cast straight to an index into FClipBounds (0..3); nothing is repainted, and the
		/// new bound applies from the next clipped draw.
		/// </summary>
		internal void SetClipBoundary(TDirection ix, int ClipVal)
		{
			FClipBounds[(int)ix] = ClipVal;
		}

		internal int GetClipBoundary(TDirection ix)
		{
			return FClipBounds[(int)ix];
		}

		/// <summary>
		/// Repaints only when the flag actually changes.
		/// </summary>
		internal void SetDrawAsIs(bool x)
		{
			if (FDrawAsIs != x)
			{
				FDrawAsIs = x;
				Paint();
			}
		}

		/// <summary>
		/// Turning suppression off repaints at once; turning it on does not.
		/// </summary>
		internal void SetSuppressPaint(bool supp)
		{
			if (FSuppressPaint != supp)
			{
				FSuppressPaint = supp;
				if (!(FSuppressPaint))
					Paint();
			}
		}

		/// <summary>
		/// Hooked to Structure's OnChange in the constructor, so any change Structure reports
		/// redraws the control.
		/// </summary>
		internal void StructureHasChanged(object Sender)
		{
			Paint();
		}

		/// <summary>
		/// Stores the colour in the low 26 bits of AtDispAtb, keeps bits 28..30 and clears bits 26,
		/// 27 and 31. With bit 31 clear, DispElemSymb draws this atom in this colour rather than
		/// FMolColor. Indexes outside 1..NAtoms are ignored.
		/// </summary>
		internal void SetAtColor(int AtIx, TColor value)
		{
			CTElem CEn = default;
			CEn.__Initialize__();

			if (((AtIx > 0) && (AtIx <= Structure.NAtoms)))
			{
				CEn = Structure.get_AtomEntries(AtIx);
				CEn.AtDispAtb = ((CEn.AtDispAtb & 0x70000000) + ((int)value & 0x3FFFFFF));
				Structure.set_AtomEntries(AtIx, CEn);
				Paint();
			}
		}

		/// <summary>
		/// Reads back the low 26 bits, or returns 0 for an index outside 1..NAtoms.
		/// </summary>
		internal TColor GetAtColor(int AtIx)
		{
			TColor result = default;
			CTElem CEn = default;
			CEn.__Initialize__();

			if (((AtIx > 0) && (AtIx <= Structure.NAtoms)))
			{
				CEn = Structure.get_AtomEntries(AtIx);
				result = (TColor)(CEn.AtDispAtb & 0x3FFFFFF);
			}
			else
				result = (TColor)0;
			return result;
		}

		/// <summary>
		/// Indexed by atom number 1..NAtoms and exposed as AtColor.
		/// </summary>
		[IndexerName("AtColor")]
		[System.ComponentModel.Browsable(false)]
		public TColor this[int AtIx]
		{
			get
			{
				return GetAtColor(AtIx);
			}
			set
			{
				SetAtColor(AtIx, value);
			}
		}

		public byte get_AtVisAttrib(int AtIx)
		{
			return GetVisAttrib(AtIx);
		}

		public void set_AtVisAttrib(int AtIx, byte value)
		{
			SetVisAttrib(AtIx, value);
		}

		public int get_ClipBoundary(TDirection ix)
		{
			return GetClipBoundary(ix);
		}

		public void set_ClipBoundary(TDirection ix, int ClipVal)
		{
			SetClipBoundary(ix, ClipVal);
		}

		internal void SetColorBakG(TColor Value)
		{
			if (Value != FColorBakG)
			{
				FColorBakG = Value;
				Paint();
			}
		}

		/// <summary>
		/// csStandard uses fixed gray and white for the frame lines; any other scheme takes the
		/// system button shadow and highlight colours.
		/// </summary>
		internal void SetColorScheme(TColorScheme Value)
		{
			if (Value != FColorScheme)
			{
				FColorScheme = Value;
				if (FColorScheme == TColorScheme.csStandard)
				{
					FColGrayLine = Borland.Vcl.Units.Graphics.clGray;
					FColWhiteLine = Borland.Vcl.Units.Graphics.clWhite;
				}
				else
				{
					FColGrayLine = Borland.Vcl.Units.Graphics.clBtnShadow;
					FColWhiteLine = Borland.Vcl.Units.Graphics.clBtnHighlight;
				}
				Paint();
			}
		}

		internal void SetDispMode(TCGDispMode value)
		{
			if (value != FDispMode)
			{
				FDispMode = value;
				Paint();
			}
		}

		internal void SetFrameStyle(TFrameStyle value)
		{
			if (value != FFrameStyle)
			{
				FFrameStyle = value;
				Paint();
			}
		}

		internal void SetMaxbondleng(int value)
		{
			if (value != FMaxBondLeng)
			{
				FMaxBondLeng = value;
				Paint();
			}
		}

		internal void SetMolColor(TColor value)
		{
			if (value != FMolColor)
			{
				FMolColor = value;
				Paint();
			}
		}

		/// <summary>
		/// Raises the OnMoveOverStruct handler if one is set; WMMoveOverStruct calls this with
		/// coordinates already mapped into structure space.
		/// </summary>
		protected internal void MoveOverStruct(int ClosestAtom, double Dist, TShiftState Shift, double RMousePosX, double RMousePosY)
		{
			if (FOnMMvInChart != null)
				FOnMMvInChart(this, ClosestAtom, Dist, Shift, RMousePosX, RMousePosY);
		}

		/// <summary>
		/// Builds an atom's label as its element symbol from CElemSymb plus a hydrogen and charge
		/// suffix, writes it to ESymb and returns its length, which DrawConnections uses as a
		/// character count. The suffix is looked up from TCh = 10 * charge + the sum of bond types,
		/// taken from get_AtTypConn over bonds 1..NBonds.
		/// </summary>
		internal int ConstructElemSymb(int AtIx, ref string ESymb)
		{
			int bo = default, i = default, l = default, TCh = default, Sw = default;
			string Charge = "";

			Sw = Structure.get_AtCharge(AtIx);
			TCh = 10 * Sw;
			i = 1;
			l = Structure.get_NBonds(AtIx);
			bo = i;
			if (l >= bo)
			{
				l++;
				do
				{
					TCh = TCh + Structure.get_AtTypConn(AtIx, i);
					i++;
				} while (i != l);
			}
			// For AtNum 7 or 15, charge +1 with four single bonds gives TCh 14 and suffix "+",
			// while charge 0 with one single bond gives 1 and "H2". For AtNum 8 or 16, charge -1
			// with one single bond gives -9 and "-". A TCh value not listed leaves the suffix
			// empty.
			switch (Structure.get_AtNum(AtIx))
			{
				case 8:
				case 16:
					switch (TCh)
					{
						case -9:
							Charge = "-";
							break;
						case -8:
							Charge = "-";
							break;
						case 1:
							Charge = "H";
							break;
						case 2:
							Charge = "";
							break;
						case 11:
							Charge = "H2+";
							break;
						case 12:
							Charge = "H+";
							break;
					}
					break;

				case 7:
				case 15:
					switch (TCh)
					{
						case 0:
							Charge = "H3";
							break;
						case 1:
							Charge = "H2";
							break;
						case 2:
							Charge = "H";
							break;
						case 3:
							Charge = "";
							break;
						case 10:
							Charge = "H4+";
							break;
						case 11:
							Charge = "H3+";
							break;
						case 12:
							Charge = "H2+";
							break;
						case 13:
							Charge = "H+";
							break;
						case 14:
							Charge = "+";
							break;
						case -9:
							Charge = "H-";
							break;
						case -8:
							Charge = "-";
							break;
						case -7:
							Charge = "-";
							break;
					}
					break;

				// Any other AtNum uses the charge alone, and charges other than -1, 0 and 1 get no
				// suffix.
				default:
					switch (Sw)
					{
						case -1:
							Charge = "-";
							break;

						case 0:
							Charge = "";
							break;

						case 1:
							Charge = "+";
							break;
					}
					break;
			}
			ESymb = GARLETOR_CData.Units.GARLETOR_CData.CElemSymb(Structure.get_AtNum(AtIx)) + Charge;
			return ESymb.Length;
		}

		/// <summary>
		/// Draws one atom's label centred on its transformed position, where pixel = TrafoK *
		/// coordinate + offset, rounded. With Clip set, a label within 40 pixels of any FClipBounds
		/// edge is skipped. The text is the element symbol, or the atom index in dmNumbers mode,
		/// and its colour and style come from AtDispAtb.
		/// </summary>
		internal void DispElemSymb(int AtIx, TCGDispMode DispMode, double TrafoK, double TrafoDx, double TrafoDy, bool Clip, TCanvas CV)
		{
			int x = default, y = default, i = default, w = default;
			bool ShowCon = default;
			string s = default;
			CTElem CEn = default, CEn1 = default, CEn2 = default, CEn3 = default, CEn4 = default;

			CEn.__Initialize__(); CEn1.__Initialize__(); CEn2.__Initialize__(); CEn3.__Initialize__(); CEn4.__Initialize__();
			x = (int)System.Math.Round(TrafoK * Structure.get_AtCoords(AtIx, 1) + TrafoDx);
			y = (int)System.Math.Round(TrafoK * Structure.get_AtCoords(AtIx, 2) + TrafoDy);
			ShowCon = true;
			if (Clip)
			{
				if (x >= FClipBounds[2] - 40)
					ShowCon = false;
				if (x <= FClipBounds[0] + 40)
					ShowCon = false;
				if (y >= FClipBounds[3] - 40)
					ShowCon = false;
				if (y <= FClipBounds[1] + 40)
					ShowCon = false;
			}
			if (ShowCon)
			{
				ConstructElemSymb(AtIx, ref s);
				if (DispMode == TCGDispMode.dmNumbers)
					s = AtIx.ToString();

				i = CV.TextHeight(s) / 2;
				w = CV.TextWidth(s) / 2;
				CEn = Structure.get_AtomEntries(AtIx);
				// Bit 31 clear selects the atom's own colour from the low 26 bits; bit 31 set
				// selects FMolColor.
				if ((CEn.AtDispAtb & int.MinValue) == 0)
				{
					CEn3 = Structure.get_AtomEntries(AtIx);
					CV.Font.Color = (TColor)(CEn3.AtDispAtb & 0x3FFFFFF);
				}
				else
					CV.Font.Color = FMolColor;
				CEn1 = Structure.get_AtomEntries(AtIx);
				if ((CEn1.AtDispAtb & (1 << 28)) == 0)
					CV.Font.Style = 0;
				else
					CV.Font.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold);
				CEn2 = Structure.get_AtomEntries(AtIx);
				if ((CEn2.AtDispAtb & (1 << 30)) == 0)
					CV.Font.Style = CV.Font.Style & ~(TFontStyles)(1 << (int)TFontStyle.fsItalic);
				else
					CV.Font.Style = CV.Font.Style | (TFontStyles)(1 << (int)TFontStyle.fsItalic);
				CEn4 = Structure.get_AtomEntries(AtIx);
				// Bit 29 draws the label inverse: the label colour fills the text background and
				// the text takes the background colour.
				if ((CEn4.AtDispAtb & (1 << 29)) != 0)
				{
					CV.Brush.Color = CV.Font.Color;
					CV.Font.Color = FColorBakG;
					CV.Brush.Style = TBrushStyle.bsSolid;
				}
				else
					CV.Brush.Style = TBrushStyle.bsClear;
				// dmSkeleton draws no text here; DrawMolRaw calls this with dmAllAtoms for the
				// atoms it wants labelled. The brush and font colour set above stay on the canvas
				// until DrawMolRaw restores them.
				switch (DispMode)
				{
					case TCGDispMode.dmHeteroOnly:
						{
							if (Structure.get_AtNum(AtIx) != 6)
								CV.TextOut(x - w, y - i, s);
							break;
						}

					case TCGDispMode.dmAllAtoms:
						{
							CV.TextOut(x - w, y - i, s);
							break;
						}

					case TCGDispMode.dmNumbers:
						{
							CV.TextOut(x - w, y - i, s);
							break;
						}
				}

			}
		}

		/// <summary>
		/// Draws the bonds of atom AtIx from its ten connection slots, skipping empty (zero) slots.
		/// For each bond it works out how many characters the label at each end will have under
		/// DisplayMode and passes those counts to DrawBondLine. With HighOnly, a bond is drawn only
		/// from its lower-numbered atom (j &gt; AtIx), so a loop over all atoms draws each bond
		/// once.
		/// </summary>
		internal void DrawConnections(int AtIx, bool HighOnly, TCGDispMode DisplayMode, double TrafoK, double TrafoDx, double TrafoDy, bool Clip, TCanvas CV)
		{
			int i = default, j = default, NSpace1 = default, NSpace2 = default;
			string mol = default;

			int deltax = default;
			int deltay = default;

			// Half a character box: font size 14 gives 8 pixels in each direction per character.
			deltax = 1 + CV.Font.Size / 2;
			deltay = 1 + CV.Font.Size / 2;
			NSpace1 = 0;
			NSpace2 = 0;
			for (i = 1; i <= 10; i++)
			{
				j = Structure.get_AtConnTo(AtIx, i);
				if (j != 0)
				{
					switch (DisplayMode)
					{
						// In skeleton mode only charged atoms count as labelled.
						case TCGDispMode.dmSkeleton:
							{
								if (Structure.get_AtCharge(AtIx) != 0)
									NSpace1 = ConstructElemSymb(AtIx, ref mol);
								else
									NSpace1 = 0;
								if (Structure.get_AtCharge(j) != 0)
									NSpace2 = ConstructElemSymb(j, ref mol);
								else
									NSpace2 = 0;
								break;
							}

						case TCGDispMode.dmHeteroOnly:
							{
								if ((Structure.get_AtNum(AtIx)) != 6 || (Structure.get_AtCharge(AtIx)) != 0)
									NSpace1 = ConstructElemSymb(AtIx, ref mol);
								else
									NSpace1 = 0;
								if ((Structure.get_AtNum(j)) != 6 || (Structure.get_AtCharge(j)) != 0)
									NSpace2 = ConstructElemSymb(j, ref mol);
								else
									NSpace2 = 0;
								break;
							}

						case TCGDispMode.dmAllAtoms:
							{
								NSpace1 = ConstructElemSymb(AtIx, ref mol);
								NSpace2 = ConstructElemSymb(j, ref mol);
								break;
							}

						// Numbers mode counts digits: 1 for indices up to 9 and 2 for anything
						// larger.
						case TCGDispMode.dmNumbers:
							{
								if (AtIx > 9)
									NSpace1 = 2;
								else
									NSpace1 = 1;
								if (j > 9)
									NSpace2 = 2;
								else
									NSpace2 = 1;
								break;
							}
					}
					if (!HighOnly)
						DrawBondLine(this, deltax, deltay, (int)System.Math.Round(TrafoK * Structure.get_AtCoords(AtIx, 1) + TrafoDx), (int)System.Math.Round(TrafoK * Structure.get_AtCoords(AtIx, 2) + TrafoDy), (int)System.Math.Round(TrafoK * Structure.get_AtCoords(j, 1) + TrafoDx), (int)System.Math.Round(TrafoK * Structure.get_AtCoords(j, 2) + TrafoDy), Structure.get_AtTypConn(AtIx, i), NSpace1, NSpace2, CV, Clip);
					else if (j > AtIx)
						DrawBondLine(this, deltax, deltay, (int)System.Math.Round(TrafoK * Structure.get_AtCoords(AtIx, 1) + TrafoDx), (int)System.Math.Round(TrafoK * Structure.get_AtCoords(AtIx, 2) + TrafoDy), (int)System.Math.Round(TrafoK * Structure.get_AtCoords(j, 1) + TrafoDx), (int)System.Math.Round(TrafoK * Structure.get_AtCoords(j, 2) + TrafoDy), Structure.get_AtTypConn(AtIx, i), NSpace1, NSpace2, CV, Clip);
				}
			}
		}

		/// <summary>
		/// Draws one bond between two pixel positions. Both ends are first handed to
		/// ClipLineEndPointBox with a label box at each end, Space * deltax wide and deltay high,
		/// or zero for an end without a label. With Clip set, the ends are then clamped to 4 pixels
		/// inside FClipBounds. BondType 1 to 4 draws one, two or three parallel lines or a dashed
		/// line; other values draw nothing.
		/// </summary>
		private static void DrawBondLine(TChemGraph Self, int deltax, int deltay, int CAt1X, int CAt1Y, int CAt2X, int CAt2Y, int BondType, int Space1, int Space2, TCanvas CV, bool Clip)
		{
			int dx = default, dy = default, ox = default;
			float Len = default;

			// This step is skipped when the two ends coincide.
			if (CAt2X - CAt1X != 0 || CAt2Y - CAt1Y != 0)
			{
				SeldaNo.Units.SeldaNo.ClipLineEndPointBox(ref CAt1X, ref CAt1Y, ref CAt2X, ref CAt2Y,
					Space1 * deltax, Space1 == 0 ? 0 : deltay, Space2 * deltax, Space2 == 0 ? 0 : deltay);
			}
			if (Clip)
			{
				if (CAt1X >= Self.FClipBounds[2] - 4)
					CAt1X = Self.FClipBounds[2] - 4;
				if (CAt2X >= Self.FClipBounds[2] - 4)
					CAt2X = Self.FClipBounds[2] - 4;
				if (CAt1Y >= Self.FClipBounds[3] - 4)
					CAt1Y = Self.FClipBounds[3] - 4;
				if (CAt2Y >= Self.FClipBounds[3] - 4)
					CAt2Y = Self.FClipBounds[3] - 4;
				if (CAt1X <= Self.FClipBounds[0] + 4)
					CAt1X = Self.FClipBounds[0] + 4;
				if (CAt2X <= Self.FClipBounds[0] + 4)
					CAt2X = Self.FClipBounds[0] + 4;
				if (CAt1Y <= Self.FClipBounds[1] + 4)
					CAt1Y = Self.FClipBounds[1] + 4;
				if (CAt2Y <= Self.FClipBounds[1] + 4)
					CAt2Y = Self.FClipBounds[1] + 4;
			}
			switch (BondType)
			{
				case 1:
					CV.MoveTo(CAt1X, CAt1Y);
					CV.LineTo(CAt2X, CAt2Y);
					break;

				case 2:
					// Builds a perpendicular offset: negating one component turns (a, b) into (b,
					// -a) or (-b, a) after the swap below, scaled to about 1.65 pixels. Example: a
					// horizontal bond 20 pixels long gives dx 0 and dy round(-1.65) = -2, so the
					// two lines lie 2 pixels above and below the bond axis.
					dx = CAt2X - CAt1X;
					dy = CAt2Y - CAt1Y;
					if (dx * dy >= 0)
						dx = -dx;
					else
						dy = -dy;
					Len = (float)System.Math.Sqrt(dx * dx + dy * dy);
					if (Len == 0)
					{
						ox = 0;
						dy = 0;
					}
					else
					{
						ox = (int)System.Math.Round(1.65 * dy / Len);
						dy = (int)System.Math.Round(1.65 * dx / Len);
					}
					dx = ox;
					CV.MoveTo(CAt1X + dx, CAt1Y + dy);
					CV.LineTo(CAt2X + dx, CAt2Y + dy);
					CV.MoveTo(CAt1X - dx, CAt1Y - dy);
					CV.LineTo(CAt2X - dx, CAt2Y - dy);
					break;

				case 3:
					dx = CAt2X - CAt1X;
					dy = CAt2Y - CAt1Y;
					if (dx * dy >= 0)
						dx = -dx;
					else
						dy = -dy;
					Len = (float)System.Math.Sqrt(dx * dx + dy * dy);
					if (Len == 0)
					{
						ox = 0;
						dy = 0;
					}
					else
					{
						// The three-line case uses a 3-pixel offset and keeps the centre line, so
						// a horizontal bond gets lines at -3, 0 and +3 pixels.
						ox = (int)System.Math.Round(3.0 * dy / Len);
						dy = (int)System.Math.Round(3.0 * dx / Len);
					}
					dx = ox;
					CV.MoveTo(CAt1X, CAt1Y);
					CV.LineTo(CAt2X, CAt2Y);
					CV.MoveTo(CAt1X + dx, CAt1Y + dy);
					CV.LineTo(CAt2X + dx, CAt2Y + dy);
					CV.MoveTo(CAt1X - dx, CAt1Y - dy);
					CV.LineTo(CAt2X - dx, CAt2Y - dy);
					break;

				case 4:
					// The pen is set back to solid after the dash so that later bonds are not
					// dashed.
					CV.Pen.Width = 1;
					CV.Pen.Style = TPenStyle.psDash;
					CV.MoveTo(CAt1X, CAt1Y);
					CV.LineTo(CAt2X, CAt2Y);
					CV.Pen.Style = TPenStyle.psSolid;
					CV.Pen.Width = 1;
					break;
			}
		}

		/// <summary>
		/// Draws Structure onto CV with the given scale and offsets, all bonds first and then the
		/// atom labels over them. The transform is saved in FTransForm for mouse mapping. The
		/// canvas brush style, pen colour, brush colour, font colour and pen mode are saved on
		/// entry and put back at the end.
		/// </summary>
		internal void DrawMolRaw(TCGDispMode DispMode, double TrafoK, double TrafoDx, double TrafoDy, bool Clip, TCanvas CV)
		{
			int i = default, i2 = default, i3 = default, i4 = default;
			TColor OldPenColor = default, FontColor = default, BrushColor = default;
			TBrushStyle MipbS = default;
			TPenMode PenMode = default;

			FTransForm[0] = TrafoK;
			FTransForm[1] = TrafoDx;
			FTransForm[2] = TrafoDy;
			MipbS = CV.Brush.Style;
			OldPenColor = CV.Pen.Color;
			BrushColor = CV.Brush.Color;
			FontColor = CV.Font.Color;
			PenMode = CV.Pen.Mode;
			CV.Pen.Color = FMolColor;
			CV.Pen.Mode = TPenMode.pmCopy;
			CV.Brush.Style = TBrushStyle.bsClear;
			CV.Font.Color = FMolColor;
			switch (DispMode)
			{
				// Skeleton mode labels only isolated or charged atoms, and the bonds of those
				// atoms are drawn with the hetero-only spacing rules.
				case TCGDispMode.dmSkeleton:
					{
						i2 = 1;
						i3 = Structure.NAtoms;
						i = i2;
						// The do-while runs i from 1 to NAtoms and is skipped entirely when there
						// are no atoms.
						if (i3 >= i)
						{
							i3++;
							do
							{
								if ((Structure.get_NBonds(i) == 0) || (Structure.get_AtCharge(i) != 0))
									DrawConnections(i, true, TCGDispMode.dmHeteroOnly, TrafoK, TrafoDx, TrafoDy, Clip, CV);
								else
									DrawConnections(i, true, DispMode, TrafoK, TrafoDx, TrafoDy, Clip, CV);
								i++;
							} while (i != i3);
						}
						i2 = 1;
						i4 = Structure.NAtoms;
						i = i2;
						if (i4 >= i)
						{
							i4++;
							do
							{
								if ((Structure.get_NBonds(i) == 0) || (Structure.get_AtCharge(i) != 0))
									DispElemSymb(i, TCGDispMode.dmAllAtoms, TrafoK, TrafoDx, TrafoDy, Clip, CV);
								i++;
							} while (i != i4);
						}
						break;
					}

				// Hetero mode labels atoms whose AtNum is not 6, plus isolated and charged atoms.
				case TCGDispMode.dmHeteroOnly:
					{
						i2 = 1;
						i3 = Structure.NAtoms;
						i = i2;
						if (i3 >= i)
						{
							i3++;
							do
							{
								DrawConnections(i, true, DispMode, TrafoK, TrafoDx, TrafoDy, Clip, CV);
								i++;
							} while (i != i3);
						}
						i2 = 1;
						i4 = Structure.NAtoms;
						i = i2;
						if (i4 >= i)
						{
							i4++;
							do
							{
								if ((Structure.get_AtNum(i) != 6) || (Structure.get_NBonds(i) == 0) || (Structure.get_AtCharge(i) != 0))
									DispElemSymb(i, TCGDispMode.dmAllAtoms, TrafoK, TrafoDx, TrafoDy, Clip, CV);
								i++;
							} while (i != i4);
						}
						break;
					}

				// All-atoms and numbers modes label every atom and pass DispMode on, so numbers
				// mode prints indices.
				case TCGDispMode.dmAllAtoms:
				case TCGDispMode.dmNumbers:
					{
						i2 = 1;
						i3 = Structure.NAtoms;
						i = i2;
						if (i3 >= i)
						{
							i3++;
							do
							{
								DrawConnections(i, true, DispMode, TrafoK, TrafoDx, TrafoDy, Clip, CV);
								i++;
							} while (i != i3);
						}
						i2 = 1;
						i3 = Structure.NAtoms;
						i = i2;
						if (i3 >= i)
						{
							i3++;
							do
							{
								DispElemSymb(i, DispMode, TrafoK, TrafoDx, TrafoDy, Clip, CV);
								i++;
							} while (i != i3);
						}
						break;
					}
			}

			CV.Brush.Style = MipbS;
			CV.Pen.Color = OldPenColor;
			CV.Brush.Color = BrushColor;
			CV.Font.Color = FontColor;
			CV.Pen.Mode = PenMode;
		}

		[System.ComponentModel.Browsable(false)]
		public bool DrawUnscaled
		{
			get
			{
				return FDrawAsIs;
			}
			set
			{
				SetDrawAsIs(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool SuppressPaint
		{
			get
			{
				return FSuppressPaint;
			}
			set
			{
				SetSuppressPaint(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public new TAlign Align
		{
			get
			{
				return base.Align;
			}
			set
			{
				base.Align = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TColor ColorBkg
		{
			get
			{
				return FColorBakG;
			}
			set
			{
				SetColorBakG(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TColorScheme ColorScheme
		{
			get
			{
				return FColorScheme;
			}
			set
			{
				SetColorScheme(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TColor ColorStructure
		{
			get
			{
				return FMolColor;
			}
			set
			{
				SetMolColor(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TCGDispMode DisplayMode
		{
			get
			{
				return FDispMode;
			}
			set
			{
				SetDispMode(value);
			}
		}

		public TFont get_Font()
		{
			return base.Font;
		}

		public void set_Font(TFont Value)
		{
			base.Font = Value;
		}

		public new bool stored_Font()
		{
			return base.stored_Font();
		}

		[System.ComponentModel.Browsable(true)]
		public TFrameStyle FrameStyle
		{
			get
			{
				return FFrameStyle;
			}
			set
			{
				SetFrameStyle(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int MaxBondLeng
		{
			get
			{
				return FMaxBondLeng;
			}
			set
			{
				SetMaxbondleng(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)(-1))]
		public new bool ParentFont
		{
			get
			{
				return base.ParentFont;
			}
			set
			{
				base.ParentFont = value;
			}
		}

		[System.ComponentModel.DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public new bool ParentShowHint
		{
			get
			{
				return base.ParentShowHint;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get
			{
				return base.PopupMenu;
			}
			set
			{
				base.PopupMenu = value;
			}
		}

		public bool get_ShowHint()
		{
			return base.ShowHint;
		}

		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}

		public bool get_Visible()
		{
			return base.Visible;
		}

		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public new bool stored_Visible()
		{
			return base.stored_Visible();
		}

		/// <summary>
		/// These accessors forward to the base control's events; each is marked Synchronized, so on
		/// one instance only one of them runs at a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			return base.OnClick;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			base.OnClick = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			return base.stored_OnClick();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			return base.OnDblClick;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			return base.OnMouseMove;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			return base.OnMouseDown;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			return base.OnMouseUp;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMoveOverStructEvent get_OnMoveOverStruct()
		{
			return FOnMMvInChart;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMoveOverStruct(TMoveOverStructEvent Value)
		{
			FOnMMvInChart = Value;
		}

		/// <summary>
		/// Holds a single handler: add replaces whatever was set, and remove clears it only when
		/// the given handler is the one stored.
		/// </summary>
		public event TMoveOverStructEvent OnMoveOverStruct
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnMoveOverStruct(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnMoveOverStruct(), value))
					set_OnMoveOverStruct(null);
			}
		}

		/// <summary>
		/// Handles each mouse move: after the base handling, maps the pixel position back through
		/// FTransForm as x = (XPos - x offset) / scale, finds the closest atom and raises
		/// OnMoveOverStruct. Example: scale 20, x offset 50 and XPos 150 give x 5.
		/// </summary>
		[MessageMethod(Borland.Vcl.Units.Messages.WM_MOUSEMOVE)]
		public virtual void WMMoveOverStruct(ref TWMMouse Message)
		{
			int ClosestAtom = default;
			double Dist = default;
			double x = default, y = default;

			base.WMMouseMove(ref Message);
			x = (Message.XPos - FTransForm[1]) / FTransForm[0];
			y = (Message.YPos - FTransForm[2]) / FTransForm[0];
			Structure.FindClosestAtom(x, y, 0.0, ref ClosestAtom, ref Dist);
			MoveOverStruct(ClosestAtom, Dist, Borland.Vcl.Units.Forms.KeysToShiftState((ushort)Message.Keys), x, y);
		}
	}
}
