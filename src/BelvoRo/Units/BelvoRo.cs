using Borland.Vcl;
using EvraNixUnit = EvraNix.Units.EvraNix;
using SyriTiaUnit = SyriTia.Units.SyriTia;

namespace BelvoRo.Units
{
    /// <summary>
    /// The table-editor unit: the helpers TNTabEd calls, the popup menu items and their captions,
    /// and the cell and click position the popup handlers share. As unit variables they are shared
    /// by every TNTabEd; each new grid builds its menus anew.
    /// </summary>
    [Borland.Delphi.TUnitName("BelvoRo")]
    public sealed class BelvoRo
    {
        // The number and string helpers of this unit stand in EvraNix and SyriTia; these calls go there.
        internal static string strff(double r, int FieldWidth, int DecP) => EvraNixUnit.strff(r, FieldWidth, DecP);
        internal static string FormatData(double data, int NumWidth, int NDecP) => EvraNixUnit.FormatData(data, NumWidth, NDecP);
        internal static string ReplaceCharInString(string Instring, char OldChar, char NewChar) => EvraNixUnit.ReplaceCharInString(Instring, OldChar, NewChar);
        internal static string StripLTBlanks(string Instring) => EvraNixUnit.StripLTBlanks(Instring);
        internal static double ScanFPNum(string Instring, bool AllowExp, int DecPChar, ref int Idx) => SyriTiaUnit.ScanFPNum(Instring, AllowExp, DecPChar, ref Idx);

        /// <summary>The edition notice, from the unit that holds the message tables.</summary>
        internal static string GetLightEdMsg(string RName) => ZaldeVia.Units.ZaldeVia.GetLightEdMsg(RName);

        /// <summary>Shrinks the rectangle by n pixels on every side.</summary>
        internal static void ReduceRect(ref TRect R, int n)
        {
            R.Left += n;
            R.Top += n;
            R.Right -= n;
            R.Bottom -= n;
        }

        /// <summary>The cell last clicked, the one clicked before it, and the point of the last click in the cells.</summary>
        internal static TGridCoord GridCell, OldGridCell;
        internal static int LastMouseClkX, LastMouseClkY;

        /// <summary>The data popup (4 submenus, 8 commands), the mark and unmark submenus for A and B, and the heading popup.</summary>
        internal static readonly TMenuItem[] PopupDItems = new TMenuItem[12];
        internal static readonly TMenuItem[] PopupM1Items = new TMenuItem[4], PopupM2Items = new TMenuItem[4];
        internal static readonly TMenuItem[] PopupU1Items = new TMenuItem[4], PopupU2Items = new TMenuItem[4];
        internal static readonly TMenuItem[] PopupHItems = new TMenuItem[4];

        /// <summary>The captions, in the order of the items' handlers (ShortStrings).</summary>
        internal static readonly byte[][] PopUpDCmds =
        {
            ShortStr("Mark A"), ShortStr("Mark B"), ShortStr("Unmark A"), ShortStr("Unmark B"), ShortStr("Unmark all"), ShortStr("Clear"), ShortStr("Copy"), ShortStr("Paste"),
            ShortStr("Read only"), ShortStr("Paste clipboard text"), ShortStr("Select all"), ShortStr("Empty cells")
        };
        internal static readonly byte[][] PopupMCmds = { ShortStr("Range"), ShortStr("Column"), ShortStr("Row"), ShortStr("All") };
        internal static readonly byte[][] PopupUCmds = { ShortStr("Range"), ShortStr("Column"), ShortStr("Row"), ShortStr("All") };
        internal static readonly byte[][] PopUpHCmds = { ShortStr("Change ID"), ShortStr("Precision"), ShortStr("Select column"), ShortStr("Select row") };

        private static byte[] ShortStr(string s)
        {
            byte[] b = new byte[s.Length + 1];
            b[0] = (byte)s.Length;
            System.Text.Encoding.Latin1.GetBytes(s, 0, s.Length, b, 1);
            return b;
        }
    }
}
