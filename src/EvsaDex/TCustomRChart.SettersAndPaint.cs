/*
 * Property setters, mouse and dialog message handlers, and the painting path of the chart control.
 * Most setters store the value and call Paint when FAutoRedraw is on or the control is being
 * designed; the scale-property setters repaint only when designing, and a few colour, pen and
 * width setters repaint never. Paint builds the picture in a fixed order: ConstructChartBmp draws
 * onto ChartBmp, InitGraf sizes GrafBmp and fills its background, ConstructDataBmp draws the data,
 * GrafBmp is copied into ChartBmp at the rim offset and DrawFinish completes the output.
 * FSuppressPaint and the loading bit each make Paint do nothing, and SetStdLayout relies on this
 * so that its many setter calls do not each redraw.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
namespace EvsaDex
{
	/// <summary>
	///   TCustomRChart = class {base class};
	/// </summary>
	public partial class TCustomRChart : Borland.Vcl.TCustomControl
	{
		/// <summary>
		/// Bit masks tested against the integer value of the component state: this one marks
		/// streaming in progress, during which Paint and ZoomStateOnStack do nothing.
		/// </summary>
		private const int ComponentStateLoading = 1;
		/// <summary>
		/// Mask for design mode; when it is set, most setters repaint even with FAutoRedraw off, so
		/// the designer shows changes at once.
		/// </summary>
		private const int ComponentStateDesigning = 16;

		///<summary>
		///<para>procedure SetCrossHair2(x: TCrossHair);</para>
		///</summary>
		internal void SetCrossHair2(BelsaRel.TCrossHair x)
		{
			// The setter number is one above the slot it fills, so SetCrossHair2 fills
			// FCrossHair[1]; the value is copied into the existing slot object by Assign.
			FCrossHair[1].Assign(x);
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetCrossHair3(x: TCrossHair);</para>
		///</summary>
		internal void SetCrossHair3(BelsaRel.TCrossHair x)
		{
			FCrossHair[2].Assign(x);
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetCrossHair4(x: TCrossHair);</para>
		///</summary>
		internal void SetCrossHair4(BelsaRel.TCrossHair x)
		{
			FCrossHair[3].Assign(x);
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetScalePropsX1(x: TScalePropsHoriz);</para>
		///</summary>
		internal void SetScalePropsX1(TScalePropsHoriz x)
		{
			// Scale-property setters repaint only in the designer, not under FAutoRedraw, so at
			// run time the change shows on the next Paint from elsewhere.
			FScalePropsX[0].Assign(x);
			if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0)
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetScalePropsY1(x: TScalePropsVert);</para>
		///</summary>
		internal void SetScalePropsY1(TScalePropsVert x)
		{
			FScalePropsY[0].Assign(x);
			if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0)
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetScalePropsX2(x: TScalePropsHoriz);</para>
		///</summary>
		internal void SetScalePropsX2(TScalePropsHoriz x)
		{
			FScalePropsX[1].Assign(x);
			if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0)
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetScalePropsY2(x: TScalePropsVert);</para>
		///</summary>
		internal void SetScalePropsY2(TScalePropsVert x)
		{
			FScalePropsY[1].Assign(x);
			if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0)
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetScalePropsX(sclix: integer; x: TScalePropsHoriz);</para>
		///</summary>
		internal void SetScalePropsX(int sclix, TScalePropsHoriz x)
		{
			// sclix is 1-based and only 1 or 2 are accepted; any other value is ignored silently,
			// with no copy and no repaint.
			if ((sclix >= 1) && (sclix <= 2))
			{
				FScalePropsX[sclix - 1].Assign(x);
				if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0)
				{
					Paint();
				}
			}
		}

		///<summary>
		///<para>procedure SetScalePropsY(sclix: integer; x: TScalePropsVert);</para>
		///</summary>
		internal void SetScalePropsY(int sclix, TScalePropsVert x)
		{
			if ((sclix >= 1) && (sclix <= 2))
			{
				FScalePropsY[sclix - 1].Assign(x);
				if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0)
				{
					Paint();
				}
			}
		}

		///<summary>
		///<para>procedure SetScaleProps(var Scl: TScale; SclProps: TScaleProps);</para>
		///</summary>
		internal void SetScaleProps(ref MideVio.TScale Scl, TScaleProps SclProps)
		{
			// The properties name the side of the chart a scale stands on; the scale's type names
			// the side of its own rectangle its axis lies on, which is the opposite one (a scale
			// below the chart has its axis on its top, labels below it).
			switch (SclProps.ScaleType)
			{
				case BelsaRel.TScaleType.stBottom:
					Scl.ScaleType = BelsaRel.TScaleType.stTop;
					// Worked example: Height 300, RcBRim 40, F3DRim 0 and ScalePos 5 give
					// MarginTop 265, measured from the control's top edge.
					Scl.MarginTop = (base.Height - RcBRim) - F3DRim + SclProps.ScalePos;
					break;
				case BelsaRel.TScaleType.stTop:
					Scl.ScaleType = BelsaRel.TScaleType.stBottom;
					// With Height 300, RcTRim 30 and ScalePos 0, MarginBottom is 269, so the axis
					// lands on the plot's top line.
					Scl.MarginBottom = ((base.Height - RcTRim) - 1) + SclProps.ScalePos;
					break;
				case BelsaRel.TScaleType.stRight:
					Scl.ScaleType = BelsaRel.TScaleType.stLeft;
					// Horizontal counterpart of the bottom case: the margin is the plot's right
					// edge plus ScalePos.
					Scl.MarginLeft = (base.Width - RcRRim) - F3DRim + SclProps.ScalePos;
					break;
				case BelsaRel.TScaleType.stLeft:
					Scl.ScaleType = BelsaRel.TScaleType.stRight;
					Scl.MarginRight = ((base.Width - RcLRim) - 1) + SclProps.ScalePos;
					break;
			}
			// Every remaining field is copied whatever the scale type, so a ScaleType outside the
			// four cases changes no margin but still updates the rest.
			Scl.RangeLow = SclProps.RangeLow;
			Scl.RangeHigh = SclProps.RangeHigh;
			Scl.Visible = SclProps.Visible;
			Scl.Caption = SclProps.Caption;
			Scl.CaptionPosX = SclProps.CaptionPosX;
			Scl.CaptionPosY = SclProps.CaptionPosY;
			Scl.CaptionAlignment = SclProps.CaptionAlignment;
			Scl.CaptionAnchor = SclProps.CaptionAnchor;
			Scl.ColorScale = SclProps.ColorScale;
			Scl.DecPlaces = SclProps.DecPlaces;
			Scl.Logarithmic = SclProps.Logarithmic;
			Scl.LabelType = SclProps.LabelType;
			Scl.ShortTicks = SclProps.ShortTicks;
			Scl.MinTicks = SclProps.MinTicks;
			Scl.ScaleInscript = SclProps.ScaleInscript;
			Scl.UserTickText = SclProps.UserTickText;
			Scl.Font = SclProps.Font;
			Scl.Font.Color = SclProps.Font.Color;
			BelsaRel.TDTLabel DateFormat;
			// Date and time format fields are copied one by one into Scl's own DateFormat, instead
			// of replacing that object.
			DateFormat = SclProps.DateFormat;
			Scl.DateFormat.TimeFormat = DateFormat.TimeFormat;
			Scl.DateFormat.DateSeparator = DateFormat.DateSeparator;
			Scl.DateFormat.TimeSeparator = DateFormat.TimeSeparator;
			Scl.DateFormat.YearLength = DateFormat.YearLength;
			Scl.DateFormat.MonthName = DateFormat.MonthName;
			Scl.DateFormat.DateForTime = DateFormat.DateForTime;
			Scl.DateFormat.DateOrder = DateFormat.DateOrder;
		}

		///<summary>
		///<para>procedure SetSuppressPaint(supp: boolean);</para>
		///</summary>
		internal void SetSuppressPaint(bool supp)
		{
			// Only a real change has any effect; switching suppression off triggers one repaint so
			// changes made while it was on become visible.
			if (FSuppressPaint != supp)
			{
				FSuppressPaint = supp;
				if (!FSuppressPaint)
				{
					Paint();
				}
			}
		}

		///<summary>
		///<para>procedure SetGridStyle(gs: GridStyleType);</para>
		///</summary>
		internal void SetGridStyle(GridStyleType gs)
		{
			RcGridStyle = gs;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetGridDx(dx: double);</para>
		///</summary>
		internal void SetGridDx(double dx)
		{
			// Values below -3.0 are rejected silently and keep the previous spacing; -3.0 itself
			// and anything above it are stored.
			if (dx >= -3.0)
			{
				RcGridDx = dx;
				if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
				{
					Paint();
				}
			}
		}

		///<summary>
		///<para>procedure SetGridDy(dy: double);</para>
		///</summary>
		internal void SetGridDy(double dy)
		{
			if (dy >= -3.0)
			{
				RcGridDy = dy;
				if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
				{
					Paint();
				}
			}
		}

		///<summary>
		///<para>procedure SetDataCol(c: TColor);</para>
		///</summary>
		internal void SetDataCol(TColor c)
		{
			// Stores without repainting; the new colour appears only on the next Paint.
			RcDataCol = c;
		}

		///<summary>
		///<para>procedure SetScaleCol(c: TColor);</para>
		///</summary>
		internal void SetScaleCol(TColor c)
		{
			FChartFrameCol = c;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetFillCol(c: TColor);</para>
		///</summary>
		internal void SetFillCol(TColor c)
		{
			// Stores without repainting, as with SetDataCol.
			RcFillCol = c;
		}

		///<summary>
		///<para>procedure SetChartCol(c: TColor);</para>
		///</summary>
		internal void SetChartCol(TColor c)
		{
			RcChartCol = c;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetWindCol(c: TColor);</para>
		///</summary>
		internal void SetWindCol(TColor c)
		{
			RcWindCol = c;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetGridCol(c: TColor);</para>
		///</summary>
		internal void SetGridCol(TColor c)
		{
			RcGridCol = c;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetChartCaption(hstr: string);</para>
		///</summary>
		internal void SetChartCaption(string hstr)
		{
			FChartCaption = hstr;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetCaptPosX(p: integer);</para>
		///</summary>
		internal void SetCaptPosX(int p)
		{
			FCaptPosX = p;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetCaptPosY(p: integer);</para>
		///</summary>
		internal void SetCaptPosY(int p)
		{
			FCaptPosY = p;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetCaptAlignment(al: TAlignment);</para>
		///</summary>
		internal void SetCaptAlignment(TAlignment al)
		{
			FCaptAlignment = al;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetCaptAnchorX(ca: TCaptionAnchorHoriz);</para>
		///</summary>
		internal void SetCaptAnchorX(TCaptionAnchorHoriz ca)
		{
			FCaptAnchorX = ca;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetCaptAnchorY(ca: TCaptionAnchorVert);</para>
		///</summary>
		internal void SetCaptAnchorY(TCaptionAnchorVert ca)
		{
			FCaptAnchorY = ca;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetPenStyle(ps: TPenStyle);</para>
		///</summary>
		internal void SetPenStyle(TPenStyle ps)
		{
			// Pen style and line width are stored without repainting.
			RcPenStyle = ps;
		}

		///<summary>
		///<para>procedure SetLineWid(w: byte);</para>
		///</summary>
		internal void SetLineWid(byte w)
		{
			RcLineWid = w;
		}


		///<summary>
		///public
		///<para>procedure WMMouseMoveInChart(var Message: TWMMouse); virtual;</para>
		///</summary>
		[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_MOUSEMOVE)]
		public virtual void WMMouseMoveInChart(ref TWMMouse Message)
		{
			// Receive the pointer position converted by M2R into the active layer's data
			// coordinates.
			double XDown = 0;
			double YDown = 0;
			bool InChart;
			// The inherited handler runs first, so normal VCL mouse-move handling happens before
			// the chart's own notification.
			base.WMMouseMove(ref Message);
			M2R(FActiveLayer, Message.XPos, Message.YPos, ref XDown, ref YDown);
			// Plot-area test with inclusive bounds. With Width 400, RcLRim 50, RcRRim 20 and
			// F3DRim 0, x in 50..380 counts as inside; the same rule applies to y with the top and
			// bottom rims.
			if ((((Message.XPos >= RcLRim) 
						&& (Message.XPos <= ((base.Width - RcRRim) - F3DRim))) 
					&& (Message.YPos >= RcTRim)) 
				&& (Message.YPos <= ((base.Height - RcBRim) - F3DRim)))
			{
				InChart = true;
			}
			else
			{
				InChart = false;
			}
			// Data coordinates are passed even when the pointer is outside the plot, so handlers
			// should check InChart before using them.
			MouseMoveInChart(InChart, Borland.Vcl.Units.Forms.KeysToShiftState((ushort)Message.Keys), XDown, YDown);
		}

		///<summary>
		///public
		///<para>procedure CMMouseLeave(var msg: TMessage); virtual;</para>
		///</summary>
		[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_MOUSELEAVE)]
		public virtual void CMMouseLeave(ref Borland.Vcl.TMessage msg)
		{
			// Inherited handling runs before the optional OnMouseLeave event; a null handler is
			// skipped.
			base.CMMouseLeave(ref msg);
			if (FOnMouseLeave != null)
			{
				FOnMouseLeave(this);
			}
		}

		///<summary>
		///public
		///<para>procedure CMMouseEnter(var msg: TMessage); virtual;</para>
		///</summary>
		[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_MOUSEENTER)]
		public virtual void CMMouseEnter(ref Borland.Vcl.TMessage msg)
		{
			// Same order as CMMouseLeave: inherited handling first, then the optional OnMouseEnter
			// event.
			base.CMMouseEnter(ref msg);
			if (FOnMouseEnter != null)
			{
				FOnMouseEnter(this);
			}
		}

		///<summary>
		///public
		///<para>procedure WMGetDlgCode(var message: TWMNoParams); virtual;</para>
		///</summary>
		[Borland.Delphi.MessageMethodAttribute(135)]
		public virtual void WMGetDlgCode(ref Borland.Vcl.TWMNoParams message)
		{
			// The message is boxed so DefaultHandler can take it by reference, then unboxed; the
			// fixed Result 3 then replaces whatever the default handler returned.
			object msg = message;
			DefaultHandler(ref msg);
			message = msg as Borland.Vcl.TWMNoParams;
			message.Result = 3;
		}

		///<summary>
		///<para>procedure SetTextFontStyle(tfs: TFontStyles);</para>
		///</summary>
		internal void SetTextFontStyle(TFontStyles tfs)
		{
			FTextFontStyle = tfs;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetTextBkStyle(bs: TTextBkg);</para>
		///</summary>
		internal void SetTextBkStyle(TTextBkg bs)
		{
			FTextBkStyle = bs;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetTextBkColor(bc: TColor);</para>
		///</summary>
		internal void SetTextBkColor(Borland.Vcl.TColor bc)
		{
			FTextBkColor = bc;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetTextAlignment(al: TAlignment);</para>
		///</summary>
		internal void SetTextAlignment(Borland.Vcl.TAlignment al)
		{
			FTextAlignment = al;
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetFTextLabel(ix: integer; value: TTextLabel);</para>
		///</summary>
		internal void SetFTextLabel(int ix, TTextLabel value)
		{
			// Text labels are numbered 1 to 30; any other index raises EEvsaDexError naming the
			// component, before anything is copied or painted.
			if ((ix < 1) || (ix > 30))
			{
				throw new EEvsaDexError("Component \"" + base.Name
				 + "\": invalid index into TextLabel array");
			}
			FTextLabels[ix - 1].Assign(value);
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetJointLayers(value: TJointLayers);</para>
		///</summary>
		internal void SetJointLayers(TJointLayers value)
		{
			// Copied into the existing FJointLayers object by Assign, and repainted under the
			// usual auto-redraw or design-time rule.
			FJointLayers.Assign(value);
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetBakGndFile(x: TBakGndImg);</para>
		///</summary>
		internal void SetBakGndFile(TBakGndImg x)
		{
			// Replaces the background settings InitGraf reads; a new file name is loaded on the
			// next paint.
			FBakGndFile.Assign(x);
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				Paint();
			}
		}

		///<summary>
		///<para>procedure SetStdLayout(lyt: TrcLayout);</para>
		///</summary>
		internal void SetStdLayout(TrcLayout lyt)
		{
			int i;
			bool oldSuppressPaint;

			// Suppression is forced on so the Paint calls made by the rim and caption setters
			// below do nothing; the previous state is saved and restored at the end.
			oldSuppressPaint = FSuppressPaint;
			FSuppressPaint = true;
			FStdLayout = lyt;
			// The layout value indexes the LayoutData table through its byte value, so every
			// TrcLayout member needs a row there.
			SetLRim(TRChartLayouts.LayoutData[(byte)lyt].FLRim);
			SetRRim(TRChartLayouts.LayoutData[(byte)lyt].FRRim);
			SetTRim(TRChartLayouts.LayoutData[(byte)lyt].FTRim);
			SetBRim(TRChartLayouts.LayoutData[(byte)lyt].FBRim);
			SetCaptPosX(TRChartLayouts.LayoutData[(byte)lyt].CaptionX);
			SetCaptPosY(TRChartLayouts.LayoutData[(byte)lyt].CaptionY);
			SetCaptAlignment(TRChartLayouts.LayoutData[(byte)lyt].CaptAlign);
			SetCaptAnchorX(TRChartLayouts.LayoutData[(byte)lyt].CaptAnchorX);
			SetCaptAnchorY(TRChartLayouts.LayoutData[(byte)lyt].CaptAnchorY);
			// The do-while with i++ != 2 runs the body exactly twice, for i = 1 and i = 2, filling
			// scale slots 0 and 1.
			i = 1;
			do
			{
				// Only top and bottom are handled for X scales; any other location in the table
				// leaves the current location unchanged.
				switch (TRChartLayouts.LayoutData[(byte)lyt].ScalesX[i - 1].ScaleLocat)
				{
					case TScaleLabelLocation.sllTop:
						FScalePropsX[i - 1].SetScaleLoc(TScaleLocationHoriz.slTop);
						break;
					case TScaleLabelLocation.sllBottom:
						FScalePropsX[i - 1].SetScaleLoc(TScaleLocationHoriz.slBottom);
						break;
				}
				FScalePropsX[i - 1].CaptionPosX = TRChartLayouts.LayoutData[(byte)lyt].ScalesX[i - 1].SCaptPosX;
				FScalePropsX[i - 1].CaptionPosY = TRChartLayouts.LayoutData[(byte)lyt].ScalesX[i - 1].SCaptPosY;
				FScalePropsX[i - 1].CaptionAlignment = TRChartLayouts.LayoutData[(byte)lyt].ScalesX[i - 1].SCaptAlign;
				FScalePropsX[i - 1].CaptionAnchor = TRChartLayouts.LayoutData[(byte)lyt].ScalesX[i - 1].SCaptAnchor;
				FScalePropsX[i - 1].ScalePos = TRChartLayouts.LayoutData[(byte)lyt].ScalesX[i - 1].ScalePos;
				FScalePropsX[i - 1].Visible = TRChartLayouts.LayoutData[(byte)lyt].ScalesX[i - 1].Visible;
				// Y scales accept only left and right locations; any other value leaves the
				// current location unchanged.
				switch (TRChartLayouts.LayoutData[(byte)lyt].ScalesY[i - 1].ScaleLocat)
				{
					case TScaleLabelLocation.sllLeft:
						FScalePropsY[i - 1].SetScaleLoc(TScaleLocationVert.slLeft);
						break;
					case TScaleLabelLocation.sllRight:
						FScalePropsY[i - 1].SetScaleLoc(TScaleLocationVert.slRight);
						break;
				}
				FScalePropsY[i - 1].CaptionPosX = TRChartLayouts.LayoutData[(byte)lyt].ScalesY[i - 1].SCaptPosX;
				FScalePropsY[i - 1].CaptionPosY = TRChartLayouts.LayoutData[(byte)lyt].ScalesY[i - 1].SCaptPosY;
				FScalePropsY[i - 1].CaptionAlignment = TRChartLayouts.LayoutData[(byte)lyt].ScalesY[i - 1].SCaptAlign;
				FScalePropsY[i - 1].CaptionAnchor = TRChartLayouts.LayoutData[(byte)lyt].ScalesY[i - 1].SCaptAnchor;
				FScalePropsY[i - 1].ScalePos = TRChartLayouts.LayoutData[(byte)lyt].ScalesY[i - 1].ScalePos;
				FScalePropsY[i - 1].Visible = TRChartLayouts.LayoutData[(byte)lyt].ScalesY[i - 1].Visible;
			}
			while (i++ != 2);
			// Scales are rebuilt only after all four property sets hold the layout's values, so
			// each SetScaleProps sees final rim and position data.
			i = 1;
			do
			{
				SetScaleProps(ref FScalesX[i - 1], FScalePropsX[i - 1]);
				SetScaleProps(ref FScalesY[i - 1], FScalePropsY[i - 1]);
			}
			while (i++ != 2);
			// Restored through the SuppressPaint property rather than the FSuppressPaint field.
			SuppressPaint = oldSuppressPaint;
		}

		///<summary>
		///<para>procedure ZoomStateOnStack;</para>
		///</summary>
		internal void ZoomStateOnStack()
		{
			int i;
			// Nothing is saved while the component is still being loaded.
			if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0)
			{
				i = 1;
				do
				{
					// FZStackPoi is a 1-based slot number, so it must be in 1..16 here; each slot
					// holds the X and Y ranges of both scale pairs.
					FZoomStack[i - 1, FZStackPoi - 1].Left = FScalePropsX[i - 1].RangeLow;
					FZoomStack[i - 1, FZStackPoi - 1].Bottom = FScalePropsY[i - 1].RangeLow;
					FZoomStack[i - 1, FZStackPoi - 1].Right = FScalePropsX[i - 1].RangeHigh;
					FZoomStack[i - 1, FZStackPoi - 1].Top = FScalePropsY[i - 1].RangeHigh;
				}
				while (i++ != 2);
				// The stack is a ring of 16 slots: saving at slot 16 moves the pointer to 17,
				// which wraps to 1, so the oldest entry is overwritten next.
				FZStackPoi++;
				if (FZStackPoi > 16)
				{
					FZStackPoi = 1;
				}
			}
		}

		///<summary>
		///<para>procedure Paint; override;</para>
		///</summary>
		protected internal override void Paint()
		{
			// Runs when visible or being designed, and never during loading or while painting is
			// suppressed.
			if (Visible || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0))
			{
				if ((((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0) 
					&& (!FSuppressPaint))
				{
					ConstructChartBmp(ChartBmp.Canvas);
					// InitGraf must run before ConstructDataBmp because it sets GrafBmp's size and
					// paints the background the data is drawn over.
					InitGraf(GrafBmp.Canvas, 0, 0);
					ConstructDataBmp(GrafBmp.Canvas, 0, 0, false, 0);
					// GrafBmp holds only the plot area, so it is placed at the left and top rim
					// offset inside ChartBmp.
					ChartBmp.Canvas.Draw(RcLRim, RcTRim, GrafBmp);
					DrawFinish(0, 0, ChartBmp);
				}
			}
		}

		///<summary>
		///<para>procedure Loaded; override;</para>
		///</summary>
		protected internal override void Loaded()
		{
			// TComponent.Loaded clears the loading bit, so the Paint at the end of this method
			// actually draws.
			base.Loaded();
			int i;

			i = 1;
			do
			{
				// Scales are rebuilt from the streamed properties here because SetScaleProps uses
				// Width, Height and the rims, which may not be final while loading.
				SetScaleProps(ref FScalesX[i - 1], FScalePropsX[i - 1]);
				SetScaleProps(ref FScalesY[i - 1], FScalePropsY[i - 1]);
				FScalePropsX[i - 1].FNotYetLoaded = false;
				FScalePropsY[i - 1].FNotYetLoaded = false;
			}
			while (i++ != 2);
			AdjustScaling();
			Paint();
		}

		///<summary>
		///<para>procedure DblClick; override;</para>
		///</summary>
		protected internal override void DblClick()
		{
			// The flag is set before the inherited call, so it is already true while the inherited
			// double-click handling runs.
			FWasDblClk = true;
			base.DblClick();
		}

		///<summary>
		///<para>procedure InitGraf(cv: TCanvas; PosX, PosY: integer);</para>
		///</summary>
		protected internal virtual void InitGraf(Borland.Vcl.TCanvas cv, int PosX, int PosY)
		{
			int y2 = 0;
			int x2 = 0;
			int y1 = 0;
			int x1 = 0;
			int W;
			int H;
			int fx;
			int ay;
			int ax;
			TRect R = new TRect();
			int tp;
			bool Failed;
			int Delt;
			Failed = false;
			// On screen the plot bitmap is one pixel wider and taller than the rim arithmetic
			// gives; on the printer canvas it is not.
			Delt = 1;
			if (cv == Borland.Vcl.Units.Printers.Printer().Canvas)
			{
				Delt = 0;
			}
			// Worked example: Width 400, RcLRim 50, RcRRim 20, F3DRim 0 and Delt 1 give W = 331; a
			// negative result, from rims larger than the control, is clamped to 0.
			W = (base.Width - RcLRim) - RcRRim - F3DRim + Delt;
			if (W < 0)
			{
				W = 0;
			}
			GrafBmp.Width = W;
			H = (base.Height - RcTRim) - RcBRim - F3DRim + Delt;
			if (H < 0)
			{
				H = 0;
			}
			GrafBmp.Height = H;
			cv.Pen.Style = TPenStyle.psSolid;
			cv.Pen.Mode = TPenMode.pmCopy;
			cv.Brush.Color = RcChartCol;
			cv.Pen.Color = FChartFrameCol;
			// An empty name means no image: the plot is filled with the chart colour inside a
			// frame, then the optional area is painted on top.
			if (string.IsNullOrEmpty(FBakGndFile.Name))
			{
				cv.Rectangle(0 + PosX, 0 + PosY, GrafBmp.Width + PosX, GrafBmp.Height + PosY);
				cv.Brush.Color = FBakGndFile.FBGAreaColor;
				cv.Pen.Color = FBakGndFile.FBGAreaColor;
				// Area corners are converted to pixels on layer 1; these pixels are measured from
				// the control's edge, so RcLRim and RcTRim are subtracted below to make them
				// relative to GrafBmp.
				R2M(1, FBakGndFile.FBGAreaLeft, FBakGndFile.FBGAreaTop, ref x1, ref y1);
				EvsaDex.Units.EvsaDex.LimitToINteger(ref x1, ref y1);
				R2M(1, FBakGndFile.FBGAreaRight, FBakGndFile.FBGAreaBottom, ref x2, ref y2);
				EvsaDex.Units.EvsaDex.LimitToINteger(ref x2, ref y2);
				switch (FBakGndFile.FBGAreaMode)
				{
					case TBGAreaMode.bamNone:
						break;
					case TBGAreaMode.bamLeft:
						// Example: x1 = 150, RcLRim 50 and PosX 0 fill from the plot's left edge
						// to pixel 100 of GrafBmp.
						cv.Rectangle(PosX, PosY, (PosX + x1) - RcLRim, GrafBmp.Height + PosY);
						break;
					case TBGAreaMode.bamRight:
						cv.Rectangle((PosX + x2) - RcLRim, PosY, GrafBmp.Width + PosX, GrafBmp.Height + PosY);
						break;
					case TBGAreaMode.bamTop:
						cv.Rectangle(0 + PosX, 0 + PosY, GrafBmp.Width + PosX, PosY + y1 - RcTRim);
						break;
					case TBGAreaMode.bamBottom:
						cv.Rectangle(0 + PosX, (PosY + y2) - RcTRim, GrafBmp.Width + PosX, GrafBmp.Height + PosY);
						break;
					case TBGAreaMode.bamVStripe:
						cv.Rectangle((PosX + x1) - RcLRim, PosY, (PosX + x2) - RcLRim, GrafBmp.Height + PosY);
						break;
					case TBGAreaMode.bamHStripe:
						cv.Rectangle(0 + PosX, (PosY + y1) - RcTRim, GrafBmp.Width + PosX, (PosY + y2) - RcTRim);
						break;
					case TBGAreaMode.bamRect:
						cv.Rectangle((PosX + x1) - RcLRim, (PosY + y1) - RcTRim, (PosX + x2) - RcLRim, (PosY + y2) 
						 - RcTRim);
						break;
				}
			}
			else
			{
				Failed = false;
				try
				{
					// If loading fails, the plain framed rectangle is drawn instead and the name
					// is cleared, so later paints take the plain branch and do not retry the file.
					AuxBmp.LoadFromFile(FBakGndFile.Name);
				}
				catch (Exception)
				{
					Failed = true;
					cv.Rectangle(0 + PosX, 0 + PosY, GrafBmp.Width + PosX, GrafBmp.Height + PosY);
					FBakGndFile.Name = "";
				}
				if (!Failed)
				{
					switch (FBakGndFile.FillMode)
					{
						// Stretch mode fills the plot and then draws the image at its own size in
						// the top-left corner, since R is the image's own rectangle.
						case BelsaRel.TBkgFill.fillStretch:
							R.Left = 0;
							R.Top = 0;
							R.Right = AuxBmp.Width;
							R.Bottom = AuxBmp.Height;
							cv.Rectangle(0, 0, GrafBmp.Width, GrafBmp.Height);
							cv.StretchDraw(R, AuxBmp);
							break;
						case BelsaRel.TBkgFill.fillScaled:
							// Scaled mode stretches the image over the whole plot area, so its
							// aspect ratio follows the plot.
							R.Left = 0;
							R.Top = 0;
							R.Right = GrafBmp.Width;
							R.Bottom = GrafBmp.Height;
							cv.StretchDraw(R, AuxBmp);
							break;
						case BelsaRel.TBkgFill.fillTiled:
							// Tile counts round up: a plot width of 331 and an image width of 100
							// give 1 + 330 / 100 = 4 columns, the last one clipped at the plot
							// edge.
							ax = 1 + ((GrafBmp.Width - 1) / AuxBmp.Width);
							ay = 1 + ((GrafBmp.Height - 1) / AuxBmp.Height);
							for (tp = 1; tp <= ax; tp++) 
							{
								for (fx = 1; fx <= ay; fx++) 
								{
									R.Left = (tp - 1) * AuxBmp.Width;
									R.Top = (fx - 1) * AuxBmp.Height;
									R.Right = tp * AuxBmp.Width;
									R.Bottom = fx * AuxBmp.Height;
									cv.StretchDraw(R, AuxBmp);
								}
							}

							break;
					}
				}
			}
		}
	}
}
