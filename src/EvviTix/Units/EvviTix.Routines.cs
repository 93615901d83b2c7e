using System;
using System.Globalization;
using Borland.Vcl;
using Streams = GARLETOR_streams.Units.GARLETOR_streams;

namespace EvviTix.Units
{
    public sealed partial class EvviTix
    {
        /// <summary>This unit's notice tables are empty; the vector unit's notice is the same one.</summary>
        internal static string GetLightEdMsg(string RName) => global::ZenlaVex.Units.ZenlaVex.GetLightEdMsg(RName);

        // The string routines of the unit are those of the string and file units.
        internal static string ReadLnStream(TStream InStream, ref bool eof, int EOLMode) => Streams.ReadLnStream(InStream, ref eof, EOLMode);
        internal static int NumberedPos(string SubStr, string MainStr, int StartIx, int Count, bool IgnoreCase) => global::EvraNix.Units.EvraNix.NumberedPos(SubStr, MainStr, StartIx, Count, IgnoreCase);
        internal static string StripLTBlanks(string Instring) => global::EvraNix.Units.EvraNix.StripLTBlanks(Instring);
        internal static int StringIx(string InString, params string[] SArray) => global::EvraNix.Units.EvraNix.StringIx(InString, SArray);
        internal static string strff(double r, int FieldWidth, int DecP) => global::EvraNix.Units.EvraNix.strff(r, FieldWidth, DecP);
        internal static double ScanFPNum(string Instring, bool AllowExp, int DecPChar, ref int Idx) => global::SyriTia.Units.SyriTia.ScanFPNum(Instring, AllowExp, DecPChar, ref Idx);
        internal static int ScanDecimal(string Instring, ref int Idx) => global::SyriTia.Units.SyriTia.ScanDecimal(Instring, ref Idx);

        static string Num(double d) => d.ToString("0.0#########", CultureInfo.InvariantCulture);

        /// <summary>
        /// Writes CalibData as a geomap block that ParseCalibData and TGeoMap.LoadCalDataFromXML
        /// read: the header tag with id, map, caption and model, the extents ([lat,lon] for the
        /// four corners), the graticule lines ([x,y] points), the calibration points
        /// ([lat,lon,x,y]), the resolution and the closing tag. CreateHeader puts the XML
        /// declaration first.
        /// </summary>
        public static void WriteRawCalDataToOpenXMLFile(ref Borland.Delphi.Text OutFile, bool CreateHeader, string DataID, TCalibData CalibData, TCalibModel CalibModel)
        {
            int i, j;
            if (CreateHeader)
                OutFile.WriteWideString("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>").WriteLn();
            OutFile.WriteWideString("<" + xmlTagIds[(int)TGeoXmlTag.xmlGeoMapBegin] + " id=\"" + DataID + "\" map=\"" + CalibData.MapFName
                + "\" caption=\"" + CalibData.Caption + "\" model=\"" + xmlCalibModel[(int)CalibModel] + "\">").WriteLn();
            OutFile.WriteWideString("<" + xmlTagIds[(int)TGeoXmlTag.xmlExtents] + ">");
            for (i = 0; i < 4; i++)
                OutFile.WriteWideString("[" + Num(CalibData.Corners[i].Latit) + "," + Num(CalibData.Corners[i].Longit) + "]");
            OutFile.WriteWideString("</" + xmlTagIds[(int)TGeoXmlTag.xmlExtents] + ">").WriteLn();
            for (i = 0; i < CalibData.NumCalLines; i++)
            {
                TCalibLine cl = CalibData.CalLines[i];
                OutFile.WriteWideString("<" + xmlTagIds[(int)TGeoXmlTag.xmlGeoMapCalLine] + " type=\""
                    + (cl.LineType == TGratLineKind.gtlParallel ? "parallel" : "meridian") + "\" value=\"" + Num(cl.LineValue)
                    + "\" npoints=\"" + cl.NumPoints + "\">");
                for (j = 0; j < cl.NumPoints; j++)
                    OutFile.WriteWideString("[" + (int)Math.Round(cl.CalPoints[j].X) + "," + (int)Math.Round(cl.CalPoints[j].Y) + "]");
                OutFile.WriteWideString("</" + xmlTagIds[(int)TGeoXmlTag.xmlGeoMapCalLine] + ">").WriteLn();
            }
            OutFile.WriteWideString("<" + xmlTagIds[(int)TGeoXmlTag.xmlCalQuads] + " npoints=\"" + CalibData.NumCalQuads + "\">");
            for (i = 0; i < CalibData.NumCalQuads; i++)
                OutFile.WriteWideString("[" + Num(CalibData.CalQuads[i].Latitude) + "," + Num(CalibData.CalQuads[i].Longitude) + ","
                    + CalibData.CalQuads[i].MapX + "," + CalibData.CalQuads[i].MapY + "]");
            OutFile.WriteWideString("</" + xmlTagIds[(int)TGeoXmlTag.xmlCalQuads] + ">").WriteLn();
            OutFile.WriteWideString("<" + xmlTagIds[(int)TGeoXmlTag.xmlResolution] + ">" + Num(CalibData.Resolution)
                + "</" + xmlTagIds[(int)TGeoXmlTag.xmlResolution] + ">").WriteLn();
            OutFile.WriteWideString("<" + xmlTagIds[(int)TGeoXmlTag.xmlGeoMapEnd] + ">").WriteLn();
        }

