/*
 * Holds one molecular formula as parallel per-element arrays of atomic number, mass number and
 * count, fills them by parsing text, derives masses from them, and paints them as a control with
 * raised mass numbers and lowered counts. Text enters through SetMolFormula or ScanMolFormula,
 * which handle parenthesised groups, or through ReadFromString; all of them are built on
 * ScanNextFormPart. A formula search needs InitFindFormula first, to store the target mass, the
 * tolerance and the per-element count bounds. FindFormulaNominalMass or FindFormulaExactMass then
 * walk the count combinations downward from the upper bounds and copy the first plausible match
 * into the displayed arrays. Nearly every change of state ends in Paint, or in Invalidate when the
 * control is transparent.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using CData = GARLETOR_CData.Units.GARLETOR_CData;

namespace FenraVex
{
	/// <summary>
	/// A graphic control whose formula arrays all have 20 slots, set in the constructor, which
	/// limits how many elements parsing, display and search can hold.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("FenraVex")]
	public class TMolForm: TGraphicControl
	{
		internal TAlignment FAlignment;
		internal TColor FColorBkg;
		internal TColor FColorTxt;
		/// <summary>
		/// Number of used slots in FAtNum, FAtWgt and FAtCnt; public indexes run from 1 to this
		/// value.
		/// </summary>
		internal int FBFLeng;
		/// <summary>
		/// Counts being tried by the formula search, one per position of FHighBForm;
		/// AdvancePermutation steps it and FindFormulaIntern and IsPlausibleFormula read it.
		/// </summary>
		internal int[] FPermutCnt;
		/// <summary>
		/// Target mass of the search; FTolBForm is the allowed absolute difference, used only by
		/// the exact-mass search.
		/// </summary>
		internal double FMassBForm;
		internal double FTolBForm;
		internal bool FUseDeuterium;
		internal bool FShowAsText;
		internal bool FTransparent;
		/// <summary>
		/// Raw text last given to SetMolFormula; it is painted unchanged when FShowAsText is set,
		/// and otherwise the arrays are painted.
		/// </summary>
		internal string FFormulStr;
		/// <summary>
		/// Per-slot atomic number, mass number and count, stored as bytes, so each value is 0 to
		/// 255.
		/// </summary>
		internal byte[] FAtNum;
		internal byte[] FAtWgt;
		internal byte[] FAtCnt;
		internal TIsotVisib FIsotVis;
		/// <summary>
		/// Lower and upper count bounds for the search; both must list the same elements in the
		/// same order, because AdvancePermutation pairs them by position.
		/// </summary>
		internal TFormulaRec FLowBForm;
		internal TFormulaRec FHighBForm;

		/// <summary>
		/// Builds the text of one element, where AtNum is the count. Outside atomic numbers 1 to
		/// 103, or with a count below 1, every part stays empty and the result is "". Format 1 puts
		/// the mass number first; any other format gives symbol and count only. Example: AtNr 6,
		/// AtWt 13, AtNum 2 gives "C2" in format 0 and "13C2" in format 1. A count of 1 is left
		/// out, and hydrogen of mass 2 uses the symbol "D".
		/// </summary>
		internal string ChemElem(int AtNr, int AtWt, int AtNum, byte Format)
		{
			string result;
			string SymbStr = "";
			string NumbStr = "";
			string WgtStr = "";
			if (AtNr >= 1 && AtNr <= 103 && AtNum >= 1)
			{
				SymbStr = LimitLength(CData.CElemSymb(AtNr), 10);
				if (AtNr == 1 && AtWt == 2)
					SymbStr = "D";
				if (AtNum > 1)
					NumbStr = LimitLength(Borland.Vcl.Units.SysUtils.IntToStr(AtNum), 10);
				WgtStr = LimitLength(Borland.Vcl.Units.SysUtils.IntToStr(AtWt), 10);
			}
			switch (Format)
			{
				case 0: 
					result = SymbStr + NumbStr;
					break;
				case 1: 
					result = WgtStr + SymbStr + NumbStr;
					break;
				default: 
					result = SymbStr + NumbStr;
					break;
			}
			return result;
		}

		/// <summary>
		/// Returns "" for null and cuts longer strings to maxLen characters.
		/// </summary>
		private static string LimitLength(string s, int maxLen)
		{
			if (s == null)
				return "";
			if (s.Length > maxLen)
				return s.Substring(0, maxLen);
			return s;
		}

		/// <summary>
		/// Tests the current FPermutCnt combination, then advances, until a combination matches and
		/// passes IsPlausibleFormula or AdvancePermutation reports the end. Nominal mode compares
		/// the sum of weight times count with the rounded target: weights 12 and 1 with counts 1
		/// and 4 give 16, which matches 16.03. Exact mode needs the table exact mass to lie within
		/// FTolBForm of the target. A match replaces the displayed arrays and FBFLeng.
		/// </summary>
		internal bool FindFormulaIntern(bool IntMass, bool CheckPlausibility)
		{
			bool result;
			int AtomMass;
			double PartMass;
			bool FindForm;
			PlausibilityOptions x;
			x.CheckPlausibility = CheckPlausibility;

			FindForm = false;
			if (IntMass)
			{
				AtomMass = (int) checked((long) Math.Round(FMassBForm));
				do
				{
					PartMass = 0;
					for (int i = 1, stop = FHighBForm.FLeng; i <= stop; i++)
						PartMass = PartMass + FHighBForm.AtWgt[i - 1] * FPermutCnt[i - 1];
					if (PartMass == AtomMass)
					{
						// Only combinations with the right mass are checked against the
						// plausibility rule.
						bool OK = IsPlausibleFormula(this, ref x);
						if (OK)
						{
							FindForm = true;
							FBFLeng = FHighBForm.FLeng;
							for (int ic = 1, stop = FHighBForm.FLeng; ic <= stop; ic++)
							{
								FAtNum[ic - 1] = FHighBForm.AtNum[ic - 1];
								FAtWgt[ic - 1] = FHighBForm.AtWgt[ic - 1];
								FAtCnt[ic - 1] = (byte) FPermutCnt[ic - 1];
							}
						}
					}
				} while (!(FindForm | (!AdvancePermutation(this))));
				result = FindForm;
			}
			else
			{
				FindForm = false;
				do
				{
					double ExactMass = default(double);
					for (int i = 1, stop = FHighBForm.FLeng; i <= stop; i++)
						ExactMass = ExactMass + CData.ExactAtWeight(FHighBForm.AtNum[i - 1]) * FPermutCnt[i - 1];
					// The exact mass comes from the table by atomic number, so the mass numbers in
					// FHighBForm.AtWgt play no part in this mode.
					if (Math.Abs(ExactMass - FMassBForm) < FTolBForm)
					{
						bool OK = IsPlausibleFormula(this, ref x);
						if (OK)
						{
							FindForm = true;
							FBFLeng = FHighBForm.FLeng;
							for (int ic = 1, stop = FHighBForm.FLeng; ic <= stop; ic++)
							{
								FAtNum[ic - 1] = FHighBForm.AtNum[ic - 1];
								FAtWgt[ic - 1] = FHighBForm.AtWgt[ic - 1];
								FAtCnt[ic - 1] = (byte) FPermutCnt[ic - 1];
							}
						}
					}
				} while (!(FindForm | (!AdvancePermutation(this))));
				result = FindForm;
			}
			// The control repaints whether or not a formula was found.
			if (FTransparent)
				Invalidate();
			else
				Paint();
			return result;
		}

		/// <summary>
		/// Returns the mass-prefixed text of AsString(1), not FFormulStr; for the default water
		/// formula this is "1H2 16O ", which ScanMolFormula reads back into the same arrays.
		/// </summary>
		internal string GetMolFormula()
		{
			return AsString(1);
		}

		/// <summary>
		/// Indexes are 1-based; indexes outside 1 to FBFLeng give 0, and the setters ignore them.
		/// </summary>
		internal int GetAtNum(int idx)
		{
			int result;
			if (idx >= 1 && idx <= FBFLeng)
				result = FAtNum[idx - 1];
			else
				result = 0;
			return result;
		}

		/// <summary>
		/// Also ignores atomic numbers outside 1 to 103, the range that ChemElem and the parser
		/// accept.
		/// </summary>
		internal void SetAtNum(int idx, int value)
		{
			if (idx >= 1 && idx <= FBFLeng && value >= 1 && value <= 103)
				FAtNum[idx - 1] = (byte) value;
		}

		internal int GetAtWgt(int idx)
		{
			int result;
			if (idx >= 1 && idx <= FBFLeng)
				result = FAtWgt[idx - 1];
			else
				result = 0;
			return result;
		}

		internal void SetAtWgt(int idx, int value)
		{
			if (idx >= 1 && idx <= FBFLeng)
				FAtWgt[idx - 1] = (byte) value;
		}

		internal int GetAtCnt(int idx)
		{
			int result;
			if (idx >= 1 && idx <= FBFLeng)
				result = FAtCnt[idx - 1];
			else
				result = 0;
			return result;
		}

		internal void SetAtCnt(int idx, int value)
		{
			if (idx >= 1 && idx <= FBFLeng)
				FAtCnt[idx - 1] = (byte) value;
		}

		internal void SetAlignment(TAlignment value)
		{
			if (value != FAlignment)
			{
				FAlignment = value;
				if (FTransparent)
					Invalidate();
				else
					Paint();
			}
		}

		/// <summary>
		/// This setter and SetColorTxt call Paint directly in either mode.
		/// </summary>
		internal void SetColorBkg(TColor Value)
		{
			if (Value != FColorBkg)
			{
				FColorBkg = Value;
				Paint();
			}
		}

		internal void SetColorTxt(TColor Value)
		{
			if (Value != FColorTxt)
			{
				FColorTxt = Value;
				Paint();
			}
		}

		/// <summary>
		/// Accepts only 1 to 20; slots are not cleared, so making the length larger exposes
		/// whatever the arrays held in those slots.
		/// </summary>
		internal void SetNumAtoms(int Value)
		{
			if (Value <= 20 && Value >= 1)
				FBFLeng = Value;
		}

		internal int GetNumAtoms()
		{
			return FBFLeng;
		}

		internal void SetIsotVis(TIsotVisib x)
		{
			if (x != FIsotVis)
			{
				FIsotVis = x;
				if (FTransparent)
					Invalidate();
				else
					Paint();
			}
		}

		/// <summary>
		/// Keeps the raw text for ShowAsText display, then parses it into the arrays;
		/// ScanMolFormula resets FBFLeng itself and repaints, and this method then repaints again.
		/// </summary>
		internal void SetMolFormula(string x)
		{
			FFormulStr = x;
			FBFLeng = 0;
			ScanMolFormula(x);
			if (FTransparent)
				Invalidate();
			else
				Paint();
		}

		internal void SetShowAsText(bool x)
		{
			if (x != FShowAsText)
			{
				FShowAsText = x;
				if (FTransparent)
					Invalidate();
				else
					Paint();
			}
		}

		internal void SetTransparent(bool x)
		{
			if (x != FTransparent)
			{
				FTransparent = x;
				if (FTransparent)
					Invalidate();
				else
					Paint();
			}
		}

		internal void SetUseDeuter(bool x)
		{
			if (x != FUseDeuterium)
			{
				FUseDeuterium = x;
				if (FTransparent)
					Invalidate();
				else
					Paint();
			}
		}

		/// <summary>
		/// Draws only when the control is visible or at design time. The control's Height is set to
		/// twice the height of "M" at the small size, where small is 1 + round(0.8 × normal), so
		/// size 10 gives 9. Text goes into bmpText and, in black on white, into bmpMask. Both are
		/// twice the control width, so alignment can crop a formula that is too wide. xPos tracks
		/// the drawn width.
		/// </summary>
		protected internal override void Paint()
		{
			// 16 = design time state
			if (Visible || ((int) TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0)
			{
				int xPos;
				string symb;
				TColor bkgColor;
				Canvas.Font = Font;
				int normalSize = Canvas.Font.Size;
				int smallSize = (int) (1 + Math.Round(0.8 * normalSize));
				Canvas.Font.Size = smallSize;
				Height = 2 * Canvas.TextHeight("M");
				Canvas.Font.Size = normalSize;
				var bmpOut = new TBitmap();
				bmpOut.Width = Width;
				bmpOut.Height = Height;
				var bmpText = new TBitmap();
				bmpText.Width = 2 * Width;
				bmpText.Height = Height;
				var bmpMask = new TBitmap();
				bmpMask.Width = 2 * Width;
				bmpMask.Height = Height;
				if (FTransparent)
					bkgColor = TColor.clBlack;
				else
					bkgColor = FColorBkg;
				bmpOut.Canvas.Font = Font;
				bmpOut.Canvas.Brush.Color = bkgColor;
				bmpOut.Canvas.Pen.Color = bkgColor;
				bmpOut.Canvas.Rectangle(0, 0, bmpOut.Width, bmpOut.Height);
				bmpText.Canvas.Font = Font;
				bmpText.Canvas.Brush.Color = bkgColor;
				bmpText.Canvas.Pen.Color = bkgColor;
				bmpText.Canvas.Rectangle(0, 0, 2 * bmpOut.Width, bmpOut.Height);
				bmpText.Canvas.Font.Color = FColorTxt;
				bmpMask.Canvas.Font = Font;
				bmpMask.Canvas.Brush.Color = TColor.clWhite;
				bmpMask.Canvas.Pen.Color = TColor.clWhite;
				bmpMask.Canvas.Rectangle(0, 0, 2 * bmpOut.Width, bmpOut.Height);
				bmpMask.Canvas.Font.Color = TColor.clBlack;
				xPos = 1;
				if (FShowAsText)
				{
					// The raw text is drawn in one run at the symbol height, with no raised or
					// lowered parts.
					bmpText.Canvas.TextOut(xPos, bmpOut.Height / 5, FFormulStr);
					bmpMask.Canvas.TextOut(xPos, bmpOut.Height / 5, FFormulStr);
					xPos = xPos + bmpText.Canvas.TextWidth(FFormulStr);
				}
				else
				{
					for (int i = 1, stop = FBFLeng; i <= stop; i++)
					{
						// Slots with a count of 0 are skipped entirely.
						if (FAtCnt[i - 1]>0U)
						{
							// Hydrogen of mass 2 shown as "D" never gets a mass number.
							if (!FUseDeuterium || FAtWgt[i - 1] != 2 || FAtNum[i - 1] != 1)
								switch (FIsotVis==TIsotVisib.ivSpecial)
								{
									case true:
										if (FAtWgt[i - 1] != CData.IntAtWeight(FAtNum[i - 1]))
										{
											bmpText.Canvas.Font.Size = smallSize;
											// Mass numbers are raised to y 0 in the small font.
											bmpText.Canvas.TextOut(xPos, 0, Borland.Vcl.Units.SysUtils.IntToStr(FAtWgt[i - 1]));
											bmpMask.Canvas.Font.Size = smallSize;
											bmpMask.Canvas.TextOut(xPos, 0, Borland.Vcl.Units.SysUtils.IntToStr(FAtWgt[i - 1]));
											bmpMask.Canvas.Font.Size = normalSize;
											xPos = xPos + bmpText.Canvas.TextWidth(Borland.Vcl.Units.SysUtils.IntToStr(FAtWgt[i - 1]));
											bmpText.Canvas.Font.Size = normalSize;
										}
										break;
									default:
										if (FIsotVis==TIsotVisib.ivAlways)
										{
											bmpText.Canvas.Font.Size = smallSize;
											bmpText.Canvas.TextOut(xPos, 0, Borland.Vcl.Units.SysUtils.IntToStr(FAtWgt[i - 1]));
											bmpMask.Canvas.Font.Size = smallSize;
											bmpMask.Canvas.TextOut(xPos, 0, Borland.Vcl.Units.SysUtils.IntToStr(FAtWgt[i - 1]));
											bmpMask.Canvas.Font.Size = normalSize;
											xPos = xPos + bmpText.Canvas.TextWidth(Borland.Vcl.Units.SysUtils.IntToStr(FAtWgt[i - 1]));
											bmpText.Canvas.Font.Size = normalSize;
										}
										break;
								}
							if (FUseDeuterium && FAtWgt[i - 1] == 2 && FAtNum[i - 1] == 1)
								symb = "D";
							else
								symb = CData.CElemSymb(FAtNum[i - 1]);
							bmpText.Canvas.TextOut(xPos, bmpOut.Height / 5, symb);
							bmpMask.Canvas.TextOut(xPos, bmpOut.Height / 5, symb);
							xPos = xPos + bmpText.Canvas.TextWidth(symb);
							// Counts of 1 are not written; larger counts are lowered, to Height/4
							// + smallSize.
							if (FAtCnt[i - 1] > 1U)
							{
								bmpText.Canvas.Font.Size = smallSize;
								bmpText.Canvas.TextOut(xPos, bmpOut.Height / 4 + smallSize, Borland.Vcl.Units.SysUtils.IntToStr(FAtCnt[i - 1]));
								bmpMask.Canvas.Font.Size = smallSize;
								bmpMask.Canvas.TextOut(xPos, bmpOut.Height / 4 + smallSize, Borland.Vcl.Units.SysUtils.IntToStr(FAtCnt[i - 1]));
								bmpMask.Canvas.Font.Size = normalSize;
								xPos = xPos + bmpText.Canvas.TextWidth(Borland.Vcl.Units.SysUtils.IntToStr(FAtCnt[i - 1]));
								bmpText.Canvas.Font.Size = normalSize;
							}
						}
					}
				}
				// Source and destination start at x 1, where drawing began, and span xPos.
				var srcRect = new TRect();
				srcRect.Left = 1;
				srcRect.Top = 1;
				srcRect.Right = xPos;
				srcRect.Bottom = bmpOut.Height;
				var dstRect = new TRect();
				dstRect.Left = 1;
				dstRect.Top = 1;
				dstRect.Right = xPos;
				dstRect.Bottom = bmpOut.Height;
				switch (FAlignment)
				{
					case TAlignment.taLeftJustify: 
						bmpOut.Canvas.CopyRect(dstRect, bmpText.Canvas, srcRect);
						break;
					case TAlignment.taCenter: 
						// Centring a formula wider than the control keeps its middle: with xPos
						// 150 and width 120, source columns 15 to 135 land on destination columns
						// 0 to 120.
						if (xPos > bmpOut.Width)
						{
							srcRect.Left = (xPos - bmpOut.Width) / 2;
							srcRect.Right = srcRect.Left + bmpOut.Width;
							xPos = bmpOut.Width;
						}
						dstRect.Left = (bmpOut.Width - xPos) / 2;
						dstRect.Top = 1;
						dstRect.Right = dstRect.Left + xPos;
						dstRect.Bottom = bmpOut.Height;
						bmpOut.Canvas.CopyRect(dstRect, bmpText.Canvas, srcRect);
						break;
					case TAlignment.taRightJustify: 
						// Right alignment of a formula that is too wide keeps its rightmost
						// bmpOut.Width columns.
						if (xPos > bmpOut.Width)
						{
							srcRect.Left = xPos - bmpOut.Width;
							srcRect.Right = xPos;
							xPos = bmpOut.Width;
						}
						dstRect.Left = bmpOut.Width - xPos;
						dstRect.Top = 1;
						dstRect.Right = bmpOut.Width;
						dstRect.Bottom = bmpOut.Height;
						bmpOut.Canvas.CopyRect(dstRect, bmpText.Canvas, srcRect);
						break;
				}
				if (FTransparent)
				{
					// Transparent drawing: AND with the mask (white around black text), then OR
					// with bmpOut (black around coloured text). This keeps the screen where there
					// is no text and paints the text colour where there is text.
					Canvas.CopyMode = 0x008800C6; // SRCAND
					// The mask uses the same aligned rectangles, so it lines up with the text
					// placed in bmpOut.
					Canvas.CopyRect(dstRect, bmpMask.Canvas, srcRect);
					Canvas.CopyMode = 0x00EE0086; // SRCPAINT
					Canvas.Draw(0, 0, bmpOut);
					Canvas.CopyMode = 0x00CC0020; // SRCCOPY
				}
				else
				{
					Canvas.CopyMode = 0x00CC0020; // SRCCOPY
					Canvas.Draw(0, 0, bmpOut);
				}
				// The three bitmaps are temporary and are created and freed on each paint.
				bmpOut.Free();
				bmpText.Free();
				bmpMask.Free();
			}
		}

		/// <summary>
		/// Copying to another TMolForm is handed to that target's Assign; other targets use the
		/// inherited AssignTo.
		/// </summary>
		protected internal override void AssignTo(System.MarshalByRefObject Dest)
		{
			if (Dest is TMolForm)
				((TPersistent) Dest).Assign(this);
			else
				base.AssignTo(Dest);
		}

		/// <summary>
		/// The control starts as water: slot 1 is hydrogen of mass 1 with count 2, slot 2 is oxygen
		/// of mass 16 with count 1, and FFormulStr is "H2O". NominalMolWgt therefore gives 2 + 16 =
		/// 18. The default search tolerance is 0.05.
		/// </summary>
		public TMolForm(Component AOwner): base(AOwner)
		{
			FPermutCnt = new int[20];
			FAtNum = new byte[20];
			FAtWgt = new byte[20];
			FAtCnt = new byte[20];
			FLowBForm.__Initialize__();
			FHighBForm.__Initialize__();
			Width = 120;
			Height = 28;
			FAlignment = TAlignment.taCenter;
			FColorTxt = 0;
			FColorBkg = unchecked((TColor) (-16777201)); // clBtnFace
			FMassBForm = 0.0D;
			FTolBForm = 0.05D;
			FBFLeng = 2;
			FAtNum[1 - 1] = 1;
			FAtWgt[1 - 1] = 1;
			FAtCnt[1 - 1] = 2;
			FAtNum[2 - 1] = 8;
			FAtWgt[2 - 1] = 16;
			FAtCnt[2 - 1] = 1;
			FIsotVis = TIsotVisib.ivSpecial;
			FUseDeuterium = true;
			FFormulStr = "H2O";
			FShowAsText = false;
			FTransparent = false;
		}

		/// <summary>
		/// Disposed_ makes sure base.Destroy runs at most once over repeated calls.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Joins the ChemElem text of each slot, each followed by a space, and gives "" when
		/// FBFLeng is 0 or above 20. Format 0 of the default formula gives "H2 O ".
		/// </summary>
		public string AsString(int fmt)
		{
			int i, stop;
			string s = "";
			if (FBFLeng > 0 && FBFLeng <= 20)
				for (i = 1, stop = FBFLeng; i <= stop; i++)
					s = s + ChemElem(FAtNum[i - 1], FAtWgt[i - 1], FAtCnt[i - 1], (byte) fmt) + " ";
			return s;
		}

		/// <summary>
		/// Multiplies the table weight for each atomic number by the count; the slot's mass number
		/// is ignored, so a hydrogen slot of mass 2 weighs the same as one of mass 1.
		/// </summary>
		public double ChemMolWgt()
		{
			int i, stop;

			double ChemMolWgtTemp = 0.0D;
			for (i = 1, stop = FBFLeng; i <= stop; i++)
				ChemMolWgtTemp = ChemMolWgtTemp + CData.ChemAtWeight(FAtNum[i - 1]) * (uint) FAtCnt[i - 1];
			return ChemMolWgtTemp;
		}

		/// <summary>
		/// Zeros all 20 slots, not just the used ones, and empties the raw text.
		/// </summary>
		public void Clear()
		{
			FFormulStr = "";
			FBFLeng = 0;
			for (int i = 1; i <= 20; i++)
			{
				FAtNum[i - 1] = 0;
				FAtWgt[i - 1] = 0;
				FAtCnt[i - 1] = 0;
			}
			if (FTransparent)
				Invalidate();
			else
				Paint();
		}

		/// <summary>
		/// Like ChemMolWgt, this takes the table exact mass by atomic number and ignores the slot's
		/// mass number.
		/// </summary>
		public double ExactMolWgt()
		{
			int i, stop;

			double ExactMolWgtTemp = 0.0D;
			for (i = 1, stop = FBFLeng; i <= stop; i++)
				ExactMolWgtTemp = ExactMolWgtTemp + CData.ExactAtWeight(FAtNum[i - 1]) * (uint) FAtCnt[i - 1];
			return ExactMolWgtTemp;
		}

		/// <summary>
		/// Uses the mass numbers stored in the slots, so isotopes change the result: D2O gives 2×2
		/// + 16 = 20.
		/// </summary>
		public int NominalMolWgt()
		{
			int i, stop;

			int NominalMolWgtTemp = 0;
			for (i = 1, stop = FBFLeng; i <= stop; i++)
				NominalMolWgtTemp = NominalMolWgtTemp + FAtWgt[i - 1] * FAtCnt[i - 1];
			return NominalMolWgtTemp;
		}

		/// <summary>
		/// A state machine that reads one formula part of the form [mass
		/// number][separator]Symbol[separator][count] starting at index (1-based). On return, index
		/// points at the character that ended the part. A symbol is a capital letter and the lower-case
		/// letters after it, matched to the element table without regard to case. The result is false when no symbol was read or it
		/// matched no element from 1 to 103. Returns: AtWt is NumBef, or the default integer weight
		/// (2 for "D"); AtNum is the count, 1 if none was given. Example: "13C2" gives AtNr 6, AtWt
		/// 13, AtNum 2.
		/// </summary>
		public bool ScanNextFormPart(string Instring, ref int index, ref int AtNr, ref int AtWt, ref int AtNum)
		{
			char ch;
			FormPartPhase NextPosition, Position;
			bool OK;
			int NumBef, Num2ndA;
			string S;
			InputData input;
			input.Instring = Instring;
			NumBef = 0;
			Num2ndA = 0;
			S = "";
			Position = FormPartPhase.phLeadC;
			// ReadNextChar increments before it reads, so stepping back one makes the first read
			// return the character at the start index. The same pre-increment leaves index on the
			// character that ended the part.
			index--;
			do
			{
				ch = ReadNextChar(ref input, ref index);
				// End of text and either parenthesis end the part at once, leaving index on the
				// parenthesis for ScanMolFormula to handle.
				if ((new char[3]{'\0', ')', '('}.Contains(ch)))
					Position = FormPartPhase.phEnd;
				switch (Position)
				{
					case FormPartPhase.phLeadC: 
						// The ranges '0' to ':' and 'A' to '[' test for a digit and for a capital
						// letter.
						if (ch >= '0' && ch < ':')
						{
							NumBef = NumBef * 10 + ch - '0';
							Position = FormPartPhase.ph1stNum;
						}
						if (ch >= 'A' && ch < '[')
						{
							S = S + ch;
							Position = FormPartPhase.phAtSymb;
						}
						break;
					case FormPartPhase.ph1stNum: 
						if (ch >= 'A' && ch < '[')
						{
							Position = FormPartPhase.phAtSymb;
							S = S + ch;
						}
						if (ch >= '0' && ch < ':')
							NumBef = NumBef * 10 + ch - '0';
						if ((new char[3]{' ', ',', '.'}.Contains(ch)))
							Position = FormPartPhase.ph1stInter;
						break;
					case FormPartPhase.ph1stInter: 
						if (ch >= 'A' && ch < '[')
						{
							Position = FormPartPhase.phAtSymb;
							S = S + ch;
						}
						// A digit after a separator, with no symbol read yet, ends the part with S
						// empty, so the result is false.
						if (ch >= '0' && ch < ':')
							Position = FormPartPhase.phEnd;
						break;
					case FormPartPhase.phAtSymb: 
						// A lower-case letter continues the symbol; a capital begins the next part.
						if (ch >= 'a' && ch <= 'z')
							S = S + ch;
						if (ch >= 'A' && ch < '[')
							Position = FormPartPhase.phEnd;
						if (ch >= '0' && ch < ':')
						{
							Num2ndA = Num2ndA * 10 + ch - '0';
							Position = FormPartPhase.ph2ndNum;
						}
						// A separator after the symbol waits for a count, while a separator inside
						// the count ends the part.
						if ((new char[3]{' ', ',', '.'}.Contains(ch)))
							Position= FormPartPhase.ph2ndInter;
						break;
					case FormPartPhase.ph2ndInter: 
						if (ch >= 'A' && ch < '[')
							Position = FormPartPhase.phEnd;
						if (ch >= '0' && ch < ':')
						{
							Num2ndA = Num2ndA * 10 + ch - '0';
							Position = FormPartPhase.ph2ndNum;
						}
						break;
					case FormPartPhase.ph2ndNum: 
						if (ch >= 'A' && ch < '[')
							Position = FormPartPhase.phEnd;
						if (ch >= '0' && ch < ':')
							Num2ndA = Num2ndA * 10 + ch - '0';
						if ((new char[3]{' ', ',', '.'}.Contains(ch)))
							Position= FormPartPhase.phEnd;
						break;
				}
				NextPosition = Position;
			}
			while (!(NextPosition == FormPartPhase.phEnd));
			OK = false;
			AtNr = 0;
			// AtWt and AtNum are written only on success; on failure they keep the caller's
			// values.
			if (S != null && S.Length > 0)
			{
				// "D" is checked before the table and maps to hydrogen; other symbols are compared
				// without regard to case against elements 1 to 103 in order.
				if (string.CompareOrdinal(S, "D") == 0)
				{
					OK = true;
					AtNr = 1;
				}
				else
				{
					do
					{
						AtNr++;
						if (string.CompareOrdinal(Borland.Vcl.Units.SysUtils.UpperCase(S), Borland.Vcl.Units.SysUtils.UpperCase(CData.CElemSymb(AtNr))) == 0)
							OK = true;
					}
					while (!(OK || AtNr >= 103));
				}
				if (OK)
				{
					if (NumBef == 0)
					{
						if (string.CompareOrdinal(S, "D") == 0)
							AtWt = 2;
						else
							AtWt = CData.IntAtWeight(AtNr);
					}
					else
						AtWt = NumBef;
					if (Num2ndA == 0)
						AtNum = 1;
					else
						AtNum = Num2ndA;
				}
			}
			return OK;
		}

		/// <summary>
		/// The default indexer, exposed under the name AtNum, follows the same 1-based rule as
		/// GetAtNum.
		/// </summary>
		[IndexerName("AtNum")]
		[Browsable(false)]
		public int this[int idx]
		{
			get
			{
				return GetAtNum(idx);
			}
			set
			{
				SetAtNum(idx, value);
			}
		}

		public int get_AtWgt(int idx)
		{
			return GetAtWgt(idx);
		}

		public void set_AtWgt(int idx, int value)
		{
			SetAtWgt(idx, value);
		}

		public int get_AtCnt(int idx)
		{
			return GetAtCnt(idx);
		}

		public void set_AtCnt(int idx, int value)
		{
			SetAtCnt(idx, value);
		}

		[Browsable(false)]
		public int NumAtoms
		{
			get
			{
				return GetNumAtoms();
			}
			set
			{
				SetNumAtoms(value);
			}
		}

		public void ShowIt()
		{
			if (FTransparent)
				Invalidate();
			else
				Paint();
		}

		/// <summary>
		/// Reads parts left to right from index 1 and stops at the first part that fails. There is
		/// no group handling: a parenthesis gives a part with no symbol, so reading stops there.
		/// FFormulStr is not changed.
		/// </summary>
		public void ReadFromString(string Instring)
		{
			bool R;
			int index;
			int AtomNum = 0;
			int AtomWgt = 0;
			int AtomCount = 0;

			index = 1;
			FBFLeng = 0;
			do
			{
				R = ScanNextFormPart(Instring, ref index, ref AtomNum, ref AtomWgt, ref AtomCount);
				if (R && AtomCount > 0)
				{
					FBFLeng++;
					FAtNum[FBFLeng - 1] = (byte) AtomNum;
					FAtWgt[FBFLeng - 1] = (byte) AtomWgt;
					FAtCnt[FBFLeng - 1] = (byte) AtomCount;
				}
			}
			while (R);
			if (FTransparent)
				Invalidate();
			else
				Paint();
		}

		public bool FindFormulaNominalMass(bool CheckPlausibility)
		{
			return FindFormulaIntern(true, CheckPlausibility);
		}

		public bool FindFormulaExactMass(bool CheckPlausibility)
		{
			return FindFormulaIntern(false, CheckPlausibility);
		}

		/// <summary>
		/// Stores the target and the bounds, and starts FPermutCnt at the upper counts so the
		/// search counts down from HighF; the method always returns true.
		/// </summary>
		public bool InitFindFormula(double mass, double tol, TFormulaRec LowF, TFormulaRec HighF)
		{
			bool result = false;
			HighF.CloneArrays();
			LowF.CloneArrays();
			FMassBForm = mass;
			FTolBForm = tol;
			FLowBForm = LowF;
			FLowBForm.CloneArrays();
			FHighBForm = HighF;
			FHighBForm.CloneArrays();
			for (int i = 1, stop = FHighBForm.FLeng; i <= stop; i++)
				FPermutCnt[i - 1] = FHighBForm.AtCnt[i - 1];
			result = true;
			return result;
		}

		/// <summary>
		/// On '(' the number after the matching ')' becomes a multiplier for the parts that follow.
		/// On reaching that ')' the multiplier goes back to 1 and the index is passed to
		/// ScanDecimal again, so parsing goes on after the group's number. Example: "Ca(OH)2" gives
		/// Ca 1, O 2, H 2. Groups do not nest, since the first ')' resets the multiplier. Parsing
		/// stops at the first part that ScanNextFormPart rejects.
		/// </summary>
		public void ScanMolFormula(string mform)
		{
			bool RC;
			int mul, ip1;

			mul = 1;
			int ic = 1;
			FBFLeng = 0;
			RC = true;
			while (RC && ic <= (mform == null ? 0 : mform.Length))
			{
				if (mform[ic - 1] == '(')
				{
					ip1 = ic;
					// If no ')' follows, ip1 stops on the last character and mul keeps its
					// previous value.
					while (ip1<mform.Length&&mform[ip1-1] != ')')
						ip1++;
					if (mform[ip1 - 1] == ')')
					{
						ip1++;
						mul = ip1 <= mform.Length ? GarveVan.Units.GarveVan.ScanDecimal(mform, ref ip1) : 0;
						// A group with no count after it counts once, as a part with no count does.
						if (mul == 0)
							mul = 1;
					}
					ic++;
				}
				else
					if (mform[ic - 1] == ')')
					{
						mul = 1;
						ic++;
						if (ic <= mform.Length)
							GarveVan.Units.GarveVan.ScanDecimal(mform, ref ic);
					}
					else
					{
						int ei = default(int), weight = default(int), flen2 = default(int);
						RC = ScanNextFormPart(mform, ref ic, ref ei, ref weight, ref flen2);
						if (RC)
						{
							FBFLeng++;
							FAtNum[FBFLeng - 1] = (byte) ei;
							FAtWgt[FBFLeng - 1] = (byte) weight;
							FAtCnt[FBFLeng - 1] = (byte) (flen2 * mul);
						}
					}
			}
			if (FTransparent)
				Invalidate();
			else
				Paint();
		}

		[Browsable(true)]
		public TColor ColorBkg
		{
			get
			{
				return FColorBkg;
			}
			set
			{
				SetColorBkg(value);
			}
		}

		[Browsable(true)]
		public TColor ColorTxt
		{
			get
			{
				return FColorTxt;
			}
			set
			{
				SetColorTxt(value);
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

		public bool stored_Font()
		{
			return base.stored_Font();
		}

		[Browsable(true)]
		public TIsotVisib IsotopeVis
		{
			get
			{
				return FIsotVis;
			}
			set
			{
				SetIsotVis(value);
			}
		}

		/// <summary>
		/// Reading gives the mass-prefixed text of GetMolFormula, not the text that was written.
		/// </summary>
		[Browsable(true)]
		public string MolFormula
		{
			get
			{
				return GetMolFormula();
			}
			set
			{
				SetMolFormula(value);
			}
		}

		[DefaultValue((short)-1)]
		[Browsable(true)]
		public bool ParentFont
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

		[DefaultValue((short)-1)]
		[Browsable(true)]
		public bool ParentShowHint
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

		[Browsable(true)]
		public bool ShowAsText
		{
			get
			{
				return FShowAsText;
			}
			set
			{
				SetShowAsText(value);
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

		public bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}

		/// <summary>
		/// Decides whether the setters redraw through Invalidate or through a direct Paint.
		/// </summary>
		[Browsable(true)]
		public bool Transparent
		{
			get
			{
				return FTransparent;
			}
			set
			{
				SetTransparent(value);
			}
		}

		[Browsable(true)]
		public bool UseDeuterium
		{
			get
			{
				return FUseDeuterium;
			}
			set
			{
				SetUseDeuter(value);
			}
		}

		public bool get_Visible()
		{
			return base.Visible;
		}

		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public bool stored_Visible()
		{
			return base.stored_Visible();
		}

		[Browsable(true)]
		public TAlignment Alignment
		{
			get
			{
				return FAlignment;
			}
			set
			{
				SetAlignment(value);
			}
		}

		/// <summary>
		/// Synchronized makes each event accessor lock on the control instance.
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
		public bool stored_OnClick()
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

		/// <summary>
		/// Forces the static constructor of the FenraVex unit type to run before this class is
		/// used.
		/// </summary>
		static TMolForm()
		{
			RuntimeHelpers.RunClassConstructor(typeof(FenraVex.Units.FenraVex).TypeHandle);
		}

		private static bool IsPlausibleFormula(TMolForm Self, ref PlausibilityOptions x)
		{
			bool result;
			if (!x.CheckPlausibility)
				result = true;
			else
			{
				bool OK = true;
				int nH = 0;
				int nC = 0;
				int nF = 0;
				int nCl = 0;
				int nN = 0;
				int nBr = 0;
				int nI = 0;
				for (int ic = 1, stop = Self.FHighBForm.FLeng; ic <= stop; ic++)
				{
					switch (Self.FHighBForm.AtNum[ic - 1])
					{
						case 1: 
							nH = Self.FPermutCnt[ic - 1];
							break;
						case 6: 
							nC = Self.FPermutCnt[ic - 1];
							break;
						case 7: 
							nN = Self.FPermutCnt[ic - 1];
							break;
						case 9: 
							nF = Self.FPermutCnt[ic - 1];
							break;
						case 17: 
							nCl = Self.FPermutCnt[ic - 1];
							break;
						case 35: 
							nBr = Self.FPermutCnt[ic - 1];
							break;
						case 53: 
							nI = Self.FPermutCnt[ic - 1];
							break;
					}
				}
				if (nH + nF + nCl + nBr + nI > 2 * nC + nN + 2)
					OK = false;
				result = OK;
			}
			return result;
		}

		/// <summary>
		/// Counts FPermutCnt down like an odometer, with the last position changing fastest. When a
		/// position drops below its lower bound it goes back to its upper bound and the position
		/// before it is decremented. With C from 1 to 2 and H from 1 to 3 the order is (2,3),
		/// (2,2), (2,1), (1,3), and so on down to (1,1). The result is false once the first
		/// position rolls over, and by then every count is back at its upper bound.
		/// </summary>
		private static bool AdvancePermutation(TMolForm Self)
		{
			int i = Self.FHighBForm.FLeng;
			bool OK;
			do
			{
				OK = true;
				Self.FPermutCnt[i - 1]--;
				if (Self.FPermutCnt[i - 1] < Self.FLowBForm.AtCnt[i - 1])
				{
					Self.FPermutCnt[i - 1] = Self.FHighBForm.AtCnt[i - 1];
					i--;
					OK = false;
				}
			}
			while (!(i == 0 || OK));
			bool result;
			if (i == 0)
				result = false;
			else
				result = true;
			return result;
		}

		/// <summary>
		/// Pre-increments the 1-based index and returns '\0' for null text or past the end, which
		/// ScanNextFormPart treats as the end of a part.
		/// </summary>
		private static char ReadNextChar(ref InputData input, ref int index)
		{
			char result;
			index++;
			if (input.Instring == null || index > input.Instring.Length)
				result = '\0';
			else
				result = input.Instring[index - 1];
			return result;
		}
	}
}
