/*
 * Holds the settings of a text label and reports each change through a single OnChange handler;
 * the settings are position, colours, shadow offset, layer, alignment, font, caption, mode and
 * attach setting. Every property setter goes through a SetTxtLbl method, which stores the value
 * and calls Changed. WriteToOpenXMLFile writes the settings as a custtextlbl element with one tag
 * per line. ReadFromOpenXMLFile finds that element line by line, then reads tags one at a time
 * through TxtLabelGetXMLToken and TxtLogicIxToXMLToken; it writes fields directly and calls
 * Changed once at the end. The remaining members forward persistence and class-reference calls to
 * TPersistentHelper and TObjectHelper.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using BelsaRel.Units;

namespace BelsaRel
{
	[TUnitName("BelsaRel")]
	public partial class TCustomTextLabel : System.MarshalByRefObject, System.IDisposable, IPersistentMethods
	{
		internal TAlignment FAlignment;
		internal TVerticalAlignment FVertAlign;
		internal double FPosX, FPosY;
		internal TColor FColorBkg, FColorBrd, FColorShadow;
		/// <summary>
		/// SetTxtLblLayer keeps FLayer within 1 to 16, while the shadow offsets are signed and
		/// accepted as given.
		/// </summary>
		internal int FLayer, FXShadow, FYShadow;
		internal bool FVisible, FTransPar;
		internal TTxtLblMode FMode;
		/// <summary>
		/// Font object created once in the constructor; later fonts are copied into it through
		/// Assign rather than put in its place.
		/// </summary>
		internal TFont FFont;
		internal string FCaption;
		internal TTxtLblAttachMode FAttachDat;
		/// <summary>
		/// One handler slot, not a multicast list: adding a handler to OnChange replaces the one
		/// stored before.
		/// </summary>
		internal TNotifyEvent FOnChange;
		/// <summary>
		/// Set by Destroy, which does nothing else.
		/// </summary>
		internal bool Disposed_;

		internal void SetTxtLblAlignment(TAlignment al)
		{
			FAlignment = al;
			Changed();
		}

		internal void SetTxtLblVertAlignment(TVerticalAlignment al)
		{
			FVertAlign = al;
			Changed();
		}

		internal void SetTxtLblPosX(double value)
		{
			FPosX = value;
			Changed();
		}

		internal void SetTxtLblPosY(double value)
		{
			FPosY = value;
			Changed();
		}

		internal void SetTxtLblColorBkg(TColor value)
		{
			FColorBkg = value;
			Changed();
		}

		internal void SetTxtLblColorBrd(TColor value)
		{
			FColorBrd = value;
			Changed();
		}

		internal void SetTxtLblColorShadow(TColor value)
		{
			FColorShadow = value;
			Changed();
		}

		/// <summary>
		/// Values outside 1 to 16 are dropped without a change notice, so Layer = 0 or Layer = 17
		/// leaves the old layer in place.
		/// </summary>
		internal void SetTxtLblLayer(int value)
		{
			if (value >= 1 && value <= 16)
			{
				FLayer = value;
				Changed();
			}
		}

		internal void SetTxtLblVisible(bool value)
		{
			FVisible = value;
			Changed();
		}

		internal void SetTxtLblTranspar(bool value)
		{
			FTransPar = value;
			Changed();
		}

		internal void SetTxtLblMode(TTxtLblMode value)
		{
			FMode = value;
			Changed();
		}

		/// <summary>
		/// FFont stays the same object; its properties are taken from the given font through
		/// Assign.
		/// </summary>
		internal void SetTxtLblFont(TFont value)
		{
			FFont.Assign((System.MarshalByRefObject) value);
			Changed();
		}

		/// <summary>
		/// Replaces each control character below 32 other than '\n' with a blank before storing, so
		/// "a\tb\r\nc" is stored as "a b \nc". A null or empty string skips the loop and is stored
		/// as it is.
		/// </summary>
		internal void SetTxtLblCaption(string value)
		{
			int LastIx;
			int CharIx; 
			LastIx = value?.Length ?? 0;
			// CharIx is a 1-based position in the Delphi manner, so characters are read at CharIx
			// - 1; LastIx is raised to length + 1 below so the do-while stops right after the last
			// character.
			CharIx = 1;
			if (LastIx >= CharIx)
			{
				LastIx++;
				do
				{
					if (value[CharIx - 1] < 32U && value[CharIx - 1] != '\n')
					{
						Borland.Delphi.Units.System.SetChar(ref value, CharIx - 1, ' ');
					}
					CharIx++;
				}
				while (CharIx != LastIx);
			}
			FCaption = value;
			Changed();
		}

		internal void SetTxtLblScreenPos(TTxtLblAttachMode value)
		{
			FAttachDat = value;
			Changed();
		}

		internal void SetTxtLblShadowDx(int value)
		{
			FXShadow = value;
			Changed();
		}

		internal void SetTxtLblShadowDy(int value)
		{
			FYShadow = value;
			Changed();
		}

		/// <summary>
		/// When a file is read into a new label, these defaults remain for every tag the file
		/// lacks: position (100, 10), layer 1, zero shadow offset with a gray shadow, centred and
		/// bottom-aligned, silver background, black border, opaque, empty caption, simple mode,
		/// visible.
		/// </summary>
		protected internal TCustomTextLabel()
		{
			TPersistentHelper.Create((System.MarshalByRefObject) this);
			FPosX = 100.0;
			FPosY = 10.0;
			FLayer = 1;
			FXShadow = 0;
			FYShadow = 0;
			FColorShadow = Borland.Vcl.TColor.clGray;
			FAlignment = TAlignment.taCenter;
			FVertAlign = TVerticalAlignment.vaBottom;
			FAttachDat = TTxtLblAttachMode.tlamNone;
			FColorBkg = Borland.Vcl.TColor.clSilver;
			FColorBrd = Borland.Vcl.TColor.clBlack;
			FTransPar = false;
			FCaption = "";
			FMode = TTxtLblMode.tlsimple;
			FOnChange = null;
			FVisible = true;
			FFont = new TFont();
			FFont.Assign((System.MarshalByRefObject) Font);
		}

		/// <summary>
		/// Only sets Disposed_ and releases nothing; calling it again has no further effect.
		/// IDisposable.Dispose routes here, so a using block and an explicit Destroy do the same.
		/// </summary>
		protected internal virtual void Destroy()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
			}
		}

		void System.IDisposable.Dispose()
		{
			this.Destroy();
		}

		/// <summary>
		/// Called by every setter and once after a file read. It does nothing when no handler is
		/// set, and otherwise passes this label as the sender.
		/// </summary>
		protected internal void Changed()
		{
			if ((object) FOnChange != null)
			{
				FOnChange(this);
			}
		}

		/// <summary>
		/// Each property setter below goes through its SetTxtLbl method. Assigning a property
		/// therefore raises OnChange, except for Layer with an out-of-range value.
		/// </summary>
		protected internal double PosX
		{
			get
			{
				return FPosX;
			}
			
			set
			{
				SetTxtLblPosX(value);
			}
		}

		protected internal double PosY
		{
			get
			{
				return FPosY;
			}
			
			set
			{
				SetTxtLblPosY(value);
			}
		}

		protected internal int Layer
		{
			get
			{
				return FLayer;
			}
			
			set
			{
				SetTxtLblLayer(value);
			}
		}

		protected internal TTxtLblAttachMode AttachToData
		{
			get
			{
				return FAttachDat;
			}
			
			set
			{
				SetTxtLblScreenPos(value);
			}
		}

		protected internal TColor ColorBkg
		{
			get
			{
				return FColorBkg;
			}
			
			set
			{
				SetTxtLblColorBkg(value);
			}
		}

		protected internal TColor ColorBorder
		{
			get
			{
				return FColorBrd;
			}
			
			set
			{
				SetTxtLblColorBrd(value);
			}
		}

		protected internal TColor ColorShadow
		{
			get
			{
				return FColorShadow;
			}
			
			set
			{
				SetTxtLblColorShadow(value);
			}
		}

		protected internal int ShadowDx
		{
			get
			{
				return FXShadow;
			}
			
			set
			{
				SetTxtLblShadowDx(value);
			}
		}

		protected internal int ShadowDy
		{
			get
			{
				return FYShadow;
			}
			
			set
			{
				SetTxtLblShadowDy(value);
			}
		}

		protected internal bool Transparent
		{
			get
			{
				return FTransPar;
			}
			
			set
			{
				SetTxtLblTranspar(value);
			}
		}

		protected internal TAlignment Alignment
		{
			get
			{
				return FAlignment;
			}
			
			set
			{
				SetTxtLblAlignment(value);
			}
		}

		protected internal TVerticalAlignment VerticalAlignment
		{
			get
			{
				return FVertAlign;
			}
			
			set
			{
				SetTxtLblVertAlignment(value);
			}
		}

		protected internal TFont Font
		{
			get
			{
				return FFont;
			}
			
			set
			{
				SetTxtLblFont(value);
			}
		}

		protected internal TTxtLblMode Mode
		{
			get
			{
				return FMode;
			}
			
			set
			{
				SetTxtLblMode(value);
			}
		}

		protected internal string Caption
		{
			get
			{
				return FCaption;
			}
			
			set
			{
				SetTxtLblCaption(value);
			}
		}

		protected internal bool Visible
		{
			get
			{
				return FVisible;
			}
			
			set
			{
				SetTxtLblVisible(value);
			}
		}

		/// <summary>
		/// Synchronized locks on this instance, so reads and writes of the handler slot made
		/// through the event accessors do not interleave.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnChange()
		{
			return FOnChange;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}

		/// <summary>
		/// Adding replaces whatever handler is stored. Removing clears the slot only when the given
		/// handler equals the stored one, so removing a handler that was already replaced leaves
		/// the newer one in place.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		protected internal event TNotifyEvent OnChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnChange(), value))
				{
					set_OnChange(null);
				}
			}
		}

		/// <summary>
		/// Writes one custtextlbl element, with each line prefixed by Indent blanks; with
		/// CreateHeader an XML declaration comes first. DataID goes into the id attribute that
		/// ReadFromOpenXMLFile can match on. IOTest follows every write, so an I/O failure is
		/// checked at the step where it happened.
		/// </summary>
		protected internal void WriteToOpenXMLFile(ref Text OutFile, bool CreateHeader, string DataID, int Indent)
		{
			if (CreateHeader)
			{
				OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("<?xml version=\"1.0\"?>", 0).WriteLn();
				Borland.Delphi.Units.System.IOTest();
			}
			OutFile.WriteLn();
			Borland.Delphi.Units.System.IOTest();
			OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("<!-- TCustomTextLabel / GARLETOR Component Suite -->", 0).WriteLn();
			Borland.Delphi.Units.System.IOTest();
			OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("<custtextlbl sig=\"SDLCSuite\" vers=\"1.0\" id=\"", 0).WriteWideString(DataID, 0).WriteWideString("\">", 0).WriteLn();
			Borland.Delphi.Units.System.IOTest();
			// Written with WriteFloat and read back with ScanFPNum in the reader's xmlPosXY case.
			OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("  <posxy x=", 0).WriteFloat(FPosX, 12, -2).WriteWideString(" y=", 0).WriteFloat(FPosY, 12, -2).WriteWideString(" />", 0).WriteLn();
			Borland.Delphi.Units.System.IOTest();
			// The caption is written between the tags with '&', '<' and '>' as entities. Readers
			// take everything up to the next "</" as its text.
			OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("  <caption>", 0).WriteWideString(FCaption?.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"), 0).WriteWideString("</caption>", 0).WriteLn();
			Borland.Delphi.Units.System.IOTest();
			// Each colour is written as '$' plus a 6-digit Hex value, and the reader turns it back
			// into a TColor with ScanHex.
			OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("  <colors brd=$", 0).WriteWideString(Units.BelsaRel.Hex((System.Int32) FColorBrd, 6), 0).WriteWideString(" bg=$", 0).WriteWideString(Units.BelsaRel.Hex((System.Int32) FColorBkg, 6), 0).WriteWideString(" shdw=$", 0).WriteWideString(Units.BelsaRel.Hex((System.Int32) FColorShadow, 6), 0).WriteWideString(" />", 0).WriteLn();
			Borland.Delphi.Units.System.IOTest();
			OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("  <shadowofs dx=", 0).WriteWideString(SysUtils.IntToStr(FXShadow), 0).WriteWideString(" dy=", 0).WriteWideString(SysUtils.IntToStr(FYShadow), 0).WriteWideString(" />", 0).WriteLn();
			Borland.Delphi.Units.System.IOTest();
			OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("  <layer val=", 0).WriteWideString(SysUtils.IntToStr(FLayer), 0).WriteWideString(" />", 0).WriteLn();
			Borland.Delphi.Units.System.IOTest();
			// The reader sets Transparent and Visible only when the value scans as the decimal 1;
			// any other value reads back as false.
			OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("  <transparent val=", 0).WriteWideString(Units.BelsaRel.BoolToStr(FTransPar, 3), 0).WriteWideString(" />", 0).WriteLn();
			Borland.Delphi.Units.System.IOTest();
			OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("  <visible val=", 0).WriteWideString(Units.BelsaRel.BoolToStr(FVisible, 3), 0).WriteWideString(" />", 0).WriteLn();
			Borland.Delphi.Units.System.IOTest();
			// The enum ordinal indexes the name tables. The reader looks the name up with StringIx
			// and subtracts 1 to get the ordinal back.
			OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("  <alignment horiz=", 0).WriteWideString(Units.BelsaRel.xmlAlignment[((int) FAlignment)], 0).WriteWideString(" vert=", 0).WriteWideString(Units.BelsaRel.xmlVerticalAlignment[((int) (System.Byte) FVertAlign)], 0).WriteWideString(" />", 0).WriteLn();
			Borland.Delphi.Units.System.IOTest();
			OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("  <attachmode val=", 0).WriteWideString(Units.BelsaRel.xmlTxtLblAttachMode[((int) (System.Byte) FAttachDat)], 0).WriteWideString(" />", 0).WriteLn();
			Borland.Delphi.Units.System.IOTest();
			// Builds a blank-separated list of style names from the set bits of Font.Style, one
			// bit per TFontStyle ordinal. For bold plus underline it collects a blank, the bold
			// name, a blank and the underline name; the leading blank is then removed.
			System.String xlDataString;
			xlDataString = "";
			if (((int) Font.Style & (1 << (int) TFontStyle.fsBold)) != 0)
			{
				xlDataString = xlDataString + " " + Units.BelsaRel.xmlFontStyle[((int) TFontStyle.fsBold)];
			}
			if (((int) Font.Style & (1 << (int) TFontStyle.fsItalic)) != 0)
			{
				xlDataString = xlDataString + " " + Units.BelsaRel.xmlFontStyle[((int) TFontStyle.fsItalic)];
			}
			if (((int) Font.Style & (1 << (int) TFontStyle.fsUnderline)) != 0)
			{
				xlDataString = xlDataString + " " + Units.BelsaRel.xmlFontStyle[((int) TFontStyle.fsUnderline)];
			}
			if (((int) Font.Style & (1 << (int) TFontStyle.fsStrikeOut)) != 0)
			{
				xlDataString = xlDataString + " " + Units.BelsaRel.xmlFontStyle[((int) TFontStyle.fsStrikeOut)];
			}
			if ((xlDataString?.Length ?? 0) > 0)
			{
				// Delete counts positions from 1, so this drops the first character, the leading
				// blank.
				Borland.Delphi.Units.System.Delete(ref  xlDataString, 1, 1);
			}
			OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("  <font name=\"", 0).WriteWideString(FFont.Name, 0).WriteWideString("\" size=", 0).WriteInteger(FFont.Size, 0).WriteWideString(" color=$", 0).WriteWideString(Units.BelsaRel.Hex((System.Int32) FFont.Color, 6), 0).WriteWideString(" style=\"", 0).WriteWideString(xlDataString, 0).WriteWideString("\" />", 0).WriteLn();
			Borland.Delphi.Units.System.IOTest();
			OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("  <style val=", 0).WriteWideString(Units.BelsaRel.xmlTxtLblMode[((int) (System.Byte) FMode)], 0).WriteWideString(" />", 0).WriteLn();
			Borland.Delphi.Units.System.IOTest();
			OutFile.WriteWideString(Units.BelsaRel.MultiChar(' ', Indent), 0).WriteWideString("</custtextlbl>", 0).WriteLn();
			Borland.Delphi.Units.System.IOTest();
		}

		/// <summary>
		/// Returns true only when the closing custtextlbl tag is reached. It first reads whole
		/// lines until one holds "&lt;custtextlbl" and "sdlcsuite" and, when DataID is not empty,
		/// an id equal to DataID. If the end of file comes first, nothing changes and Changed is
		/// not called. The matching line is consumed, so tag reading starts on the next line.
		/// </summary>
		protected internal bool ReadFromOpenXMLFile(ref Text InFile, string DataID)
		{
			bool Result;
			TxtLabelXMLTokens CurrXMLToken;
			bool Found;
			System.String xlData;
			System.Int32 i;
			System.Boolean AtEof;
			Result = false;
			Found = false;
			// Lowercased because each line read is lowercased too, which makes the id comparison
			// case-insensitive.
			DataID = SysUtils.LowerCase(DataID);
			/*repeat*/
			for(;;)
			{
				xlData = InFile.ReadWideString();
				InFile.ReadLn();
				Borland.Delphi.Units.System.IOTest();
				xlData = SysUtils.LowerCase(xlData);
				i = Borland.Delphi.Units.System.Pos("<custtextlbl", xlData);
				Found = i > 0;
				if (Found)
				{
					Found = Borland.Delphi.Units.System.Pos("sdlcsuite", xlData) > 0;
				}
				if (Found && Borland.Delphi.Units.System.CompareStr(DataID, "") != 0)
				{
					System.String tempDataID;
					tempDataID = "";
					// Copy starts at i + 4, just past id=", and takes x - i - 4 characters, so x
					// has to be the closing quote. For id="ab" with i = 40, the closing quote is
					// at 46 and the copy covers positions 44 to 45, giving "ab". A line with no id
					// attribute gives an empty id, which matches no non-empty DataID.
					i = Borland.Delphi.Units.System.Pos("id=\"", xlData);
					if (i > 0)
					{
						System.Int32 x;
						x = Units.BelsaRel.NumberedPos("\"", xlData, i, 2, false);
						tempDataID = Units.BelsaRel.StripLTBlanks(Borland.Delphi.Units.System.Copy(xlData, i + 4, x - i - 4));
					}
					if (Borland.Delphi.Units.System.CompareStr(tempDataID, DataID) != 0)
					{
						Found = false;
					}
				}

				if (Found)
				{
					break;
				}
				AtEof = InFile.Eof();
				Borland.Delphi.Units.System.IOTest();
				if (AtEof)
				{
					break;
				}
			}
			// The switch has no default, so tags it does not know are skipped. The loop ends at
			// the closing tag or at end of file. At end of file Result stays false, but fields
			// already read keep their new values and Changed is still called.
			if (Found)
			{
				CloseToolSpec TokenData;
				System.String TagAttribs, TagContent;
				System.Boolean LoadingComplete;
				TokenData = default(CloseToolSpec);
				TagAttribs = "";
				TagContent = "";
				LoadingComplete = false;
				/*repeat*/
				for(;;)
				{
					// Each call consumes one tag. TagAttribs receives the attribute text and
					// TagContent the text between an opening and closing tag.
					CurrXMLToken = TxtLabelGetXMLToken(ref TokenData, ref InFile, ref TagAttribs, ref TagContent);
					switch (CurrXMLToken)
					{
						case 
							TxtLabelXMLTokens.xmlEndCustLbl :
							LoadingComplete = true;
							Result = true;
							break;

						case 
							TxtLabelXMLTokens.xmlCaption :
							FCaption = TagContent.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&");
							break;

						case 
							TxtLabelXMLTokens.xmlColors :
							i = 1;
							FColorBrd = (TColor) Units.BelsaRel.ScanHex(Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "brd"), ref i);
							i = 1;
							FColorBkg = (TColor) Units.BelsaRel.ScanHex(Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "bg"), ref i);
							i = 1;
							FColorShadow = (TColor) Units.BelsaRel.ScanHex(Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "shdw"), ref i);
							break;

						case 
							TxtLabelXMLTokens.xmlShadowofs :
							i = 1;
							FXShadow = Units.BelsaRel.ScanDecimal(Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "dx"), ref i);
							i = 1;
							FYShadow = Units.BelsaRel.ScanDecimal(Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "dy"), ref i);
							break;

						case 
							TxtLabelXMLTokens.xmlLayer :
							i = 1;
							// Stored in the field directly, so the 1 to 16 range of SetTxtLblLayer
							// does not apply to a value read from file.
							FLayer = Units.BelsaRel.ScanDecimal(Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "val"), ref i);
							break;

						case 
							TxtLabelXMLTokens.xmlTransparent :
							i = 1;
							FTransPar = 1 == Units.BelsaRel.ScanDecimal(Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "val"), ref i);
							break;

						case 
							TxtLabelXMLTokens.xmlVisible :
							i = 1;
							FVisible = 1 == Units.BelsaRel.ScanDecimal(Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "val"), ref i);
							break;

						case 
							TxtLabelXMLTokens.xmlAlign :
							xlData = Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "horiz");
							// The code treats StringIx as returning a 1-based table position, with
							// 0 for no match. Only positions 1 to 3 are taken, so an unknown name
							// leaves the alignment as it was.
							i = Units.BelsaRel.StringIx(xlData, Units.BelsaRel.xmlAlignment);
							if ((i > 0) && (i <= 3))
							{
								FAlignment = (TAlignment) (System.Byte) (i - 1);
							}
							xlData = Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "vert");
							i = Units.BelsaRel.StringIx(xlData, Units.BelsaRel.xmlVerticalAlignment);
							if ((i > 0) && (i <= 3))
							{
								FVertAlign = (TVerticalAlignment) (System.Byte) (i - 1);
							}
							break;

						case 
							TxtLabelXMLTokens.xmlAttachMode :
							i = Units.BelsaRel.StringIx(Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "val"), Units.BelsaRel.xmlTxtLblAttachMode);
							// An unknown name gives 0 and leaves the attach mode unchanged.
							if (i > 0)
							{
								FAttachDat = (TTxtLblAttachMode) (System.Byte) (i - 1);
							}
							break;

						case 
							TxtLabelXMLTokens.xmlFont :
							FFont.Name = Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "name");
							i = 1;
							FFont.Size = Units.BelsaRel.ScanDecimal(Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "size"), ref i);
							i = 1;
							FFont.Color = (TColor) Units.BelsaRel.ScanHex(Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "color"), ref i);
							// The style is a blank-separated list of the names in xmlFontStyle.
							xlData = " " + Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "style") + " ";
							i = 0;
							// Sets bit fs for each style name found, the same bit layout the
							// writer tests, then casts the mask to the style set.
							for (int fs = (int) TFontStyle.fsBold; fs <= (int) TFontStyle.fsStrikeOut; fs++)
							{
								if (Borland.Delphi.Units.System.Pos(" " + Units.BelsaRel.xmlFontStyle[fs] + " ", xlData) > 0)
								{
									i = i | (1 << fs);
								}
							}
							FFont.Style = (TFontStyles) i;
							break;

						case 
							TxtLabelXMLTokens.xmlStyle :
							i = Units.BelsaRel.StringIx(Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "val"), Units.BelsaRel.xmlTxtLblMode);
							// As with the attach mode, an unknown name leaves the mode unchanged.
							if (i > 0)
							{
								FMode = (TTxtLblMode) (System.Byte) (i - 1);
							}
							break;

						case 
							TxtLabelXMLTokens.xmlPosXY :
							i = 1;
							FPosX = Units.BelsaRel.ScanFPNum(Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "x"), true, 3, ref i);
							i = 1;
							FPosY = Units.BelsaRel.ScanFPNum(Units.BelsaRel.ScanForXMLAttrib(TagAttribs, "y"), true, 3, ref i);
							break;
					}
					if (LoadingComplete)
					{
						break;
					}
					AtEof = InFile.Eof();
					Borland.Delphi.Units.System.IOTest();
					if (AtEof)
					{
						break;
					}
				}
				Changed();
			}
			return Result;
		}

		/// <summary>
		/// Each virtual persistence method forwards to TPersistentHelper. The explicit
		/// IPersistentMethods members call the virtual ones, so a subclass override is also reached
		/// through the interface.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo((System.MarshalByRefObject) this, Dest);
		}

		void IPersistentMethods.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties((System.MarshalByRefObject) this, Filer);
		}

		void IPersistentMethods.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner((System.MarshalByRefObject) this);
		}

		System.MarshalByRefObject IPersistentMethods.GetOwner()
		{
			return this.GetOwner();
		}

		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign((System.MarshalByRefObject) this, Source);
		}

		public virtual System.String GetNamePath()
		{
			return TPersistentHelper.GetNamePath((System.MarshalByRefObject) this);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner((System.MarshalByRefObject) this);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(Borland.Delphi.ClassReference))]
		public Borland.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType((System.Object) this);
		}

		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class MetaTCustomTextLabel : Borland.Delphi.ClassReference
		{
			public static MetaTCustomTextLabel Instance;
			public MetaTCustomTextLabel()
			{
				FInstanceTypeHandle = typeof (BelsaRel.TCustomTextLabel).TypeHandle;
			}

			static MetaTCustomTextLabel()
			{
				Instance = new MetaTCustomTextLabel();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof( TCustomTextLabel).TypeHandle);
			}

			protected internal virtual object Create()
			{
				return new TCustomTextLabel();
			}
		}

		/// <summary>
		/// These static class methods take the class reference as Self and forward it to
		/// TObjectHelper.
		/// </summary>
		[TMethod((System.Byte) 4)]
		public static System.String ClassName(MetaTCustomTextLabel Self)
		{
			return TObjectHelper.ClassName((Borland.Delphi.ClassReference) Self);
		}

		[TMethod((System.Byte) 4)]
		public static System.Boolean ClassNameIs(MetaTCustomTextLabel Self, [System.Runtime.InteropServices.In] System.String Name)
		{
			return TObjectHelper.ClassNameIs((Borland.Delphi.ClassReference) Self, Name);
		}

		[TMethod((System.Byte) 4)]
		[return: TAliasType(typeof(Borland.Delphi.ClassReference))]
		public static Borland.Delphi.ClassReference ClassParent(MetaTCustomTextLabel Self)
		{
			return TObjectHelper.ClassParent((Borland.Delphi.ClassReference) Self);
		}

		[TMethod((System.Byte) 4)]
		public static System.Type ClassInfo(MetaTCustomTextLabel Self)
		{
			return TObjectHelper.ClassInfo((Borland.Delphi.ClassReference) Self);
		}

		[TMethod((System.Byte) 4)]
		public static System.Boolean InheritsFrom(MetaTCustomTextLabel Self, Borland.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((Borland.Delphi.ClassReference) Self, AClass);
		}

		[TMethod((System.Byte) 4)]
		public static System.Reflection.MemberInfo MethodAddress(MetaTCustomTextLabel Self, [System.Runtime.InteropServices.In] System.String AName)
		{
			return TObjectHelper.MethodAddress((Borland.Delphi.ClassReference) Self, AName);
		}

		[TMethod((System.Byte) 4)]
		public static System.String MethodName(MetaTCustomTextLabel Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((Borland.Delphi.ClassReference) Self, ACode);
		}

		public System.Object FieldAddress([System.Runtime.InteropServices.In] System.String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref  Message);
		}

		/// <summary>
		/// Runs the class constructor of Units.BelsaRel first; that class holds the tables the XML
		/// methods index.
		/// </summary>
		static TCustomTextLabel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.BelsaRel).TypeHandle);
		}

		/// <summary>
		/// Linear search of xmlCLblTagIds from the xmlPosXY ordinal upward. It stops at the first
		/// entry equal to the lowercased name or when the ordinal reaches 12, so a name with no
		/// match yields the token of ordinal 12.
		/// </summary>
		private static  TxtLabelXMLTokens TxtLogicIxToXMLToken([System.Runtime.InteropServices.In] ref CloseToolSpec CS, System.String Instring)
		{
			TxtLabelXMLTokens Result;
			Instring = SysUtils.LowerCase(Instring);
			Result = TxtLabelXMLTokens.xmlPosXY;
			while ((Borland.Delphi.Units.System.CompareStr(Instring, TxtLabelConsts.xmlCLblTagIds[((int) (System.Byte) Result)]) != 0) && ((System.Byte) Result < 12))
			{
				Result = (TxtLabelXMLTokens) (System.Byte) ((System.Byte) Result + 1);
			}
			return Result;
		}

		/// <summary>
		/// Reads one tag character by character: it skips to '&lt;', then collects everything up to
		/// and including '&gt;' into TempStr, leaving out the '&lt;'. For "&lt;layer val=1 /&gt;",
		/// TempStr is "layer val=1 /&gt;" with its first blank at 6. attrib becomes the 6
		/// characters from position 7, "val=1 ", trimmed to "val=1", and deleting from 6 leaves the
		/// name "layer".
		/// </summary>
		private static  TxtLabelXMLTokens TxtLabelGetXMLToken([System.Runtime.InteropServices.In] ref CloseToolSpec CS, [System.Runtime.InteropServices.In] ref  Text InFile, ref System.String attrib, ref System.String contents)
		{
			TxtLabelXMLTokens Result;
			System.Char InChar;
			System.Int32 i;
			System.String TempStr;
			System.Boolean AtEof;
			attrib = "";
			contents = "";
			InChar = InFile.ReadWideChar();
			Borland.Delphi.Units.System.IOTest();
			for(;;)
			{
				AtEof = InFile.Eof();
				Borland.Delphi.Units.System.IOTest();
				if (AtEof || InChar == '<')
				{
					break;
				}
				InChar = InFile.ReadWideChar();
				Borland.Delphi.Units.System.IOTest();
			}
			TempStr = "";
			for(;;)
			{
				AtEof = InFile.Eof();
				Borland.Delphi.Units.System.IOTest();
				if (AtEof || InChar == '>')
				{
					break;
				}
				InChar = InFile.ReadWideChar();
				Borland.Delphi.Units.System.IOTest();
				TempStr = TempStr + Borland.Delphi.Units.System.CharToString( InChar);
			}
			if (Borland.Delphi.Units.System.Pos("/>", TempStr) > 0)
			{
				i = Borland.Delphi.Units.System.Pos(" ", TempStr);
				attrib = Units.BelsaRel.StripLTBlanks(Borland.Delphi.Units.System.Copy(TempStr, i + 1, (TempStr?.Length ?? 0) - i - 2));
				Borland.Delphi.Units.System.Delete(ref  TempStr, i, (TempStr?.Length ?? 0) - i + 1);
				Result = TxtLogicIxToXMLToken(ref CS, TempStr);
			}
			else
			{
				// For "<caption>", TempStr is "caption>", which has no blank, and removing its
				// last character below leaves "caption". When there is a blank, attrib takes the
				// text after it without the final '>'.
				i = Borland.Delphi.Units.System.Pos(" ", TempStr);
				if (i > 0)
				{
					attrib = Units.BelsaRel.StripLTBlanks(Borland.Delphi.Units.System.Copy(TempStr, i + 1, (TempStr?.Length ?? 0) - i - 1));
					Borland.Delphi.Units.System.Delete(ref  TempStr, i, (TempStr?.Length ?? 0) - i);
				}
				Borland.Delphi.Units.System.Delete(ref  TempStr, TempStr?.Length ?? 0, 1);
				Result = TxtLogicIxToXMLToken(ref CS, TempStr);
				// Reset so the loop below does not stop at once on the '>' that ended the opening
				// tag.
				InChar = ' ';
				for(;;)
				{
					AtEof = InFile.Eof();
					Borland.Delphi.Units.System.IOTest();
					if (AtEof || InChar == '>')
					{
						break;
					}
					InChar = InFile.ReadWideChar();
					Borland.Delphi.Units.System.IOTest();
					contents = contents + Borland.Delphi.Units.System.CharToString( InChar);
				}
				// Cuts contents at its closing tag. For "Hi</caption>" (12 characters), "</" is at
				// 3; deleting 9 characters from 3 leaves "Hi>", and the next Delete removes that
				// '>' to give "Hi". A '>' inside the text would end the read early; the writer
				// stores it as &gt;, so caption text holds none.
				i = Borland.Delphi.Units.System.Pos("</", contents);
				if (i > 0)
				{
					Borland.Delphi.Units.System.Delete(ref  contents, i, (contents?.Length ?? 0) - i);
				}
				Borland.Delphi.Units.System.Delete(ref  contents, contents?.Length ?? 0, 1);
			}
			return Result;
		}
	}
}
