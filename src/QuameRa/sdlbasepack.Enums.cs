/*
 * Declares byte-backed enumerations and one event delegate, spread across three namespaces; none
 * of it holds logic, and each enum's members take values 0, 1, 2 and so on in declaration order.
 */
namespace QuameRa
{
   public enum /* TYPE */ TDistMode : byte
   {
      dmJaccard, dmManhattan, dmEuclid, dmEuclidSqr, dmDice, dmUserDef
   };
   
   public enum /* TYPE */ TMatXmlTag : byte
   {
      xmlMatNumCols, xmlMatNumRows, xmlMatNumPlanes, xmlMatCell, xmlMatBegin, xmlMatEnd, xmlInvalid
   };
   
   /// <summary>
   /// Distance is passed by ref, so a handler can read it and replace it for the given row pair.
   /// </summary>
   public /* event type */ delegate void TOnCalcDistanceEvent(object Sender, int Row1, int Row2, ref double Distance);
}

namespace TorvaTia
{
   public enum /* TYPE */ TSignifLevel : byte
   {
      Dot20, Dot15, Dot10, Dot05, Dot01
   };
   
   public enum /* TYPE */ TSignifLevelEx : byte
   {
      Dot001, Dot002, Dot005, Dot010, Dot020, Dot050, Dot100, Dot200, Dot500
   };
   
   public enum /* TYPE */ TtTestVersion : byte
   {
      ttPaired, ttHomoScedastic, ttHeteroScedastic
   };
}

namespace RalleFen
{
   public enum /* TYPE */ TWLSigExtMode : byte
   {
      wseWrap, wseZeroPad, wseSymmetric
   };
   
   public enum /* TYPE */ TWaveletFamily : byte
   {
      wlfDaubechies
   };
}
