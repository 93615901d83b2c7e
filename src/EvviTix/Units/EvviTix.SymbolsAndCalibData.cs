/*
 * Draws landmark symbols on a VCL canvas and reads map calibration data from a text file or a
 * stream. The parser first scans line by line for an opening geomap tag whose id matches the
 * request. From that line it takes the map file name, caption and calibration model. It then pulls
 * one tag at a time through the tag readers, which return an index into xmlTagIds cast to
 * TGeoXmlTag, and fills graticule lines, extent corners, calibration quads and resolution into
 * CalibData. DefaultSymbolRecord gives symbol properties that the drawing routine can use
 * directly.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;
using System.ComponentModel;

namespace EvviTix.Units
{
	public sealed partial class EvviTix
	{
		// The tag names in the order of TGeoXmlTag (the readers cast the index to it); "<" is added by the caller.
		internal static string[] xmlTagIds = new string[] {"sdlcsuitegeomap", "/sdlcsuitegeomap", "calline", "extents", "resolution",
			"sdlcsuitelandmarks", "/sdlcsuitelandmarks", "landmark", "calquads", "sdlcsuitesymbols", "/sdlcsuitesymbols", "symbol" };

		// The model names in the order of TCalibModel.
		internal static string[] xmlCalibModel = new string[] {"parabolicip", "biquadraticpn", "conicconformal", "millercylindrical"};

		/// <summary>
		/// Draws one symbol centred on (x, y); size is the half-extent, leng the arrow shaft length
		/// and dir an angle in degrees. Because x uses sin and y uses -cos, dir 0 points up and 90
		/// points right on screen. transp selects outline-only drawing, or for the cross, no halo.
		/// Pen and brush colours stay as set afterwards, and so does bsClear for a transparent
		/// circle.
		/// </summary>
		public static void DrawLandMarkSymbolOnCanvas(TCanvas cv, int x, int y, TLandMarkElement LMType, TColor colorFG, TColor colorBG, int size, int dir, int leng, bool transp)
		{
			int xx;
			int yy;
			double a;
			int x1, y1, x2, y2, x3, y3;

			switch (LMType)
			{
				case TLandMarkElement.lmCross:
					// The opaque cross is first drawn nine times, shifted by -1..1 in both axes in
					// colorBG, which gives a 3-pixel-wide halo; the foreground cross then goes on
					// top.
					if (!transp)
					{
						cv.Pen.Color = colorBG;
						for (yy = -1; yy <= 1; yy++)
						{
							for (xx = -1; xx <= 1; xx++)
							{
								cv.MoveTo(x + xx, y + yy - size);
								// The +1 on the end point is needed because LineTo does not paint
								// its final pixel, so the arms reach exactly size pixels on both
								// sides.
								cv.LineTo(x + xx, y + yy + size + 1);
								cv.MoveTo(x + xx - size, y + yy);
								cv.LineTo(x + xx + size + 1, y + yy);
							}
						}
					}

					cv.Pen.Color = colorFG;
					cv.MoveTo(x, y - size);
					cv.LineTo(x, y + size + 1);
					cv.MoveTo(x - size, y);
					cv.LineTo(x + size + 1, y);
					break;

				case TLandMarkElement.lmSquare:
					if (transp)
					{
						cv.Pen.Color = colorFG;
						cv.MoveTo(x - size, y - size);
						cv.LineTo(x - size, y + size);
						cv.LineTo(x + size, y + size);
						cv.LineTo(x + size, y - size);
						cv.LineTo(x - size, y - size);
					}
					else
					{
						// Outlines the square in colorBG at ±size, then draws a colorFG frame
						// filled with colorBG one pixel inside it; for size 8 at x=100 the BG
						// outline spans 92..108 and the Rectangle call gets 93..108, whose right
						// edge is exclusive.
						cv.Pen.Color = colorBG;
						cv.MoveTo(x - size, y - size);
						cv.LineTo(x - size, y + size);
						cv.LineTo(x + size, y + size);
						cv.LineTo(x + size, y - size);
						cv.LineTo(x - size, y - size);
						cv.Pen.Color = colorFG;
						cv.Brush.Color = colorBG;
						cv.Rectangle(x - (size - 1), y - (size - 1), x + size, y + size);
					}
					break;

				case TLandMarkElement.lmTriangle:
					// Vertex 1 lies size pixels away along dir, and vertices 2 and 3 at ±120°,
					// giving an equilateral triangle around (x, y); dir 0, size 10 at (0,0) gives
					// (0,-10), (9,5) and (-9,5).
					a = dir / 180.0 * System.Math.PI;
					x1 = (int)System.Math.Round(size * Borland.Delphi.Units.System.Sin(a) + x);
					y1 = (int)System.Math.Round(-size * Borland.Delphi.Units.System.Cos(a) + y);
					x2 = (int)System.Math.Round(size * Borland.Delphi.Units.System.Sin(a + (2.0 * 60 / 180 * System.Math.PI)) + x);
					y2 = (int)System.Math.Round(-size * Borland.Delphi.Units.System.Cos(a + (2.0 * 60 / 180 * System.Math.PI)) + y);
					x3 = (int)System.Math.Round(size * Borland.Delphi.Units.System.Sin(a - (2.0 * 60 / 180 * System.Math.PI)) + x);
					y3 = (int)System.Math.Round(-size * Borland.Delphi.Units.System.Cos(a - (2.0 * 60 / 180 * System.Math.PI)) + y);

					cv.Pen.Color = colorFG;
					cv.Brush.Color = colorBG;

					if (transp)
					{
						cv.MoveTo(x1, y1);
						cv.LineTo(x2, y2);
						cv.LineTo(x3, y3);
						cv.LineTo(x1, y1);
					}
					else
					{
						cv.Polygon(new Borland.Vcl.TPoint[] {Borland.Vcl.Units.Types.Point(x1, y1), Borland.Vcl.Units.Types.Point(x2, y2), Borland.Vcl.Units.Types.Point(x3, y3) });
					}
					break;

				case TLandMarkElement.lmCircle:
					cv.Pen.Color = colorFG;
					cv.Brush.Color = colorBG;
					if (transp)
					{
						cv.Brush.Style = TBrushStyle.bsClear;
					}
					cv.Ellipse(x - size, y - size, x + size, y + size);
					break;

				case TLandMarkElement.lmArrowFrom:
					cv.Pen.Color = colorFG;
					cv.Brush.Color = colorBG;
					// The shaft runs from (x, y) to the tip leng pixels away along dir; the two
					// barbs run size pixels back from the tip at ±20°. With dir 90, leng 40, size
					// 10 at (0,0) the tip is (40,0) and the barbs end at (31,-3) and (31,3).
					a = dir / 180.0 * System.Math.PI;
					x1 = (int)System.Math.Round(leng * Borland.Delphi.Units.System.Sin(a) + x);
					y1 = (int)System.Math.Round(-leng * Borland.Delphi.Units.System.Cos(a) + y);
					cv.MoveTo(x, y);
					cv.LineTo(x1, y1);
					if (transp)
					{
						cv.LineTo(x1 - (int)System.Math.Round(size * Borland.Delphi.Units.System.Sin(a + 20.0 / 180 * System.Math.PI)), y1 + (int)System.Math.Round(size * Borland.Delphi.Units.System.Cos(a + 20.0 / 180 * System.Math.PI)));
						cv.MoveTo(x1, y1);
						cv.LineTo(x1 - (int)System.Math.Round(size * Borland.Delphi.Units.System.Sin(a - 20.0 / 180 * System.Math.PI)), y1 + (int)System.Math.Round(size * Borland.Delphi.Units.System.Cos(a - 20.0 / 180 * System.Math.PI)));
					}
					else
					{
						cv.Polygon(new Borland.Vcl.TPoint[] {Borland.Vcl.Units.Types.Point(x1, y1), Borland.Vcl.Units.Types.Point(x1 - (int)System.Math.Round(size * Borland.Delphi.Units.System.Sin(a + 20.0 / 180 * System.Math.PI)), y1 + (int)System.Math.Round(size * Borland.Delphi.Units.System.Cos(a + 20.0 / 180 * System.Math.PI))), Borland.Vcl.Units.Types.Point(x1 - (int)System.Math.Round(size * Borland.Delphi.Units.System.Sin(a - 20.0 / 180 * System.Math.PI)), y1 + (int)System.Math.Round(size * Borland.Delphi.Units.System.Cos(a - 20.0 / 180 * System.Math.PI))) });
					}
					break;

				case TLandMarkElement.lmArrowTo:
					cv.Pen.Color = colorFG;
					cv.Brush.Color = colorBG;
					// Reverse of lmArrowFrom: the shaft starts leng pixels out along dir and ends
					// at (x, y), where the head sits, its barbs opening back toward the start
					// point.
					a = dir / 180.0 * System.Math.PI;
					x1 = (int)System.Math.Round(leng * Borland.Delphi.Units.System.Sin(a) + x);
					y1 = (int)System.Math.Round(-leng * Borland.Delphi.Units.System.Cos(a) + y);
					cv.MoveTo(x1, y1);
					cv.LineTo(x, y);
					if (transp)
					{
						cv.LineTo(x + (int)System.Math.Round(size * Borland.Delphi.Units.System.Sin(a + 20.0 / 180 * System.Math.PI)), y - (int)System.Math.Round(size * Borland.Delphi.Units.System.Cos(a + 20.0 / 180 * System.Math.PI)));
						cv.MoveTo(x, y);
						cv.LineTo(x + (int)System.Math.Round(size * Borland.Delphi.Units.System.Sin(a - 20.0 / 180 * System.Math.PI)), y - (int)System.Math.Round(size * Borland.Delphi.Units.System.Cos(a - 20.0 / 180 * System.Math.PI)));
					}
					else
					{
						cv.Polygon(new Borland.Vcl.TPoint[] {Borland.Vcl.Units.Types.Point(x, y), Borland.Vcl.Units.Types.Point(x + (int)System.Math.Round(size * Borland.Delphi.Units.System.Sin(a + 20.0 / 180 * System.Math.PI)), y - (int)System.Math.Round(size * Borland.Delphi.Units.System.Cos(a + 20.0 / 180 * System.Math.PI))), Borland.Vcl.Units.Types.Point(x + (int)System.Math.Round(size * Borland.Delphi.Units.System.Sin(a - 20.0 / 180 * System.Math.PI)), y - (int)System.Math.Round(size * Borland.Delphi.Units.System.Cos(a - 20.0 / 180 * System.Math.PI))) });
					}
					break;

				case TLandMarkElement.lmCrossBox:
					if (transp)
					{
						cv.Pen.Color = colorFG;
						cv.MoveTo(x - size, y - size);
						cv.LineTo(x - size, y + size);
						cv.LineTo(x + size, y + size);
						cv.LineTo(x + size, y - size);
						cv.LineTo(x - size, y - size);
						cv.LineTo(x + size, y + size);
						cv.MoveTo(x - size, y + size);
						cv.LineTo(x + size, y - size);
					}
					else
					{
						// Same framed square as lmSquare; the diagonals then start one pixel
						// inside the lower corners so they stay within the colorFG frame.
						cv.Pen.Color = colorBG;
						cv.MoveTo(x - size, y - size);
						cv.LineTo(x - size, y + size);
						cv.LineTo(x + size, y + size);
						cv.LineTo(x + size, y - size);
						cv.LineTo(x - size, y - size);
						cv.Pen.Color = colorFG;
						cv.Brush.Color = colorBG;
						cv.Rectangle(x - (size - 1), y - (size - 1), x + size, y + size);

						cv.MoveTo(x - size + 1, y + size - 1);
						cv.LineTo(x + size, y - size);
						cv.MoveTo(x + size - 1, y + size - 1);
						cv.LineTo(x - size, y - size);
					}
					break;

				// Despite the name this is a diamond with its corners size pixels above, right,
				// below and left of the centre; the opaque form is filled with colorBG.
				case TLandMarkElement.lmSpade:
					cv.Pen.Color = colorFG;
					cv.Brush.Color = colorBG;
					if (transp)
					{
						cv.MoveTo(x, y - size);
						cv.LineTo(x + size, y);
						cv.LineTo(x, y + size);
						cv.LineTo(x - size, y);
						cv.LineTo(x, y - size);
					}
					else
					{
						cv.Polygon(new Borland.Vcl.TPoint[] {Borland.Vcl.Units.Types.Point(x + size, y), Borland.Vcl.Units.Types.Point(x, y + size), Borland.Vcl.Units.Types.Point(x - size, y), Borland.Vcl.Units.Types.Point(x, y - size) });
					}
					break;

				// User-defined symbols are not drawn by this routine at all.
				case TLandMarkElement.lmUserDef: break;

				// Any other kind gets a fixed 4-pixel plus in colorFG that ignores size, dir and
				// colorBG.
				default:
					cv.Pen.Color = colorFG;
					cv.MoveTo(x - 4, y);
					cv.LineTo(x + 4 + 1, y);
					cv.MoveTo(x, y - 4);
					cv.LineTo(x, y + 4 + 1);
					break;
			} // of switch
		}


		// Parses the sdlcsuitegeomap data file or data inside InStream and returns the structure CalibData filled with the data found in it.
		// SrcIsFile: true ::= FName contains the file name (and path), else InStream contains the data
		// DataID: if Length(DataID) > 0, then only data with this ID (attribute "id" of the <sdlcsuitegeomap> tag) are accepted.
		internal static bool ParseCalibDataIntern(bool SrcIsFile, TStream InStream, string FName, string DataID, ref TCalibData CalibData, ref TCalibModel CalibModel)
		{
			string s;
			string param;
			Borland.Delphi.Text tf = default(Borland.Delphi.Text);
			int pos;
			bool myRes;
			TGeoXmlTag tag;
			bool result = false;
			string lowcs;
			int p2;
			int i;
			string sLType;
			string sParam = null;
			string sPointArray = null;
			int x;
			int y;
			int numPoints;
			double d;
			TCoords c = new TCoords();
			string ModelName;
			bool tagAccepted;

			// tagAccepted first records whether the source could be opened: for a file, IOResult
			// after Reset must be 0; for a stream, it must not be null.
			if (SrcIsFile)
			{
				Borland.Delphi.Units.System.AssignFile(ref tf, FName);
				Borland.Delphi.Units.System.Reset(tf);
				tagAccepted = (Borland.Delphi.Units.System.IOResult() == 0);
			}
			else
			{
				tagAccepted = InStream != null;
			}
			if (tagAccepted)
			{
				// Lowercased because the id attribute is read from the lowercased line, so id
				// matching ignores case.
				DataID = Borland.Vcl.Units.SysUtils.LowerCase(DataID);
				bool eof = false;
				// Reads one line per pass until a matching geomap tag is found or the input ends;
				// a geomap line with a different id is skipped, so a later block in the same
				// source can still match.
				do
				{
					if (SrcIsFile)
					{
						s = tf.ReadWideString();
						tf.ReadLn();
					}
					else
					{
						s = ReadLnStream(InStream, ref eof, 0);
					}
					lowcs = Borland.Vcl.Units.SysUtils.LowerCase(s);

					// Only a line that contains "<sdlcsuitegeomap", and also "sdlcsuite", starts
					// the data block.
					tagAccepted = (Borland.Delphi.Units.System.Pos("<" + xmlTagIds[0], lowcs) > 0);
					if (tagAccepted)
					{
						tagAccepted = Borland.Delphi.Units.System.Pos("sdlcsuite", lowcs) > 0;
					}
					if (tagAccepted)
					{
						param = "";
						// Each attribute value is copied from just past its opening quote up to
						// p2; the added offset is the length of the attribute prefix, e.g. 4 for
						// id=".
						pos = Borland.Delphi.Units.System.Pos("id=\"", lowcs);
						if (pos > 0)
						{
							p2 = NumberedPos("\"", lowcs, pos, 2, false);
							param = StripLTBlanks(Borland.Delphi.Units.System.Copy(lowcs, pos + 4, p2 - pos - 4));
						}
						// An empty DataID accepts the first geomap block whatever its id,
						// including one with no id attribute.
						if ((DataID != "") && (param != DataID))
						{
							tagAccepted = false;
						}

						CalibData.MapFName = "";
						pos = Borland.Delphi.Units.System.Pos("map=\"", lowcs);
						if (pos > 0)
						{
							p2 = NumberedPos("\"", lowcs, pos, 2, false);
							CalibData.MapFName = StripLTBlanks(Borland.Delphi.Units.System.Copy(lowcs, pos + 5, p2 - pos - 5));
						}

						CalibData.Caption = "";
						pos = Borland.Delphi.Units.System.Pos("caption=\"", lowcs);
						if (pos > 0)
						{
							p2 = NumberedPos("\"", lowcs, pos, 2, false);
							// The caption is copied from s, not lowcs, so it keeps its original
							// case; positions found in lowcs are valid in s because LowerCase
							// keeps the length.
							CalibData.Caption = StripLTBlanks(Borland.Delphi.Units.System.Copy(s, pos + 9, p2 - pos - 9));
						}

						// With no model attribute the model defaults to biquadratic; otherwise the
						// name's index from StringIx, minus one, is cast to TCalibModel, which
						// relies on xmlCalibModel being in enum order.
						CalibModel = TCalibModel.cmBiquadraticPn;
						pos = Borland.Delphi.Units.System.Pos("model=\"", lowcs);
						if (pos > 0)
						{
							p2 = NumberedPos("\"", lowcs, pos, 2, false);
							ModelName = StripLTBlanks(Borland.Delphi.Units.System.Copy(lowcs, pos + 7, p2 - pos - 7));
							CalibModel = (TCalibModel)(byte)(StringIx(ModelName, xmlCalibModel) - 1);
						}
					}
					if (SrcIsFile)
					{
						myRes = tagAccepted || tf.Eof();
					}
					else
					{
						myRes = tagAccepted | eof;
					}
				} while (!myRes);

				// From here on, malformed content raises EEvviTixError rather than returning
				// false; the result is true as soon as a matching block was found, even if it
				// holds no data tags.
				if (tagAccepted) // sdlcsuitegeomap tag contains the requested ID or no ID was requested
				{
					result = true;
					CalibData.NumCalLines = 0;

					// Starting at xmlGeoMapBegin only serves to enter the loop; it ends when the
					// reader yields the closing geomap tag or xmlInvalid.
					tag = TGeoXmlTag.xmlGeoMapBegin;
					while ((tag != TGeoXmlTag.xmlGeoMapEnd) && (tag != TGeoXmlTag.xmlInvalid))
					{
						if (SrcIsFile)
						{
							tag = (TGeoXmlTag)((byte)GARLETOR_streams.Units.GARLETOR_streams.ReadNextTagInTextFile(tf, xmlTagIds, ref sParam, ref sPointArray));
						}
						else
						{
							tag = (TGeoXmlTag)((byte)GARLETOR_streams.Units.GARLETOR_streams.ReadNextTagInStream(InStream, xmlTagIds, ref sParam, ref sPointArray));
						}

						// Landmark and symbol tags, and any other tags, pass through this switch
						// without effect.
						switch (tag)
						{
							case TGeoXmlTag.xmlGeoMapCalLine:
								// CalLines has fixed capacity. NumCalLines is raised before
								// filling, so NumCalLines - 1 indexes the new line.
								if (CalibData.NumCalLines >= CalibData.CalLines.Length)
								{
									throw new EEvviTixError("ParseCalibData: too many graticule lines");
								}
								CalibData.NumCalLines = CalibData.NumCalLines + 1;
								// The offset 6 skips type=" so the copy starts at the value; only
								// "parallel" and "meridian" are accepted.
								pos = Borland.Delphi.Units.System.Pos("type=\"", sParam) + 6;
								i = NumberedPos("\"", sParam, pos, 1, true);
								sLType = Borland.Vcl.Units.SysUtils.LowerCase(Borland.Delphi.Units.System.Copy(sParam, pos, i - pos));
								if (sLType == "parallel")
								{
									CalibData.CalLines[CalibData.NumCalLines - 1].LineType = TGratLineKind.gtlParallel;
								}
								else if (sLType == "meridian")
								{
									CalibData.CalLines[CalibData.NumCalLines - 1].LineType = TGratLineKind.gtlMeridian;
								}
								else
								{
									throw new EEvviTixError("ParseCalibData: invalid type of graticule line: type=\"" + sLType + "\"");
								}

								pos = Borland.Delphi.Units.System.Pos("value=\"", sParam) + 7;
								d = ScanFPNum(sParam, true, 3, ref pos);
								CalibData.CalLines[CalibData.NumCalLines - 1].LineValue = d;

								pos = Borland.Delphi.Units.System.Pos("npoints=\"", sParam) + 9;
								numPoints = ScanDecimal(sParam, ref pos);
								CalibData.CalLines[CalibData.NumCalLines - 1].NumPoints = numPoints;

								// The point list has the form [x,y][x,y]...; each pass copies the
								// text inside the first bracket pair and deletes everything
								// through its ']'. For "[10,20][30,40]" the first pass yields
								// x=10, y=20 and leaves "[30,40]". The loop stops at the first
								// text without a well-formed pair.
								i = 0;
								while (sPointArray != "")
								{
									pos = Borland.Delphi.Units.System.Pos("[", sPointArray);
									p2 = Borland.Delphi.Units.System.Pos("]", sPointArray);
									if ((p2 > pos) && (pos > 0))
									{
										sParam = Borland.Delphi.Units.System.Copy(sPointArray, pos + 1, p2 - pos - 1);
										Borland.Delphi.Units.System.Delete(ref sPointArray, 1, p2);
										pos = 1;
										x = ScanDecimal(sParam, ref pos);
										pos = Borland.Delphi.Units.System.Pos(",", sParam) + 1;
										y = ScanDecimal(sParam, ref pos);
										if (i >= CalibData.CalLines[CalibData.NumCalLines - 1].CalPoints.Length)
										{
											throw new EEvviTixError("ParseCalibData: too many calibration points");
										}
										i++;
										// Points are scanned as integers and stored as doubles.
										CalibData.CalLines[CalibData.NumCalLines - 1].CalPoints[i - 1].X = (double)x;
										CalibData.CalLines[CalibData.NumCalLines - 1].CalPoints[i - 1].Y = (double)y;
									}
									else
									{
										sPointArray = "";
									}
								}
								// The counted points must equal the npoints attribute, so a
								// missing or extra pair fails the whole parse.
								if (i != numPoints)
								{
									throw new EEvviTixError("ParseCalibData: specified number of calibration points and actual number does not match");
								}

								break;

							// Each extent pair is latitude then longitude. The longitude is
							// scanned from after the comma, then the text is cut at the comma and
							// the latitude is scanned from the start. For "[47.5,16.3]" the comma
							// is at 5, Longit becomes 16.3, and the remaining "47.5" becomes
							// Latit.
							case TGeoXmlTag.xmlExtents:
								i = 0;
								while (sPointArray != "")
								{
									pos = Borland.Delphi.Units.System.Pos("[", sPointArray);
									p2 = Borland.Delphi.Units.System.Pos("]", sPointArray);
									if ((p2 > pos) && (pos > 0))
									{
										sParam = Borland.Delphi.Units.System.Copy(sPointArray, pos + 1, p2 - pos - 1);
										Borland.Delphi.Units.System.Delete(ref sPointArray, 1, p2);
										pos = Borland.Delphi.Units.System.Pos(",", sParam) + 1;
										p2 = pos;
										c.Longit = ScanFPNum(sParam, true, 3, ref pos);
										Borland.Delphi.Units.System.Delete(ref sParam, p2 - 1, 255);
										pos = 1;
										c.Latit = ScanFPNum(sParam, true, 3, ref pos);
										if (i >= CalibData.Corners.Length)
										{
											throw new EEvviTixError("ParseCalibData: too many extent points");
										}
										// Corners are filled in order from index 0, and no corner
										// count is stored; corners beyond the last pair keep their
										// earlier values.
										CalibData.Corners[i] = c;
										i++;
									}
									else
									{
										sPointArray = "";
									}
								}
								break;

							// Each quad entry holds latitude, longitude, map x and map y. After
							// each value, pos++ steps over one character, so the four values are
							// expected to be separated by single characters.
							case TGeoXmlTag.xmlCalQuads:
								pos = Borland.Delphi.Units.System.Pos("npoints=\"", sParam) + 9;
								CalibData.NumCalQuads = ScanDecimal(sParam, ref pos);

								i = 0;
								while (sPointArray != "")
								{
									pos = Borland.Delphi.Units.System.Pos("[", sPointArray);
									p2 = Borland.Delphi.Units.System.Pos("]", sPointArray);
									if ((p2 > pos) && (pos > 0))
									{
										sParam = Borland.Delphi.Units.System.Copy(sPointArray, pos + 1, p2 - pos - 1);
										Borland.Delphi.Units.System.Delete(ref sPointArray, 1, p2);
										if (i >= CalibData.CalQuads.Length)
										{
											throw new EEvviTixError("ParseCalibData: too many calibration points");
										}
										i++;
										pos = 1;
										CalibData.CalQuads[i - 1].Latitude = ScanFPNum(sParam, false, 1, ref pos);
										pos++;
										CalibData.CalQuads[i - 1].Longitude = ScanFPNum(sParam, false, 1, ref pos);
										pos++;
										CalibData.CalQuads[i - 1].MapX = ScanDecimal(sParam, ref pos);
										pos++;
										CalibData.CalQuads[i - 1].MapY = ScanDecimal(sParam, ref pos);
									}
									else
									{
										sPointArray = "";
									}
								}
								if (i != CalibData.NumCalQuads)
								{
									throw new EEvviTixError("ParseCalibData: specified number of calibration points and actual number does not match");
								}
								break;

							// The resolution is read from the tag's content text, not from its
							// attributes.
							case TGeoXmlTag.xmlResolution:
								pos = 1;
								CalibData.Resolution = ScanFPNum(sPointArray, true, 3, ref pos);
								break;
						}
					} // of tag reading loop
				}
				// The file is closed only on this path, after a successful open; a stream is left
				// as it is.
				if (SrcIsFile)
				{
					Borland.Delphi.Units.System.CloseFile(tf);
				}
			}
		return result;
		}

		public static bool ParseCalibData(string FName, string DataID, ref TCalibData CalibData, ref TCalibModel CalibModel)
		{
			// The file variant passes no stream, and the parser opens FName itself.
			return ParseCalibDataIntern(true, null, FName, DataID, ref CalibData, ref CalibModel);
		}

		public static bool ParseCalibData(TMemoryStream InStream, string DataID, ref TCalibData CalibData, ref TCalibModel CalibModel)
		{
			// The stream variant passes an empty file name, which the parser does not use when
			// reading from a stream.
			return ParseCalibDataIntern(false, InStream, "", DataID, ref CalibData, ref CalibModel);
		}

		/// <summary>
		/// Returns a red-filled black cross of half-size 8. Direction 90 and length 40 only matter
		/// for arrow kinds, where they give a 40-pixel arrow pointing right under the drawing
		/// routine's angle convention. __Initialize__ runs before any field is set.
		/// </summary>
		public static TSymbol DefaultSymbolRecord()
		{
			TSymbol DefaultSymbolRecord = new TSymbol();
			DefaultSymbolRecord.__Initialize__();
			DefaultSymbolRecord.Properties.Kind = TLandMarkElement.lmCross;
			DefaultSymbolRecord.Properties.Size = 8;
			DefaultSymbolRecord.Properties.FGColor = Borland.Vcl.Units.Graphics.clBlack;
			DefaultSymbolRecord.Properties.BGColor = Borland.Vcl.Units.Graphics.clRed;
			DefaultSymbolRecord.Properties.Transparent = false;
			DefaultSymbolRecord.Properties.Direction = 90;
			DefaultSymbolRecord.Properties.Length = 40;
			DefaultSymbolRecord.Name[0] = 0;
			DefaultSymbolRecord.Category = 0;

			return DefaultSymbolRecord;
		}
	}
}
