// Stand-in for the Delphi runtime's ShortString assignment (System unit): a ShortString is a byte
// array whose byte 0 holds the length and bytes 1..length the characters.
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>ShortString assignment dst := src, cut to MaxLen characters.</summary>
        public static void AssignShortString(ref byte[] dst, byte[] src, int MaxLen)
        {
            int n = src == null || src.Length == 0 ? 0 : global::System.Math.Min(global::System.Math.Min((int)src[0], MaxLen), src.Length - 1);
            if (dst == null || dst.Length < n + 1) dst = new byte[MaxLen + 1];
            global::System.Array.Copy(src ?? new byte[1], 1, dst, 1, n);
            dst[0] = (byte)n;
        }
    }
}
