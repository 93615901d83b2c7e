using Borland.Vcl;

namespace EvviTix
{
    /// <summary>
    /// A geographic position in degrees. A record (struct), so a local can be filled and copied
    /// into an array slot, and new TCoords[4] holds four usable positions.
    /// </summary>
    public struct TCoords
    {
        public double Latit;
        public double Longit;
    }

    /// <summary>A calibration point: a geographic position and the map pixel it lies on.</summary>
    public struct TCalQuad
    {
        public double Latitude;
        public double Longitude;
        public int MapX;
        public int MapY;
    }

    /// <summary>A point of a graticule line in map pixels.</summary>
    public struct TCalPoint
    {
        public double X;
        public double Y;
    }

    /// <summary>
    /// A graticule line (a meridian or a parallel of value LineValue degrees) given by up to
    /// MAXCALPOINTS points on the map.
    /// </summary>
    public struct TCalibLine
    {
        public TGratLineKind LineType;
        public double LineValue;
        public int NumPoints;
        public TCalPoint[] CalPoints;

        public void __Initialize__()
        {
            CalPoints = new TCalPoint[Units.EvviTix.MAXCALPOINTS];
        }
    }

    /// <summary>
    /// The calibration of a map: its image file, caption, corner positions (TCorners order),
    /// resolution in metres per pixel, graticule lines and calibration points.
    /// </summary>
    public struct TCalibData
    {
        public string MapFName;
        public string Caption;
        public TCoords[] Corners;
        public double Resolution;
        public int NumCalLines;
        public TCalibLine[] CalLines;
        public int NumCalQuads;
        public TCalQuad[] CalQuads;

        public void __Initialize__()
        {
            Corners = new TCoords[4];
            CalLines = new TCalibLine[Units.EvviTix.MAXCALLINES];
            for (int i = 0; i < CalLines.Length; i++)
                CalLines[i].__Initialize__();
            CalQuads = new TCalQuad[Units.EvviTix.MAXCALQUADS];
        }

        /// <summary>After a copy of the record: gives it arrays of its own, as a record copy does in Delphi.</summary>
        public void CloneArrays()
        {
            Corners = (TCoords[])Corners.Clone();
            CalLines = (TCalibLine[])CalLines.Clone();
            for (int i = 0; i < CalLines.Length; i++)
                CalLines[i].CalPoints = (TCalPoint[])CalLines[i].CalPoints.Clone();
            CalQuads = (TCalQuad[])CalQuads.Clone();
        }
    }

    /// <summary>How a landmark or symbol is drawn (see DrawLandMarkSymbolOnCanvas).</summary>
    public struct TSymbolProps
    {
        public TLandMarkElement Kind;
        public int Size;
        public TColor FGColor;
        public TColor BGColor;
        public bool Transparent;
        public int Direction;
        public int Length;
    }

    /// <summary>A landmark: a position with height, a class (0..255), a user tag and its symbol.</summary>
    public struct TLandMark
    {
        public double Latitude;
        public double Longitude;
        public double Height;
        public byte ClassFlag;
        public int Tag;
        public TSymbolProps SymbolProps;

        public void __Initialize__() { }
    }

    /// <summary>A named symbol of a category; Name is a short string (Name[0] is its length).</summary>
    public struct TSymbol
    {
        public TSymbolProps Properties;
        public byte[] Name;
        public int Category;

        public void __Initialize__()
        {
            Name = new byte[256];
        }

        /// <summary>After a copy of the record: gives it a name array of its own.</summary>
        public void CopyArrays()
        {
            Name = (byte[])Name.Clone();
        }
    }

    /// <summary>One view of the zoom history: the map pixel at the top left and the magnification.</summary>
    public struct TgmZoomStackEntry
    {
        public int Left;
        public int Top;
        public double MagF;
    }

    /// <summary>The per-country table entry of the unit (the table itself is not part of this edition).</summary>
    public struct TCountryData { }
}
