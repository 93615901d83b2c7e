using GARLETOR_cdll;
using GARLETOR_cconstnd;
using GARLETOR_sysutils;
using GARLETOR_cphysprop;
using GARLETOR_cmath;
using EvreVel;
using GARLETOR_cionutil;
using GARLETOR_cinout;
using GARLETOR_cunitops;
using GARLETOR_csubstanc;
using GARLETOR_cions;
using GARLETOR_cerrors;
using GARLETOR_cfuncs;
using GARLETOR_cast;
using GARLETOR_ebalance;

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
}