        /// <summary>
        /// Finds the line holding the opening tag xmlTagIds[Begin] (with id="DataID" unless
        /// DataID is empty) and returns it; null when the file ends first.
        /// </summary>
        internal static string FindBlockHeader(Borland.Delphi.Text InFile, TGeoXmlTag Begin, string DataID)
        {
            DataID = Borland.Vcl.Units.SysUtils.LowerCase(DataID);
            while (!InFile.Eof())
            {
                string s = InFile.ReadLn();
                string lowcs = Borland.Vcl.Units.SysUtils.LowerCase(s);
                if (Borland.Delphi.Units.System.Pos("<" + xmlTagIds[(int)Begin], lowcs) > 0
                    && (DataID == "" || Borland.Vcl.Units.SysUtils.LowerCase(Streams.ScanForXMLAttrib(s, "id")) == DataID))
                    return s;
            }
            return null;
        }

        /// <summary>
        /// Reads the symbol attributes of a landmark or symbol tag into Props; absent attributes
        /// keep their values. kind is a TLandMarkElement name without "lm" (cross, square, ...),
        /// colours are TColor numbers, transparent is 0 or 1.
        /// </summary>
        internal static void ReadSymbolProps(string Attrib, ref TSymbolProps Props)
        {
            string s = Streams.ScanForXMLAttrib(Attrib, "kind");
            if (s != "" && Enum.TryParse("lm" + s, true, out TLandMarkElement k))
                Props.Kind = k;
            Props.Size = IntAttrib(Attrib, "size", Props.Size);
            Props.FGColor = (TColor)IntAttrib(Attrib, "fgcolor", (int)Props.FGColor);
            Props.BGColor = (TColor)IntAttrib(Attrib, "bgcolor", (int)Props.BGColor);
            Props.Transparent = IntAttrib(Attrib, "transparent", Props.Transparent ? 1 : 0) != 0;
            Props.Direction = IntAttrib(Attrib, "direction", Props.Direction);
            Props.Length = IntAttrib(Attrib, "length", Props.Length);
        }

        internal static int IntAttrib(string Attrib, string Name, int Default)
        {
            string s = Streams.ScanForXMLAttrib(Attrib, Name);
            int p = 1;
            return s == "" ? Default : ScanDecimal(s, ref p);
        }

        internal static double FloatAttrib(string Attrib, string Name, double Default)
        {
            string s = Streams.ScanForXMLAttrib(Attrib, Name);
            int p = 1;
            return s == "" ? Default : ScanFPNum(s, true, 3, ref p);
        }
    }
}
