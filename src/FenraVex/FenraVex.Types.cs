using EvreVel;

namespace FenraVex
{
	/// <summary>
	/// Auto layout lets the runtime order fields, so this record must not be passed to unmanaged
	/// code or relied on for a fixed memory layout.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	struct PlausibilityOptions {
		/// <summary>
		/// When false, formula parsing skips the plausibility check.
		/// </summary>
		public bool CheckPlausibility;
	} // record
	
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	struct InputData {
		/// <summary>
		/// Text that is parsed as a chemical formula.
		/// </summary>
		public string Instring;
	}; // record

	/// <summary>
	/// When TMolForm shows the mass number of an atom as a superscript: only where it differs from
	/// the default isotope, always, or never.
	/// </summary>
	public enum TIsotVisib { ivSpecial, ivAlways, ivNever }

	/// <summary>
	/// A formula as a list of parts, for the bounds of TMolForm's formula search: part i (1..FLeng)
	/// is element AtNum[i-1], isotope mass number AtWgt[i-1], count AtCnt[i-1].
	/// </summary>
	public struct TFormulaRec {
		public int FLeng;
		public byte[] AtNum;
		public byte[] AtWgt;
		public byte[] AtCnt;

		public void __Initialize__()
		{
			AtNum = new byte[20];
			AtWgt = new byte[20];
			AtCnt = new byte[20];
		}

		/// <summary>Gives this copy arrays of its own, so that it shares none with the record it was copied from.</summary>
		public void CloneArrays()
		{
			AtNum = (byte[]) AtNum.Clone();
			AtWgt = (byte[]) AtWgt.Clone();
			AtCnt = (byte[]) AtCnt.Clone();
		}
	} // record

	/// <summary>The states of TMolForm.ScanNextFormPart while it reads one part of a formula.</summary>
	enum FormPartPhase { phLeadC, ph1stNum, ph1stInter, phAtSymb, ph2ndInter, ph2ndNum, phEnd }
}
