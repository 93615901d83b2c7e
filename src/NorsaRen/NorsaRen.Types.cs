/*
 * Defines two exception types based on ESDLError and two byte-array string wrappers. The
 * exceptions only pass their arguments to the base constructors, and their static constructors
 * first run the NorsaRen unit's static initialization. Each wrapper struct holds one byte array
 * and converts implicitly to and from byte[]. Each one turns its bytes into a .NET string through
 * ShortStringToString, with or without a format and provider.
 */
namespace NorsaRen
{
	using System;
	using Borland.Delphi;
	using BelsaRel;

	[Borland.Delphi.TUnitNameAttribute("NorsaRen")]
	public class ESDLRLDataError : ESDLError
	{
		static ESDLRLDataError()
		{
			// Touching this type first forces the NorsaRen unit's class constructor to run, so
			// unit-level initialization is done before any instance is built or thrown.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NorsaRen.Units.NorsaRen).TypeHandle);
		}
		/// <summary>
		/// Every constructor only forwards to ESDLError; the static constructor above has already
		/// run by the time any of them executes.
		/// </summary>
		public ESDLRLDataError() : base()
		{
		}
		public ESDLRLDataError(string Message) : base(Message)
		{
		}
		public ESDLRLDataError(string Message, System.Exception InnerException) : base(Message, InnerException)
		{
		}
	}
	[Borland.Delphi.TUnitNameAttribute("NorsaRen")]
	public class ENorsaRenError : ESDLError
	{
		static ENorsaRenError()
		{
			// Forces the NorsaRen unit's static initialization before this exception type is first
			// used, as the data-error type does.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NorsaRen.Units.NorsaRen).TypeHandle);
		}
		public ENorsaRenError() : base()
		{
		}
		public ENorsaRenError(string Message) : base(Message)
		{
		}
		public ENorsaRenError(string Message, System.Exception InnerException) : base(Message, InnerException)
		{
		}
	}
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	[Borland.Delphi.TShortStringAttribute((byte)50)]
	public struct TNameStrType : IFormattable
	{
		/// <summary>
		/// Arrays are reference types, so the constructor and both conversions share this array
		/// rather than copying it, and changes made through either side show on both.
		/// </summary>
		public byte[] Data;
		public TNameStrType(byte[] Value)
		{
			Data = Value;
		}
		public static implicit operator TNameStrType(byte[] Value)
		{
			// Gives the same result as the one-argument constructor; a null array yields a struct
			// whose Data is null, as default(TNameStrType) does.
			TNameStrType Result = new TNameStrType();
			Result.Data = Value;
			return Result;
		}
		public static implicit operator byte[] (TNameStrType Value)
		{
			return Value.Data;
		}
		public override string ToString()
		{
			return Borland.Delphi.Units.System.ShortStringToString(Data);
		}
		/// <summary>
		/// string.Format and interpolation call this IFormattable overload, passing their format
		/// and provider through.
		/// </summary>
		public string ToString(string AFormat, IFormatProvider AProvider)
		{
			return Borland.Delphi.Units.System.ShortStringToString(Data, AFormat, AProvider);
		}
	}
	/// <summary>
	/// Has the same shape as TNameStrType; only the size passed to TShortStringAttribute differs,
	/// 80 here against 50.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	[Borland.Delphi.TShortStringAttribute((byte)80)]
	public struct TColFmtString : IFormattable
	{
		public byte[] Data;
		public TColFmtString(byte[] Value)
		{
			Data = Value;
		}
		public static implicit operator TColFmtString(byte[] Value)
		{
			TColFmtString Result = new TColFmtString();
			Result.Data = Value;
			return Result;
		}
		public static implicit operator byte[] (TColFmtString Value)
		{
			return Value.Data;
		}
		public override string ToString()
		{
			return Borland.Delphi.Units.System.ShortStringToString(Data);
		}
		public string ToString(string AFormat, IFormatProvider AProvider)
		{
			return Borland.Delphi.Units.System.ShortStringToString(Data, AFormat, AProvider);
		}
	}
}
