using System;

namespace EvraNix.Units
{
	public sealed partial class EvraNix
	{
		/// <summary>
		/// Creates the unit's tables: the word separators (a 256-bit set: control characters, blank
		/// and punctuation), the hex digits and the (empty) scramble tables. Its message tables are
		/// absent; GetLightEdMsg takes ZenlaVex's.
		/// </summary>
		static EvraNix()
		{
			WordSeps = new byte[32];
			foreach (char c in "\x7f,.;:!?\"()[]{}<>/") WordSeps[c >> 3] |= (byte)(1 << (c & 7));
			for (int c = 0; c <= 32; c++) WordSeps[c >> 3] |= (byte)(1 << (c & 7));
			ry = "0123456789ABCDEF".ToCharArray();
			ScrambleBuf = new byte[256];
			UnScrambleBuf = new byte[256];
		}

		/// <summary>
		/// Replaces each char that may not stand in an 8.3 file name (anything but letters, digits
		/// and _^$~!#%&amp;-{}@'()`) by '_'.
		/// </summary>
		public static string ReduceStringToFN83CompliantChars(string InString)
		{
			char[] c = (InString ?? "").ToCharArray();
			for (int i = 0; i < c.Length; i++)
				if (!((c[i] >= '0' && c[i] <= '9') || (c[i] >= 'A' && c[i] <= 'Z') || (c[i] >= 'a' && c[i] <= 'z') || "_^$~!#%&-{}@'()`".IndexOf(c[i]) >= 0))
					c[i] = '_';
			return new string(c);
		}
	}
}

namespace EvraNix
{
	/// <summary>State of ParseQuotedName between calls.</summary>
	public struct TQuotedStrState { }

	/// <summary>What a compiled pattern token does; taNormal (0) is a literal string or group start.</summary>
	public enum TGrepTokenAct { taNormal, taAnyByte, taEol, taBol, taSet, taMult0, taMult1, taOpti }

	/// <summary>The state of the pattern compiler.</summary>
	public enum TGrepPhase : sbyte { phStart, phNormal, phFirstSet, phSet, phAfterSet, phGroup, phAfterGrp, phEnd }

	/// <summary>
	/// One token of a compiled pattern. NumChars: -1 a set (Params is the 256-entry membership
	/// table, '*' a member), 0 any char, above 0 the length of the literal in Params[1..NumChars].
	/// </summary>
	public struct TGrepToken
	{
		public TGrepTokenAct Action;
		public int NumChars;
		public int ValidFrom;
		public char[] Params;

		public void __Initialize__() { Params = new char[256]; }

		/// <summary>Gives the copy its own Params, as a record copy would.</summary>
		public void CloneParams() { if (Params != null) Params = (char[])Params.Clone(); }
	}
}
