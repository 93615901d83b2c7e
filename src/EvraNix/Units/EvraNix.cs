/*
 * Static text and number helpers built on Delphi-style 1-based string routines (Pos, Copy, Delete,
 * Insert, SetChar) from DelphiSystem. strff turns a real into fixed or exponent text and underlies
 * strffForcePlus, FormatData and SigDigStr. NumberedPos drives ReplaceStringInString, ScanHex
 * serves ProcessHexChars, and MakeTimeStr does the formatting behind TimeString. Shared static
 * state ties some routines together: InitScramble (or InitDefaultScramble) must fill ScrambleBuf
 * and UnScrambleBuf before Scramble or DeScramble is called, WordSeps feeds CountWords, and ry is
 * the digit table for ScanHex. The routines that only throw take their message from GetLightEdMsg.
 */
using System;
using global::System.Runtime.InteropServices;
using Borland.Delphi;
using BelsaRel;
using GARLETOR_univconst.Units;
using DelphiSystem = Borland.Delphi.Units.System;
using SysUtils = Borland.Vcl.Units.SysUtils;

namespace EvraNix.Units
{
	public sealed partial class EvraNix
	{
		public const byte MaxGrepTokens = 64;
		/// <summary>
		/// Separator set that CountWords tests each character against.
		/// </summary>
		public static byte[] WordSeps;
public const string GARLETORVersionInfo = "stringl_r970_lighted";
public const bool IsLightEd = true;
public const ushort release = 970;
		/// <summary>
		/// Lookup tables that GetLightEdMsg indexes to build its message text, one character per
		/// entry.
		/// </summary>
		internal static byte[,] CTDcd;
		internal static byte[] LEMsg1;
		internal static byte[] LEMsg2;
		/// <summary>
		/// Digit table for ScanHex: the index at which a character is found in ry becomes that
		/// digit's value, so only its first 16 entries are searched.
		/// </summary>
		internal static char[] ry;
		/// <summary>
		/// Mutually inverse 256-entry permutation tables filled by InitScramble: if ScrambleBuf[j]
		/// == i then UnScrambleBuf[i] == j.
		/// </summary>
		internal static byte[] ScrambleBuf;
		internal static byte[] UnScrambleBuf;

internal static string GetLightEdMsg(string RName)
{
int i;
string Result = "";

// The message is the decoded LEMsg1 text, then RName, then the decoded LEMsg2 text.
if(CTDcd == null) return global::ZenlaVex.Units.ZenlaVex.GetLightEdMsg(RName); // this unit's tables are absent
// The loop counts i from 197 down to 1, so LEMsg1 entries 196 through 0 are read in reverse order;
// each entry is a row index into CTDcd, and column 0 of that row gives the character.
for(i = 198;i-- > 1;) Result += DelphiSystem.CharToString((char)CTDcd[LEMsg1[i - 1],0]);
Result = Result + RName;
// Same scheme for the suffix: LEMsg2 entries 250 through 0, in reverse order.
for(i = 252;i-- > 1;) Result += DelphiSystem.CharToString((char)CTDcd[LEMsg2[i - 1],0]);
return Result;
}

/// <summary>
/// returns a formatted real value
/// </summary>
public static string strff(double r,int FieldWidth,int DecP)
{
int p;
string s;
string strff;

// DecP of -2 requests exponent form; it is formatted two characters wider because a four-digit
// exponent may be cut down to two below.
if(DecP == -2)
 {
 s = DelphiSystem.FloatStr(r,Math.Abs(FieldWidth) + 2,DecP);
 // p is the 1-based position of the first exponent digit, two past the 'E' (the sign sits in
 // between).
 p = 2 + DelphiSystem.Pos("E",s);

 // Reached when four exponent digits follow the sign. If the first two are zeros they are dropped,
 // so text such as "1.5E+0012" becomes "1.5E+12"; otherwise the exponent cannot be shown in two
 // digits and the whole field is filled with '*'.
 if(s.Length - p == 3)
  {
  if(s[p - 1] == 48 && s[p] == 48)
   {
   DelphiSystem.Delete(ref s,p,2);
   }
  else
   {
   DelphiSystem.Delete(ref s,p,2);

   for(p = 1;p <= s.Length;p++)
    {
    DelphiSystem.SetChar(ref s,p - 1,(char)42);
    }
   }
  }
 }
else s = DelphiSystem.FloatStr(r,Math.Abs(FieldWidth),DecP);

// A negative FieldWidth asks for zero padding: leading blanks become '0', and a minus sign found
// after them moves to the front. For example "  -3.5" becomes "-003.5", so the field width is
// kept.
if(FieldWidth < 0)
 {
 for(p = 1;s[p - 1] == 32;p++)
  {
  DelphiSystem.SetChar(ref s,p - 1,(char)48);
  }
 if(p <= s.Length && s[p - 1] == 45)
  {
  DelphiSystem.SetChar(ref s,p - 1,(char)48);
  DelphiSystem.SetChar(ref s,0,(char)45);
  }
 }

strff = s;

return strff;

}

public static string strffForcePlus(double r,int FieldWidth,int DecP)
{
int p;
string StringResult;
string strffForcePlus;

// For non-negative values a '+' is placed without changing the width when there is room for it.
// With leading blanks the last blank is replaced, so " 3.5" becomes "+3.5".
StringResult = strff(r,FieldWidth,DecP);
if(r >= 0.0)
 {
 // The loop stops at the first non-blank character, and the decrement then leaves p as the count
 // of leading blanks (0 when there are none).
 for(p = 1;p < StringResult.Length && StringResult[p - 1] == 32;p++);
 p--;
 if(p <= 0)
  {
  // With no blank to use, a leading '0' left by zero padding (as in "003.5") is overwritten with
  // '+'. A real "0" or "0.x" instead gets '+' prepended, so "0.5" becomes "+0.5" and the string
  // grows by one character.
  if(StringResult[0] == 48)
   {

   if(StringResult.Length == 1 || StringResult[1] == 46)
    StringResult = "+" + StringResult;
   else DelphiSystem.SetChar(ref StringResult,0,(char)43);
   }
  else StringResult = "+" + StringResult;
  }
 else DelphiSystem.SetChar(ref StringResult,p - 1,(char)43);
 }

strffForcePlus = StringResult;

return strffForcePlus;

}

/// <summary>
/// returns the index of given string in array
/// </summary>
public static int StringIx(string InString,params string[] SArray)
{
int i,StringIx;
bool found;

found = false;
i = -1;

// Linear search using CompareStr, so the match is exact and case-sensitive. The first of any
// duplicate entries wins, and a null or empty array gives 0.
while(!found && i < (SArray?.Length ?? 0) - 1)
 {
 i++;
 if(DelphiSystem.CompareStr(SArray[i],InString) == 0) found = true;
 }

// The result is 1-based: a match on the first element returns 1, and 0 means not found.
if(found)
 StringIx = i + 1;
else StringIx = 0;

return StringIx;
}

public static string BoolToStr(bool ABool,int Format)
{
string BoolToStr;

// Format selects the spelling; any value outside 0..5 falls back to "TRUE"/"FALSE" like format 0.
switch(Format)
 {
case 0:
 if(ABool) BoolToStr = "TRUE"; 
 else BoolToStr = "FALSE";
 break;
case 1:
 if(ABool) BoolToStr = "T"; 
 else BoolToStr = "F";
 break;
case 2:
 if(ABool) BoolToStr = ".T."; 
 else BoolToStr = ".F.";
 break;
case 3:
 if(ABool) BoolToStr = "1"; 
 else BoolToStr = "0";
 break;
case 4:
 if(ABool) BoolToStr = "-1"; 
 else BoolToStr = "0";
 break;
case 5:
 if(ABool) BoolToStr = "FF"; 
 else BoolToStr = "00";
 break;
default:
 if(ABool) BoolToStr = "TRUE"; 
 else BoolToStr = "FALSE";
 break;
 }

return BoolToStr;

}

/// <summary>
/// Searches string for OldChar and returns modified string.
/// </summary>
public static string ReplaceCharInString(string Instring,char OldChar,char NewChar)
{
int i;

// Works in place on the local copy and returns it; a null input is returned as null.
for(i = 1;i <= (Instring?.Length ?? 0);i++)
 {
 if(Instring[i - 1] == OldChar) 
  DelphiSystem.SetChar(ref Instring,i - 1,NewChar);
 }

return Instring;

}

public static string ReplaceStringInString(string Instring,string OldStr,string NewStr,
	bool IgnoreCase)
{
int idx;
int StartAt;

StartAt = 1;
do {
	// Each search starts at StartAt, which is moved past the inserted NewStr, so replacement text
	// is never searched again. For example, replacing "a" with "aa" in "aXa" gives "aaXaa".
	idx = NumberedPos(OldStr,Instring,StartAt,1,IgnoreCase);
	if(idx > 0) {
		DelphiSystem.Delete(ref Instring,idx,OldStr?.Length ?? 0);
		DelphiSystem.Insert(NewStr,ref Instring,idx);
		StartAt = idx + (NewStr?.Length ?? 0);
		}
	} while(idx != 0);

return Instring;
}


/// <summary>
/// strip blanks on left and right side of string
/// </summary>
public static string StripLTBlanks(string Instring)
{
int a;
int z;
string StripLTBlanks;

string  result = "";

// a ends at the first non-blank and z at the last non-blank, both 1-based; " ab " gives a=2, z=3
// and the result "ab".
if((Instring?.Length ?? 0) > 0)
 {
 for(a = 1;a < Instring.Length && Instring[a - 1] == 32;a++);

 for(z = Instring.Length;z > 1 && Instring[z - 1] == 32;z--);

 // Covers input that is all blanks, where the two scans cross or meet on a blank, so the result is
 // empty.
 if(z < a) result = "";
 else if(z == a && Instring[a - 1] == 32) result = "";
 else result = DelphiSystem.Copy(Instring,a,z - a  + 1);
 }

StripLTBlanks = result;

return StripLTBlanks;
}

internal static int ScanHex(string Instring,ref int Idx)
{
int i;
int ScanHex;
char cc;
bool error;

ScanHex = 0;
error = false;

// Idx is a 1-based position shared with the caller. Leading spaces are skipped first, and on
// return Idx points at the first character that was not consumed.
for(;Idx < (Instring?.Length ?? 0) && Instring[Idx - 1] == ' ';Idx++);

while(Idx <= (Instring?.Length ?? 0) && !error)
 {
 cc = DelphiSystem.UpCase(Instring[Idx - 1]);
 Idx++;
 // A '$' is skipped only when it is the first character of the string (Idx was already advanced,
 // so Idx == 2 means position 1). A '$' anywhere else is treated as a non-digit.
 if(cc != '$' || Idx != 2)
  {
  i = -1;
  // The character is looked up in ry. A hit shifts the running value left by one hex digit (4
  // bits); a miss stops the scan and steps Idx back onto that character.
  do i++; while(cc != ry[i] && i != 15);
  if(cc == ry[i]) ScanHex = (ScanHex << 4) + i;
  else 
   {
   error = true; 
   Idx--;
   }
  }
 }

return ScanHex;

}

//--------------------Numerical & String Conversions-------------------------
/// <summary>
/// specialized format routine used in GARLETORData DataDictionary &  Attribute classes
/// </summary>
public static string FormatData(double data,int NumWidth,int NDecP)
{
string FormatData;

// NDecP picks the number of decimals, and each case falls back to exponent form (strff with DecP
// -2 and six more columns) when the value is too large for the fixed layout or is non-zero but
// below one unit of the last decimal. For NDecP 2, 1234567.0 and 0.004 both go to exponent form,
// while 12.5 gives fixed text with 2 decimals. Zero always uses fixed form.
switch(NDecP)
 {
case 0:
 if(Math.Abs(data) > 999999999
  || Math.Abs(data) < 1.0 && data != 0.0)
  FormatData = strff(data,NumWidth + 6,-2);
 else FormatData = DelphiSystem.FloatStr(data,NumWidth,0);
 break;
case 1:
 if(Math.Abs(data) > 9999999.9
  || Math.Abs(data) < 0.1 && data != 0.0)
  FormatData = strff(data,NumWidth + 6,-2);
 else FormatData = DelphiSystem.FloatStr(data,NumWidth,1);
 break;
case 2:
 if(Math.Abs(data) > 999999.99 
	|| Math.Abs(data) < 0.01 && data != 0.0)
  FormatData = strff(data,NumWidth + 6,-2);
 else FormatData = DelphiSystem.FloatStr(data,NumWidth,2);
 break;
case 3:
 if(Math.Abs(data) > 99999.999
  || Math.Abs(data) < 0.001 && data != 0.0)
  FormatData = strff(data,NumWidth + 6,-2);
 else FormatData = DelphiSystem.FloatStr(data,NumWidth,3);
 break;
case 4:
 if(Math.Abs(data) > 9999.9999 
	|| Math.Abs(data) < 0.0001 && data != 0.0)
  FormatData = strff(data,NumWidth + 6,-2);
 else FormatData = DelphiSystem.FloatStr(data,NumWidth,4);
 break;
case 5:
 if(Math.Abs(data) > 999.99999 
	|| Math.Abs(data) < 0.00001 && data != 0.0)
  FormatData = strff(data,NumWidth + 6,-2);
 else FormatData = DelphiSystem.FloatStr(data,NumWidth,5);
 break;
case 6:
 if(Math.Abs(data) > 99.999999
  || Math.Abs(data) < 0.000001 && data != 0.0)
  FormatData = strff(data,NumWidth + 6,-2);
 else FormatData = DelphiSystem.FloatStr(data,NumWidth,6);
 break;
case 7:
 if(Math.Abs(data) > 9.9999999 
	|| Math.Abs(data) < 0.0000001 && data != 0.0)
  FormatData = strff(data,NumWidth + 6,-2);
 else FormatData = DelphiSystem.FloatStr(data,NumWidth,7);
 break;
case 8:
 if(Math.Abs(data) > 0.99999999 
	|| Math.Abs(data) < 0.00000001 && data != 0.0)
  FormatData = strff(data,NumWidth + 6,-2);
 else FormatData = DelphiSystem.FloatStr(data,NumWidth,8);
 break;
// Any NDecP outside 0..8 always uses exponent form.
default:
 FormatData = strff(data,NumWidth + 6,-2);
 break;
 }

return FormatData;

}

/// <summary>
/// Finds the value of the N'th occurrence of SubStr in MainStr.  If it is not found, returns 0.
/// </summary>
public static int NumberedPos(string SubStr,string MainStr,int StartIx,int Count,
	bool IgnoreCase)
{
int i;
int ix;

// Ignoring case is done by lowercasing local copies of both strings, so the returned position
// still refers to the caller's MainStr.
if(IgnoreCase) 
 {
 SubStr = SysUtils.LowerCase(SubStr);
 MainStr = SysUtils.LowerCase(MainStr);
 }

if(StartIx < 1) StartIx = 1;

// ix begins at StartIx minus the length of SubStr, so adding each match offset plus the SubStr
// length lands on the match start in the original string. A Count of 0 or less returns 0.
if(Count > 0) ix = StartIx - (SubStr?.Length ?? 0);
else ix = 0;

if(StartIx > 1) DelphiSystem.Delete(ref MainStr,1,StartIx - 1);

i = 1;

// After each match the text through the end of that match is deleted, so matches never overlap.
// For SubStr "ab" in "xabyab" with Count 2: ix starts at -1, becomes 2 after the first match,
// "yab" remains, and ix becomes 5 after the second match.
while(Count > 0 && i > 0)
 {
 i = DelphiSystem.Pos(SubStr,MainStr);
 Count--;
 ix = ix + i + (SubStr?.Length ?? 0) - 1;
 DelphiSystem.Delete(ref MainStr,1,i + (SubStr?.Length ?? 0) - 1);
 }

// If fewer than Count matches exist, the last Pos returned 0, and the result is reported as 0.
if(i == 0) ix = 0;

return ix; 

}

/// <summary>
/// Generates the string consisting of the char cc repeated RepCnt times.
/// </summary>
public static string MultiChar(char cc,int RepCnt)
{
string MultiChar;
int i;

string instr = "";

// The count is clamped to 1..255, so a RepCnt of 0 or less still yields one character.
if(RepCnt > 255) RepCnt = 255;
if(RepCnt < 1) RepCnt = 1;

for(i = RepCnt;i-- >= 1;)instr += DelphiSystem.CharToString(cc);;

MultiChar = instr;

return MultiChar;

}

/// <summary>
/// similar to strff, except DecP indicates # of significant digits
/// </summary>
public static string SigDigStr(double data,int Width,int NSigDig)
{
int i;
string SigDigStr;

string instr = "";

if(data == 0) instr = DelphiSystem.FloatStr(data,Width,NSigDig - 1);
else
 {
 // i is the number of digits before the decimal point for |data| >= 1, computed as floor(1 +
 // log10|data|). For 123.456 it is 3, so with NSigDig 5 the value prints with 5 - 3 = 2 decimals.
 i = (int)Math.Floor(1.0 + DelphiSystem.Ln(Math.Abs(data))/GARLETOR_univconst.Units.GARLETOR_univconst.uc_ln10);
 // More integer digits than significant digits: fixed form with no decimals if they fit in Width -
 // 1 columns, otherwise exponent form widened to at least NSigDig + 6.
 if(i > NSigDig)
  {
  if(i > Width - 1) 
   {
   if(NSigDig + 6 > Width) Width = NSigDig + 6;
   instr = strff(data,Width,-2);
   }
  else instr = DelphiSystem.FloatStr(data,Width,0); 
  }
 else if(i < NSigDig - Width + 3) 
  {
  if(NSigDig + 6 > Width) Width = NSigDig + 6;
  instr = strff(data,Width,-2);
  }
 else instr = DelphiSystem.FloatStr(data,Width,NSigDig - i);;
 }

SigDigStr = instr;

return SigDigStr;

}

/// <summary>
/// replace occurrences of "\#DD" or "\\" in InString with the appropriate ASCII char.
/// </summary>
public static string ProcessHexChars(string InString)
{
int ix;
string ProcessHexChars;

string instr = InString;

ix = 0;
while(ix < (instr?.Length ?? 0))
 {
 ix++;
 // ix is 1-based, so instr[ix] is the character after the backslash. A backslash in the last
 // position is left as it is.
 if(instr[ix - 1] == 92 && ix != instr.Length)
  switch(instr[ix])
   {
	case '#':
	 {
	 // The two characters after "\#" are read by ScanHex, and the four-character sequence is
	 // replaced by the single character with that code.
	 string hexstr = DelphiSystem.Copy(instr,ix + 2,2);
	 int jx = 1;
	 int kx = ScanHex(hexstr,ref jx);
	 DelphiSystem.Delete(ref instr,ix,4);
	 DelphiSystem.Insert(DelphiSystem.CharToString((char)kx),ref instr,ix);
	 break;
	 }
	case '\\':
	 // For "\\" one backslash is removed and the loop then steps past the one that is left, so it
	 // is not read as the start of another escape.
	 DelphiSystem.Delete(ref instr,ix,1);
	 break;
	}
 }

ProcessHexChars = instr;

return ProcessHexChars;

}
/// <summary>
/// Counts the number of "words" in InString.  Words are delimited by the chars in WordSeps
/// </summary>
public static int CountWords(string InString)
{
int i;
int j;
int CountWords;

int Result = 0;
j = 0;

for(i = 1;i <= (InString?.Length ?? 0);i++)
 {
 // Only runs longer than one char count as words, so single-char runs between separators are not
 // counted.
 if(DelphiSystem.CharInSet(WordSeps,InString[i - 1],32))
  {
  if(j > 1) Result++;
  j = 0;
  }
 else j++;
 }
if(j > 1) Result++;

CountWords = Result;

return CountWords;

}

/// <summary>
/// indicates whether character is a digit
/// </summary>
public static bool IsDigit(char c)
{
bool IsDigit;

// ASCII '0'..'9' only; other Unicode digits return false.
if(c >= 48 && c <= 57) IsDigit = true;
else IsDigit = false;

return IsDigit;

}

/// <summary>
/// indicates whether character is a letter
/// </summary>
public static bool IsLetter(char c)
{
bool IsLetter;

// ASCII letters only; accented and other non-ASCII letters return false.
if((c >= 97 && c <= 122) || (c >= 65 && c <= 90))
 IsLetter = true;
else IsLetter = false;

return IsLetter;

}

/// <summary>
/// indicates whether character is a digit or letter
/// </summary>
public static bool IsDigitLetter(char c)
{
bool IsDigitLetter;

if((c >= 97 && c <= 122) || (c >= 65 && c <= 90) || (c >= 48 && c <= 57))
 IsDigitLetter = true;
else IsDigitLetter = false;

return IsDigitLetter;

}

/// <summary>
/// indicates whether character is hex 0-9, a-f, or A-F
/// </summary>
public static bool IsHexChar(char c)
{
bool IsHexChar;

if((c >= 97 && c <= 102) || 			/* a b c d e f */
	(c >= 65 && c <= 70) || 			/* A B C D E F */
	(c >= 48 && c <= 57)) 				/* 0 1 2 3 4 5 6 7 8 9 */
	IsHexChar = true;
else IsHexChar = false;

return IsHexChar;

}

public static string StripTrailingBlanks(string Instring)
{
int i;
string StripTrailingBlanks;

string Result = "";

if((Instring?.Length ?? 0) > 0)
 {
 // The scan stops at position 1, so a string made only of blanks keeps its first blank and is
 // never returned empty.
 for(i = Instring.Length;i > 1 && Instring[i - 1] == 32;i--);

 Result = DelphiSystem.Copy(Instring,1,i); 
 }

StripTrailingBlanks = Result;

return StripTrailingBlanks;

}

public static string StripTrailingChars(char cc,string Instring)
{
int i;
string StripTrailingChars;

string Result = "";

if((Instring?.Length ?? 0) > 0)
 {
 // As with blanks, at least the first character is always kept, even when every character equals
 // cc.
 for(i = Instring.Length;i > 1 && Instring[i - 1] == cc;i--);

 Result = DelphiSystem.Copy(Instring,1,i); 
 }
StripTrailingChars = Result;

return StripTrailingChars;

}

public static string StripLeadingChars(char cc,string Instring)
{
int i;

if((Instring?.Length ?? 0) > 0)
 {

 // Unlike the routines above, this one can return an empty string when every character equals cc.
 for(i = 1;i <= Instring.Length && Instring[i - 1] == cc;i++);

 DelphiSystem.Delete(ref Instring,1,i - 1);

 }

return Instring;

}

public static string StripLeadingBlanks(string Instring)
{
int i;
string StripLeadingBlanks;

string Result = "";

if((Instring?.Length ?? 0) > 0)
 {
 // The scan stops at the last position, so an all-blank string keeps one blank.
 for(i = 1;i < Instring.Length && Instring[i - 1] == 32;i++);

 Result = DelphiSystem.Copy(Instring,i,Instring.Length - i + 1);

 }

StripLeadingBlanks = Result;

return StripLeadingBlanks;
}

public static int CountStringInString(string SearchStr,string Instring,bool CaseSensitive)
{
int i;
int CountStringInString;

int result = 0;
 
string str = Instring;

if(!CaseSensitive)
 {
 str = SysUtils.LowerCase(str);
 SearchStr = SysUtils.LowerCase(SearchStr);
 }
 
// Each match and everything before it is deleted before the next search, so only non-overlapping
// matches count: "aa" occurs once in "aaa".
i = DelphiSystem.Pos(SearchStr,str);
if(i > 0)
 {
 do {
   result++;
   DelphiSystem.Delete(ref str,1,i + (SearchStr?.Length ?? 0) - 1);
   i = DelphiSystem.Pos(SearchStr,str);
   } 
 while(i > 0);

 }

CountStringInString = result;

return CountStringInString;
}

public static int CountCharInString(char cc,string Instring,bool CaseSensitive)
{
int i;
int CountCharInString;

int result = 0;
 
if(!CaseSensitive)
 {
 // Case-insensitive mode upper-cases both the string and cc before comparing.
 Instring = SysUtils.UpperCase(Instring);
 cc = DelphiSystem.UpCase(cc);
 }

for(i = 1;i <= (Instring?.Length ?? 0);i++)
 {
 if(Instring[i - 1] == cc) result++;
 }

CountCharInString = result;

return CountCharInString;
}

public static string RemoveControlChars(string Instring)
{
int i;

i = 1;

while(i <= (Instring?.Length ?? 0))
 {
 // i is not advanced after a deletion, because the next character has moved into position i; runs
 // of control characters are therefore all removed.
 if(Instring[i - 1] < 32) DelphiSystem.Delete(ref Instring,i,1);
 else i++;
 }

return Instring;

}

public static int PosLast(string SubStr,string Instring)
{
int i;
int PosLast;

int result;

result = 0;
i = 1;

// result sums the offsets of successive non-overlapping matches, adding SubStr length - 1 for each
// earlier deleted match. For "ab" in "abxab": the first match gives 1, the second adds 1 + 2 to
// give 4, which is the 1-based position of the last match; 0 means none was found.
do {
  i = DelphiSystem.Pos(SubStr,Instring);
  if(i > 0 && result > 0) result += (SubStr?.Length ?? 0) - 1;
  result += i;
	DelphiSystem.Delete(ref Instring,1,i + (SubStr?.Length ?? 0) - 1);
	} 
while(i > 0);

PosLast = result;

return PosLast;

}
public static string EnsureTrailingBkSlash(string instring)
{

// An empty or null string is returned unchanged, without a backslash.
if((instring?.Length ?? 0) > 0)
	{
	if(instring[instring.Length - 1] != 92) 
			 instring = instring + '\\';
	}

return instring;
}
public static string EnsureTrailingChar(char cc,string instring)
{

if((instring?.Length ?? 0) > 0)
	{
	if(instring[instring.Length - 1] != cc) 
			 instring = instring + DelphiSystem.CharToString(cc) ;
	}

return instring;
}

internal static string MakeTimeStr(ushort hour,ushort minute,ushort second,ushort sec100,byte fmt)
{
string i;
char c;
string MakeTimeStr = "";

 // fmt values: 0 "hh:mm:ss.cc", 1 "hh:mm:ss", 2 "hhmm" with 'h' between, 3 with 'h', ''' and '"'
 // marks, 4 "hh:mm", 5 a 12-hour clock with an 'a'/'p' suffix. Any other value returns "".
 switch(fmt)
	{
	case 0:
	 MakeTimeStr = DelphiSystem.Str((int)hour,2);
	 // Str right-aligns in two columns, so a leading blank is turned into '0'; 9:05:03.07 in
	 // format 0 gives "09:05:03.07".
	 if(MakeTimeStr[0] == 32) DelphiSystem.SetChar(ref MakeTimeStr,0,'0');
	 i = DelphiSystem.Str((int)minute,2);
	 if(i[0] == 32) DelphiSystem.SetChar(ref i,0,'0');
	 MakeTimeStr = MakeTimeStr + ":" + i;
	 i = DelphiSystem.Str((int)second,2);
	 if(i[0] == 32) DelphiSystem.SetChar(ref i,0,'0');
	 MakeTimeStr = MakeTimeStr + ":" + i;
	 i = DelphiSystem.Str((int)sec100,2);
	 if(i[0] == 32) DelphiSystem.SetChar(ref i,0,'0');
	 MakeTimeStr = MakeTimeStr + "." + i;
	 break;
	case 1:
	 MakeTimeStr = DelphiSystem.Str((int)hour,2);
	 if(MakeTimeStr[0] == 32) DelphiSystem.SetChar(ref MakeTimeStr,0,'0');
	 i = DelphiSystem.Str((int)minute,2);
	 if(i[0] == 32) DelphiSystem.SetChar(ref i,0,'0');
	 MakeTimeStr = MakeTimeStr + ":" + i;
	 i = DelphiSystem.Str((int)second,2);
	 if(i[0] == 32) DelphiSystem.SetChar(ref i,0,'0');
	 MakeTimeStr = MakeTimeStr + ":" + i;
	 break;
	case 2:
	 // Formats 2, 3 and 5 pad only the minutes and seconds; the hour keeps its leading blank.
	 MakeTimeStr = DelphiSystem.Str((int)hour,2);
	 i = DelphiSystem.Str((int)minute,2);
	 if(i[0] == 32) DelphiSystem.SetChar(ref i,0,'0');
	 MakeTimeStr = MakeTimeStr + "h" + i;
	 break;
	case 3:
	 MakeTimeStr = DelphiSystem.Str((int)hour,2);
	 i = DelphiSystem.Str((int)minute,2);
	 if(i[0] == 32) DelphiSystem.SetChar(ref i,0,'0');
	 MakeTimeStr = MakeTimeStr + "h" + i + "'";
	 i = DelphiSystem.Str((int)second,2);
	 if(i[0] == 32) DelphiSystem.SetChar(ref i,0,'0');
	 MakeTimeStr = MakeTimeStr + i + "\"";
	 break;
	case 4:
	 MakeTimeStr = DelphiSystem.Str((int)hour,2);
	 if(MakeTimeStr[0] == 32) DelphiSystem.SetChar(ref MakeTimeStr,0,'0');
	 i = DelphiSystem.Str((int)minute,2);
	 if(i[0] == 32) DelphiSystem.SetChar(ref i,0,'0');
	 MakeTimeStr = MakeTimeStr + ":" + i;
	 break;
	case 5:
	 // The suffix is chosen from the 24-hour value before conversion: 0 becomes 12 with 'a', 12
	 // stays 12 with 'p', and 13 becomes 1 with 'p'.
	 if(hour < 12) c = 'a';
	 else c = 'p';
	 if(hour == 0) hour = 12;
	 if(hour > 12) hour -= 12;
	 MakeTimeStr = DelphiSystem.Str((int)hour,2);
	 i = DelphiSystem.Str((int)minute,2);
	 if(i[0] == 32) DelphiSystem.SetChar(ref i,0,'0');
	 MakeTimeStr = MakeTimeStr + ":" + i + DelphiSystem.CharToString(c);
	 break;
	}

return MakeTimeStr;

}

/// <summary>
///centers string in field of Width.  
///If length of string is > Width,the  beginning of the string is returned.
/// </summary>
public static string CenterString(string Instring,byte Width)
{
int i;
int h;
int r;
string CenterString;

if((Instring?.Length ?? 0) >= Width) CenterString = DelphiSystem.Copy(Instring,1,Width);
else
 {

 string str = "";
 // Odd padding puts the extra blank on the right: "ab" in width 7 gets 2 blanks before it and 3
 // after.
 h = Width - (Instring?.Length ?? 0);
 r = h/2;
 for(i = r;i-- >= 1;)str += " ";
 str += Instring;
 for(i = h - r;i-- >= 1;)str += " ";

 CenterString = str;

 }

return CenterString;

}

/// <summary>
/// right justifies in string of Width, only useful when using cmd line.  
/// If length of string is > Width, only left most Width chars displayed.
/// </summary>
public static string RightString(string Instring,byte Width)
{
int i;
int h;
string RightString;

if((Instring?.Length ?? 0) >= Width) RightString = DelphiSystem.Copy(Instring,1,Width);
else
 {
 string str = "";
 h = Width - (Instring?.Length ?? 0);
 for(i = h;i-- >= 1;)str += " ";;

 RightString = str + Instring;

 }

return RightString;

}

/// <summary>
/// left justifies in string of Width, only useful when using cmd line.  
/// If length of string is > Width, only left most Width chars displayed.
/// </summary>
public static string LeftString(string Instring,byte Width)
{
int i;
int h;
string LeftString;

if((Instring?.Length ?? 0) >= Width) LeftString = DelphiSystem.Copy(Instring,1,Width);
else
 {
 string str = Instring;
 h = Width - (Instring?.Length ?? 0);
 for(i = h;i-- >= 1;)str += " ";

 LeftString = str;
 }

return LeftString;

}

public static string RemoveCharInString(string Instring,char CharToRemove)
{
int i;
string RemoveCharInString;

string str = "";

for(i = 1;i <= (Instring?.Length ?? 0);i++)
 {
 if(Instring[i - 1] != CharToRemove) str += DelphiSystem.CharToString(Instring[i - 1]);
 }

RemoveCharInString = str;

return RemoveCharInString;

}
/// <summary>
/// truncates a string to fit width
/// </summary>
public static string AbbrevString(string Instring,int width)
{
string AbbrevString;

// The result is exactly width characters long, with the last two being "..": "abcdef" at width 5
// gives "abc..".
if((Instring?.Length ?? 0) > width) AbbrevString = DelphiSystem.Copy(Instring,1,width-2) + "..";
else AbbrevString = Instring;

return AbbrevString;

}

/// <summary>
/// convert time in sec to a string in form hh:mm:ss.ff
/// </summary>
public static string TimeString(double Time,byte Fmt)
{
ushort hr;
ushort min;
ushort sec;
ushort cs;
string TimeString;

// Negative times are clamped to zero. For 3725.5 s the fields are hr 1, min 2, sec 5 and cs 50; cs
// comes from the fractional part of the whole value.
if(Time < 0.0) Time = 0.0;
hr = (ushort)DelphiSystem.Trunc(Time/3600.0);
min = (ushort)DelphiSystem.Trunc((Time - 3600.0*hr)/60.0);
sec = (ushort)DelphiSystem.Trunc(Time - 3600.0*hr - min*60);
cs = (ushort)DelphiSystem.Trunc(100.0*DelphiSystem.Frac(Time));

TimeString = MakeTimeStr(hr,min,sec,cs,Fmt);

return TimeString;

}

public static bool TestAllChar(string Instr,char cc)
{
int i;
bool TestAllChar;

// An empty or null string returns false, not true.
if((Instr?.Length ?? 0) == 0) TestAllChar = false;
else
 {
 TestAllChar = true;

 i = 0;
 // The loop stops at the first character that differs or at the end, and the final test decides
 // the result.
 do i++; while(Instr[i - 1] == cc && i != Instr.Length);

 if(Instr[i - 1] != cc) TestAllChar = false;
 }

return TestAllChar;

}

/// <summary>
/// This routine takes a non-HTML string and replaces all diphthongs with two consecutive chars
/// </summary>
public static string ExpandDiphthongs(string line)
{
int ix;
string ExpandDiphthongs;

ix = 1;
while(ix <= (line?.Length ?? 0))
 {
 switch(line[ix - 1])
  {
  // An upper-case umlaut followed by a lower-case ASCII letter gets "e" (Äpfel becomes Aepfel); at
  // the end of the line or before any other character it gets "E" (ÄRGER becomes AERGER).
  case 'Ä':
	 DelphiSystem.SetChar(ref line,ix - 1,'A');
	 if(ix == line.Length) DelphiSystem.Insert("E",ref line,ix + 1);
	 else if(line[ix] >= 97 && line[ix] <= 122) DelphiSystem.Insert("e",ref line,ix + 1);
	 else DelphiSystem.Insert("E",ref line,ix + 1);
   break;
  case 'ä':
	 DelphiSystem.SetChar(ref line,ix - 1,'a');
	 DelphiSystem.Insert("e",ref line,ix + 1);
	 break;
  // 'µ' is replaced by 'u' with nothing inserted, so the string does not grow here.
  case 'µ':
	 DelphiSystem.SetChar(ref line,ix - 1,'u');
   break;
  case 'Ö':
	 DelphiSystem.SetChar(ref line,ix - 1,'O');
	 if(ix == line.Length) DelphiSystem.Insert("E",ref line,ix + 1);
	 else if(line[ix] >= 97 && line[ix] <= 122) DelphiSystem.Insert("e",ref line,ix + 1);
	 else DelphiSystem.Insert("E",ref line,ix + 1);
   break;
  case 'ö':
	 DelphiSystem.SetChar(ref line,ix - 1,'o');
	 DelphiSystem.Insert("e",ref line,ix + 1);
   break;
  case 'Ü':
	 DelphiSystem.SetChar(ref line,ix - 1,'U');
	 if(ix == line.Length) DelphiSystem.Insert("E",ref line,ix + 1);
	 else if(line[ix] >= 97 && line[ix] <= 122) DelphiSystem.Insert("e",ref line,ix + 1);
	 else DelphiSystem.Insert("E",ref line,ix + 1);
   break;
  case 'ü':
	 DelphiSystem.SetChar(ref line,ix - 1,'u');
	 DelphiSystem.Insert("e",ref line,ix + 1);
   break;
  case 'ß':
   DelphiSystem.SetChar(ref line,ix - 1,'s');
   DelphiSystem.Insert("s",ref line,ix + 1);
   break;
  }
 // Advancing by one lands on the inserted ASCII letter, which matches no case, so expanded text is
 // never expanded again.
 ix++;
 }

ExpandDiphthongs = line;

return ExpandDiphthongs;

}

/// <summary>
/// off-line encrypt of strings
/// </summary>
public static string Scramble(string Instring)
{
int i;
string Scramble;

string r = "";
// Each character code indexes ScrambleBuf directly, so the tables must be set up by InitScramble
// first and every character code must be below 256.
for(i = 1;i <= (Instring?.Length ?? 0);i++) r += DelphiSystem.CharToString((char)ScrambleBuf[Instring[i - 1]]);
Scramble = r;

return Scramble;

}

/// <summary>
/// off-line decrypt of strings
/// </summary>
public static string DeScramble(string Instring)
{
int i;
string DeScramble;

string r = "";
// Reverses Scramble by looking each code up in the inverse table.
for(i = 1;i <= (Instring?.Length ?? 0);i++) r += DelphiSystem.CharToString((char)UnScrambleBuf[Instring[i - 1]]);
DeScramble = r;

return DeScramble;

}

/// <summary>
/// initializes the RNG using given key, then creates random permutation of chars
/// for use in [de]scramble routines.  These data are used by [de]scramble routines.
/// </summary>
public static void InitScramble(int Key)
{
int i;
int j;

// Seeding the shared Delphi RNG makes the permutation depend only on Key, and it also changes the
// random sequence seen by any other caller of Random.
DelphiSystem.RandSeed = Key;

for(j = 0;j != 256;j++)
 {
 ScrambleBuf[j] = 0;
 UnScrambleBuf[j] = 0;
 }
 
// Rejection sampling: Random(255) gives 0..254, so i ranges over 1..255, and a value is accepted
// only if it is unused. The result is a permutation of codes 1..255, while code 0 stays mapped to
// 0 in both tables.
for(j = 1;j != 256;)
 {
 i = (1 + DelphiSystem.Random(255));
 if(UnScrambleBuf[i] == 0)
  {
  ScrambleBuf[j] = (byte)i;
  UnScrambleBuf[i] = (byte)j;
  j++;
  }
 }

}

/// <summary>
/// This routine alters the EOL chars recognized.
/// </summary>
public static string ReadLnString(string Instring,ref int StartPos,ref bool eos,int EOLMode)
{
char cc;
bool fnd;
char lastC;

string ReadLnString = "";

fnd = false;
// StartPos is a 1-based cursor that the caller keeps between calls. On return it points just past
// the terminator, and eos is set when the input ran out before a terminator was found.
eos = false;

cc = '\0';
do {
	lastC = cc;
	if(StartPos <= (Instring?.Length ?? 0)) 
	 {
  cc = Instring[StartPos - 1];
  StartPos++;
  // Printable characters are kept. Every control character is dropped, including the terminator
  // and, in modes 3 and 4, the first character of the two-character pair.
  if(cc >= 32) ReadLnString += DelphiSystem.CharToString(cc);
  else
   {
   // EOLMode 0 ends on LF, 1 on CR, 2 on either, 3 on LF followed by CR, and 4 on CR followed by
   // LF. Any other value reads to the end of the input.
   switch(EOLMode)
    {
    case 0:
     if(cc == '\n') fnd = true; 
     break;
    case 1:
     if(cc == '\r') fnd = true; 
     break;
    case 2:
     if(cc == '\r' || cc == '\n') fnd = true; 
     break;
    case 3:
     if(cc == '\r' && lastC == '\n') fnd = true; 
     break;
    case 4:
     if(cc == '\n' && lastC == '\r') fnd = true; 
     break;
    }
   }
	 }
	else eos = true;
	} 
while(!fnd && !eos);


return ReadLnString;

}

/// <summary>
/// Replaces chars in instr w/ '_' if the char is not an alphanum
/// </summary>
public static string ReduceStringToAZ09(string InString)
{
int i;
char c;

for(i = 1;i <= (InString?.Length ?? 0);i++)
 {
 c = InString[i - 1];
 // Keeps ASCII 0-9, A-Z and a-z; every other character, including non-ASCII letters, becomes '_',
 // so the length is unchanged.
 if(c < 48 || ((c >= 58 && c < 65) || (c >= 91 && c < 97) || c >= 123))
  DelphiSystem.SetChar(ref InString,i - 1,'_');
 }

return InString;

}

public static string ReverseString(string InString)
{
int i;
int j;
char tempc;
string ReverseString;

string IS = InString;

i = 1;j = (InString?.Length ?? 0);

if(i < j)
 {

 // Swaps characters pairwise from both ends toward the middle; strings of length 0 or 1 are
 // returned as they are.
 do {
	tempc = IS[i - 1];
	DelphiSystem.SetChar(ref IS,i - 1,IS[j - 1]);
	DelphiSystem.SetChar(ref IS,j - 1,tempc);
	i++;
	j--;
	} 
 while(i < j);

 }

ReverseString = IS;

return ReverseString;

}

/// <summary>
/// Capitalizes the first char that follows a blank or punct
/// </summary>
public static string CapitalizeString(string Instring)
{
int i;
bool useUpper;
string CapitalizeString;

string s = Instring;

useUpper = true;
for(i = 1;i <= (Instring?.Length ?? 0);i++)
 {
 // Characters above 127 count as letters, so accented words are capitalized too. Digits clear the
 // flag, and any other ASCII character sets it: "hello world-x 2nd" becomes "Hello World-X 2nd".
 if(IsLetter(Instring[i - 1]) || Instring[i - 1] > 127) /* ASCII is 0 - 127 */
  {
  if(useUpper)DelphiSystem.SetChar(ref s,i - 1,(char)DelphiSystem.UpCase(Instring[i - 1]));
  useUpper = false;
  }
 else if(!IsDigitLetter(Instring[i - 1]) && Instring[i - 1] < 128) useUpper = true;
 else useUpper = false;
 }

CapitalizeString = s;

return CapitalizeString;

}

public static bool IsAbbreviation(string InString)
{
int i;
int Cnt;
int MaxCnt;
int NCaps;
bool IsAbbreviation;

MaxCnt = 0;
Cnt = 0;
NCaps = 0;

// MaxCnt tracks the longest run of ASCII capitals, and NCaps counts lower-case letters and digits.
// The input counts as an abbreviation when that run is at least 2 and exceeds NCaps: "NASA" and
// "ABc" pass, "Hello" does not.
for(i = 1;i <= (InString?.Length ?? 0);i++)
 {
 if(InString[i - 1] >= 65 && InString[i - 1] < 91) Cnt++;
 else
  {  
  if((InString[i - 1] >= 97 && InString[i - 1] < 123) || (InString[i - 1] >= 48 && InString[i - 1] < 58)) NCaps++;
  if(Cnt > MaxCnt) MaxCnt = Cnt;
  Cnt = 0;
  }
 }
if(Cnt > MaxCnt) MaxCnt = Cnt;
if(MaxCnt < 2 || NCaps >= MaxCnt) IsAbbreviation = false;
else IsAbbreviation = true;

return IsAbbreviation;

}

/// <summary>
/// tokenizes instring into tokens using Separator as a separator token.  
/// Returns the number of tokens created
/// </summary>
public static int Tokenize(
	string Instring,
	[In] string Separator,
	ref ShortString[] Tokens)
{
int idx;
int NumToks;
int ta;
byte[] TkData;
ShortString[] Toks;

idx = 1;
NumToks = 0;

// Works on a 100-slot array: up to 100 of the caller's entries are copied over, and the remaining
// slots get fresh 256-byte buffers.
Toks = new ShortString[100];
ta = 0;
if(Tokens != null)
 {
 ta = Tokens.Length;
 if(ta > 100) ta = 100;
 if(ta > 0) System.Array.Copy(Tokens,Toks,ta);
 }
for(;ta < 100;ta++) Toks[ta].Data = new byte[256];
Tokens = Toks;

// At most 99 separators are split off; whatever is left, including any further separators, becomes
// the final token. Each token is cut to 255 characters when stored as a ShortString.
while(idx != 0 && NumToks < 99)
 {
 idx = DelphiSystem.Pos(Separator,Instring);
 if(idx > 0)
  {
  TkData = new byte[256];
  DelphiSystem.StringToShortString(ref TkData,255,DelphiSystem.Copy(Instring,1,idx - 1));
  DelphiSystem.AssignShortString(ref Tokens[NumToks].Data,TkData);
  DelphiSystem.Delete(ref Instring,1,idx - 1 + (Separator?.Length ?? 0));
  NumToks++;
  }
 }

TkData = new byte[256];
DelphiSystem.StringToShortString(ref TkData,255,Instring);
DelphiSystem.AssignShortString(ref Tokens[NumToks].Data,TkData);

// The array handed back is trimmed to the tokens actually filled. The count is always at least 1,
// so "a,b,c" with "," gives 3 and an empty string gives one empty token.
Toks = new ShortString[NumToks + 1];
System.Array.Copy(Tokens,Toks,NumToks + 1);
Tokens = Toks;

return NumToks + 1;
}

public static int FindFirstNonBlank(/* find first non-blank, return 0 if entire string is blank */

	[In] string InString)
{
int i;
int k;

if((k = (InString?.Length ?? 0)) == 0) i = 0;

else
 {
 // Returns the 1-based index of the first non-blank character, checking the last position
 // separately so that an all-blank string returns 0.
 for(i = 1;i < k && InString[i - 1] == ' ';i++);

 if(InString[i - 1] == ' ') i = 0;
 }

return i;

}

public static string ChangeCase(
	[In] string InString)
{
char c;
int i;
string ChangeCase;

string s = InString;

for(i = 1;i <= (s?.Length ?? 0);i++)
 {
 // Toggles case per character: a character equal to its upper-case form is lowered, and any other
 // is raised. Characters without case map to themselves either way and are left unchanged.
 c = (char)SysUtils.AnsiUpperCase(DelphiSystem.CharToString(s[i - 1]))[0];

 if(s[i - 1] == c) DelphiSystem.SetChar(ref s,i - 1,(char)SysUtils.AnsiLowerCase(DelphiSystem.CharToString(s[i - 1]))[0]);
 else DelphiSystem.SetChar(ref s,i - 1,c);
 }

ChangeCase = s;

return ChangeCase;

}

public static bool ParseQuotedName(char cc,char QuoteChar,ref string CurrentName,
	ref TQuotedStrState State)
{
// Always raises ESDLError whose text comes from GetLightEdMsg with the routine name, so callers
// must handle the exception.
throw new ESDLError(GetLightEdMsg("ParseQuotedName"));
}

//---------------------------MISC ROUTINES------------------------------

public static string ExtractParam(
	string ParamId,
	int StartPos,
	char AssignChar,
	char Terminator,
	string InString)
{
// Raises ESDLError with the GetLightEdMsg text for this name instead of returning a value.
throw new ESDLError(GetLightEdMsg("ExtractParam"));
}

public static string UUDecodeStr(string Instring)
{
throw new ESDLError(GetLightEdMsg("UUDecodeStr"));
}

public static string UUEncodeStr(string Instring)
{
throw new ESDLError(GetLightEdMsg("UUEncodeStr"));
}

public static void TextLineCoords(
	[In] string InString,
	[In] int Pos,
	ref int X,
	ref int Y)
{
throw new ESDLError(GetLightEdMsg("TextLineCoords"));

}

public static int ReadNextTagInString(
	[In] string InString,
	ref int StartAt, 
	[In] string[] TagList, 
	ref string Attrib, 
	ref string Contents)      
{
throw new ESDLError(GetLightEdMsg("ReadNextTagInString"));

}

public static int DetectNextTagInString(
	[In] string InString,
	ref int StartIdx,
	ref int StopIdx,
	[In] string[] TagList,
	ref string Attrib,
	ref bool IsClosingTag)
{
throw new ESDLError(GetLightEdMsg("DetectNextTagInString"));

}
/// <summary>
/// scramble utility
/// </summary>
public static void InitDefaultScramble()
{
// A fixed key gives the same permutation on every run (given the same Random sequence), so text
// scrambled earlier with this key can be descrambled later.
InitScramble(1234);
}
	}
}
