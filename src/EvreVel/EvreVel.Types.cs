/*
 * Defines three enums stored in one byte each, with explicit values; casting any other byte to
 * them still succeeds but matches no named member.
 */
namespace EvreVel
{
	public enum SSSMode : byte // <-- keep same numbering
	{
		/// <summary>
		/// Zero is the default value, so an unset SSSMode field or array element reads as
		/// smSkeleton.
		/// </summary>
		smSkeleton = ((byte) 0),
		smAtoms = ((byte) 1),
		smBonds = ((byte) 2),
		smAtomAndBonds = ((byte) 3)
	}; // enum SSSMode
	
	public enum CoordUnitType : byte // <-- keep same numbering
	{
		/// <summary>
		/// Zero makes cuUnknown the value of any unset CoordUnitType field or array element.
		/// </summary>
		cuUnknown = ((byte) 0),
		cuPixel = ((byte) 1),
		cuNanoM = ((byte) 2),
		cuPicoM = ((byte) 3),
		cuAngstrom = ((byte) 4)
	}; // enum CoordUnitType
	
	public enum FrgType : byte // <-- keep same numbering
	{
		NSglBnd = ((byte) 0),
		NCCSgl = ((byte) 1),
		NDblBnd = ((byte) 2),
		NCCDbl = ((byte) 3),
		NTrplBnd = ((byte) 4),
		NCCTrpl = ((byte) 5),
		NAroBnd = ((byte) 6),
		NBranch = ((byte) 7),
        XCnt = ((byte)8),
        COOH = ((byte)9),
        COO = ((byte)10),
        NO2 = ((byte)11),
        AnyCO = ((byte)12),
        AroCl = ((byte)13),
        AroBr = ((byte)14),
        AnyOH = ((byte)15),
        PhOH = ((byte)16),
        NH2 = ((byte)17),
        NHR = ((byte)18),
        NR2 = ((byte)19),
        NCON = ((byte)20),
        CN = ((byte)21),
        CONR2 = ((byte)22),
        CHO = ((byte)23),
        COX = ((byte)24),
        AnySO = ((byte)25),
        OCH3 = ((byte)26),
        NO = ((byte)27),
        /// <summary>
        /// The values run without gaps from 0 to 28, so a member appended here takes 29.
        /// </summary>
        NNH2 = ((byte)28)
	}; // enum FrgType
}
