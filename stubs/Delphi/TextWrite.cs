// Stand-in for more of the Delphi System unit (Borland.Delphi.Units.System): FormatFloat (the
// Str(x:Width:Decimals) text of a number) and the writes of a Boolean and a ShortString to a text
// file.
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>Str(X:Width:DecP): DecP decimals, or with DecP negative the exponent form.</summary>
        public static string FormatFloat(double X, int Width, int DecP) => FloatStr(X, Width, DecP);
    }
}

namespace Borland.Delphi
{
    public partial class Text
    {
        /// <summary>Write(B:Width): TRUE or FALSE, right-aligned in Width.</summary>
        public Text WriteBoolean(bool B, int Width = 0) => WriteWideString(B ? "TRUE" : "FALSE", Width);

        /// <summary>Write(S:Width) of a ShortString.</summary>
        public Text WriteShortString(ShortString S, int Width = 0) => WriteWideString(Units.System.ShortStringToString(S.Data), Width);
    }
}
