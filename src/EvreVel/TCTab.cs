using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace EvreVel
{
	/// <summary>
	/// One atom of a connection table: its coordinates (x, y, z), element, charge, the atoms it is
	/// bonded to (ConnTo, filled from slot 0, 0 ends the list) with the bond type of each
	/// (TypConn: 1 single, 2 double, 3 triple, 4 dashed), and its display attributes (AtDispAtb:
	/// colour in bits 0..25, bold 28, inverse 29, italic 30, bit 31 "use the molecule colour").
	/// </summary>
	public struct CTElem
	{
		public float[] Coords;
		public int[] ConnTo;
		public int[] TypConn;
		public int AtNum;
		public int Charge;
		public int AtDispAtb;

		/// <summary>A new atom: no bonds, at (0,0,0), drawn in the molecule colour.</summary>
		public void __Initialize__()
		{
			Coords = new float[3];
			ConnTo = new int[TCTab.MaxConn];
			TypConn = new int[TCTab.MaxConn];
			AtDispAtb = int.MinValue;
		}

		internal CTElem Copy()
		{
			CTElem result = this;
			result.Coords = (float[])Coords.Clone();
			result.ConnTo = (int[])ConnTo.Clone();
			result.TypConn = (int[])TypConn.Clone();
			return result;
		}
	}

	/// <summary>A list of atom numbers (AtList[0..NrAtoms-1]), e.g. a chain of atoms.</summary>
	public struct AtListType
	{
		public int[] AtList;
		public int NrAtoms;

		public void __Initialize__()
		{
			AtList = new int[128];
		}
	}

	/// <summary>
	/// A connection table: atoms 1..NAtoms, each a CTElem. Every change raises OnChange.
	/// </summary>
	public class TCTab : Component
	{
		/// <summary>The bonds an atom can have.</summary>
		public const int MaxConn = 10;

		private CTElem[] FAtoms = new CTElem[0];
		private TNotifyEvent FOnChange;

		public TCTab(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		private void Changed()
		{
			if (FOnChange != null)
				FOnChange(this);
		}

		public void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}

		/// <summary>The number of atoms; setting it adds new atoms or drops the last ones.</summary>
		public int NAtoms
		{
			get { return FAtoms.Length; }
			set
			{
				int old = FAtoms.Length;
				Array.Resize(ref FAtoms, value);
				for (int i = old; i < FAtoms.Length; i++)
					FAtoms[i].__Initialize__();
				Changed();
			}
		}

		/// <summary>Makes this table a copy of Source.</summary>
		public void CopyFrom(TCTab Source)
		{
			FAtoms = new CTElem[Source.FAtoms.Length];
			for (int i = 0; i < FAtoms.Length; i++)
				FAtoms[i] = Source.FAtoms[i].Copy();
			Changed();
		}

		public CTElem get_AtomEntries(int AtIx)
		{
			return FAtoms[AtIx - 1].Copy();
		}

		public void set_AtomEntries(int AtIx, CTElem Value)
		{
			FAtoms[AtIx - 1] = Value.Copy();
			Changed();
		}

		/// <summary>Coordinate Axis (1 x, 2 y, 3 z) of atom AtIx.</summary>
		public float get_AtCoords(int AtIx, int Axis)
		{
			return FAtoms[AtIx - 1].Coords[Axis - 1];
		}

		public void set_AtCoords(int AtIx, int Axis, float Value)
		{
			FAtoms[AtIx - 1].Coords[Axis - 1] = Value;
			Changed();
		}

		public int get_AtNum(int AtIx)
		{
			return FAtoms[AtIx - 1].AtNum;
		}

		public int get_AtCharge(int AtIx)
		{
			return FAtoms[AtIx - 1].Charge;
		}

		/// <summary>The number of bonds of atom AtIx.</summary>
		public int get_NBonds(int AtIx)
		{
			int n = 0;
			while (n < MaxConn && FAtoms[AtIx - 1].ConnTo[n] != 0)
				n++;
			return n;
		}

		/// <summary>The atom that bond Slot (1..MaxConn) of atom AtIx goes to; 0 if there is none.</summary>
		public int get_AtConnTo(int AtIx, int Slot)
		{
			return FAtoms[AtIx - 1].ConnTo[Slot - 1];
		}

		/// <summary>The type of bond Slot (1..MaxConn) of atom AtIx.</summary>
		public int get_AtTypConn(int AtIx, int Slot)
		{
			return FAtoms[AtIx - 1].TypConn[Slot - 1];
		}

		/// <summary>The type of the bond from atom At1 to atom At2; 0 if they are not bonded.</summary>
		public int CheckConnect(int At1, int At2)
		{
			for (int k = 0; k < MaxConn; k++)
				if (FAtoms[At1 - 1].ConnTo[k] == At2)
					return FAtoms[At1 - 1].TypConn[k];
			return 0;
		}

		/// <summary>
		/// The bounds of all atoms in x, y and z; returns the mean bond length (0 when there are no
		/// bonds).
		/// </summary>
		public double CalcMolExtents(ref double xmin, ref double ymin, ref double xmax, ref double ymax, ref double zmin, ref double zmax)
		{
			double sum = 0;
			int nb = 0;
			xmin = ymin = zmin = double.MaxValue;
			xmax = ymax = zmax = -double.MaxValue;
			if (FAtoms.Length == 0)
				xmin = ymin = zmin = xmax = ymax = zmax = 0;
			for (int i = 1; i <= FAtoms.Length; i++)
			{
				float[] c = FAtoms[i - 1].Coords;
				xmin = Math.Min(xmin, c[0]); xmax = Math.Max(xmax, c[0]);
				ymin = Math.Min(ymin, c[1]); ymax = Math.Max(ymax, c[1]);
				zmin = Math.Min(zmin, c[2]); zmax = Math.Max(zmax, c[2]);
				for (int k = 1; k <= get_NBonds(i); k++)
				{
					int j = get_AtConnTo(i, k);
					if (j > i)
					{
						float[] d = FAtoms[j - 1].Coords;
						sum += Math.Sqrt((c[0] - d[0]) * (c[0] - d[0]) + (c[1] - d[1]) * (c[1] - d[1]) + (c[2] - d[2]) * (c[2] - d[2]));
						nb++;
					}
				}
			}
			return nb == 0 ? 0 : sum / nb;
		}

		/// <summary>The atom nearest to (x, y, z) and its distance; atom 0 if the table is empty.</summary>
		public void FindClosestAtom(double x, double y, double z, ref int ClosestAtom, ref double Dist)
		{
			ClosestAtom = 0;
			Dist = double.MaxValue;
			for (int i = 1; i <= FAtoms.Length; i++)
			{
				float[] c = FAtoms[i - 1].Coords;
				double d = Math.Sqrt((c[0] - x) * (c[0] - x) + (c[1] - y) * (c[1] - y) + (c[2] - z) * (c[2] - z));
				if (d < Dist)
				{
					Dist = d;
					ClosestAtom = i;
				}
			}
		}
	}
}
