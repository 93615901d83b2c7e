/*
 * Models a straight line in the plane as the coefficients of A·x + B·y + C = 0, held in three
 * fields that every geometry method reads. Builder methods (two points, point and angle, slope and
 * intercept, normal, parallel) overwrite all three coefficients. The A and B property setters
 * refuse to leave both zero. Query methods derive slope, intercept, direction, distance,
 * intersection and box clipping from the same coefficients. CalcX and CalcY throw on a zero
 * divisor unless the SubstituteInf flag is on, and ClipBox switches that flag on for its own
 * duration. The rest of the class forwards component, persistence and class-metadata calls to the
 * Borland VCL helper types.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace MidaRex
{
	[Borland.Delphi.TUnitName("MidaRex")]
	public partial class TSLine : System.ComponentModel.Component,
		System.IDisposable, Borland.Vcl.IVclComponent, Borland.Vcl.IVclPersistent
	{
		// fields
		private double FParA, FParB, FParC;
		/// <summary>
		/// When true, CalcX and CalcY divide by 1E-100 instead of throwing when their divisor
		/// coefficient is zero. That gives a result of very large magnitude. The constructor sets
		/// it to false.
		/// </summary>
		private bool FSubstInf;
		/// <summary>
		/// Set by the first Dispose call, so later calls skip base.Dispose.
		/// </summary>
		private bool Disposed_;

		/// <summary>
		/// Rejects a zero A only when B is already zero, since A = B = 0 describes no line. Each
		/// setter checks against the current value of the other coefficient, so order matters.
		/// Turning (A=0, B=1) into (A=1, B=0) works by setting A first, while setting B to 0 first
		/// throws. The stored value is unchanged when the exception is raised.
		/// </summary>
		internal void SetParA(double Value)
		{
			if(FParB == 0 && Value == 0)
				throw new EMidaRexError("parameter A and B must not both be zero");
			FParA = Value;
		}
		
		/// <summary>
		/// Mirror of SetParA: refuses a zero B while A is zero.
		/// </summary>
		internal void SetParB(double Value)
		{
			if(FParA == 0 && Value == 0)
				throw new EMidaRexError("parameter A and B must not both be zero");
			FParB = Value;
		}
		
		/// <summary>
		/// C only shifts the line, so any value is accepted.
		/// </summary>
		internal void SetParC(double Value)
		{
			FParC = Value;
		}
		
		/// <summary>
		/// Returns the angle of the direction vector (B, -A) in [0, 2π). The arctangent of -A/B
		/// fixes the angle up to a half turn, and for B = 0 it is ±π/2 by the sign of A. Adding π
		/// when B ≤ 0 moves it into the left half-plane. Adding 2π when B &gt; 0 and A &gt; 0 lifts
		/// a negative angle into range. Example: A = 1, B = 1 gives arctan(-1) = -π/4, then +2π =
		/// 7π/4, the angle of (1, -1). A = 0, B = -1 gives 0 + π = π.
		/// </summary>
		internal double GetDirect()
		{
			double Result = default(double);
			if(FParB != 0)
			{
				Result = Borland.Delphi.Units.System.ArcTan(- FParA / FParB);
			}
			else
			{
				if(FParA > 0)
					Result = System.Math.PI / 2;
				else
					Result = - System.Math.PI / 2;
			}
			if(FParB <= 0)
				Result = Result + System.Math.PI;
			else
			{
				if(FParA > 0)
					Result = Result + 2 * System.Math.PI;
			}
			return Result;
		}
		
		/// <summary>
		/// Solving A·x + B·y + C = 0 for y gives y = -(A/B)·x - C/B, and a vertical line (B = 0)
		/// has no slope, so it throws. Example: LineFromSlopeIcpt(2, 3) stores A = 2, B = -1, so
		/// the slope is -2 / -1 = 2.
		/// </summary>
		internal double GetSlope()
		{
			double Result = default(double);
			if(FParB == 0)
				throw new EMidaRexError("slope is infinite");
			Result = - FParA / FParB;
			return Result;
		}
		
		/// <summary>
		/// The y value at x = 0, which is -C/B. For LineFromSlopeIcpt(2, 3) that is -3 / -1 = 3.
		/// </summary>
		internal double GetIntercept()
		{
			double Result = default(double);
			if(FParB == 0)
				throw new EMidaRexError("cannot calculate intercept (line is parallel to y axis)");
			Result = - FParC / FParB;
			return Result;
		}
		
		/// <summary>
		/// Starts as A = 0, B = 1, C = 0, the line y = 0 (the x axis). The fields are written
		/// directly, so the A/B setter check is not involved. With SubstituteInf false, CalcX on
		/// this default line throws because A is zero.
		/// </summary>
		public TSLine(System.ComponentModel.Component AOwner) : base()
		{
			TComponentHelper.Create(this, AOwner);
			this.FParA = 0;
			this.FParB = 1;
			this.FParC = 0;
			this.FSubstInf = false;
		}

		/// <summary>Releases the resources used by the object</summary>
		public virtual void Dispose()
		{
			// The flag makes repeated Dispose calls harmless, because base.Dispose runs only on
			// the first one.
			if(!Disposed_)
			{
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>Calculates angle between any 2 lines</summary>
		public double AngleBetweenLines(TSLine OtherLine)
		{
			double Result = default(double);
			// Q is the dot product of the two normals (A, B). The arctangent of |cross / dot|
			// gives the acute angle in [0, π/2], so the result does not depend on which way either
			// line points. Q = 0 means perpendicular normals, so π/2 is returned without dividing.
			// Example: y = 0 as (0, 1) and y = x as (-1, 1) give Q = 1, cross = 1, result π/4.
			double Q = FParA * OtherLine.ParA + FParB * OtherLine.FParB;
			if(Q != 0)
				Result = System.Math.Abs(Borland.Delphi.Units.System.ArcTan((FParA * OtherLine.ParB - FParB * OtherLine.FParA) / Q));
			else
				Result = System.Math.PI / 2;
			return Result;
		}
		
		/// <summary>Returns slope and intercept of line if possible</summary>
		public void CalcKDForm(ref double k, ref double d)
		{
			// Gives the same k and d as Slope and Intercept in one call. It fails on a vertical
			// line before writing either output.
			if(FParB == 0)
				throw new EMidaRexError("cannot convert to k-d-form if ParB is zero");
			k = - FParA / FParB;
			d = - FParC / FParB;
		}
		
		/// <summary>Calculates x from given y</summary>
		public double CalcX(double y)
		{
			// Solves A·x + B·y + C = 0 for x. With A = 0 the line is horizontal and x is
			// undefined. If SubstituteInf is set, dividing by 1E-100 yields a value of very large
			// magnitude with the numerator's sign, or 0 when y lies on the line. ClipBox relies on
			// such values falling outside its box.
			double Result = default(double);
			if(FParA != 0)
				Result = (- y * FParB - FParC) / FParA;
			else
			{
				if(FSubstInf)
					Result = (- y * FParB - FParC) / 1E-100;
				else
					throw new EMidaRexError("cannot calculate x");
			}
			return Result;
		}
		
		/// <summary>Calculates y from the x</summary>
		public double CalcY(double x)
		{
			// Solves for y, treating B = 0 (a vertical line) as CalcX treats A = 0. Example: y = x
			// stored as A = -1, B = 1, C = 0 gives CalcY(10) = (10 - 0) / 1 = 10.
			double Result = default(double);
			if(FParB != 0)
				Result = (- x * FParA - FParC) / FParB;
			else
			{
				if(FSubstInf)
					Result = (- x * FParA - FParC) / 1E-100;
				else
					throw new EMidaRexError("cannot calculate y");
			}
			return Result;
		}
		
		/// <summary>Clips line at box [bllx, blly, burx, bury]</summary>
		public bool ClipBox(double bllx, double blly, double burx, double bury, ref double x1, ref double y1, ref double x2, ref double y2)
		{
			// Collects up to two points where the line crosses the box edges. Checks run in a
			// fixed order: left edge, right edge, bottom, top. i is one past the number of points
			// found, and the horizontal edges are tried only while fewer than two points exist;
			// a corner the line passes through, found on a vertical edge, is not taken again.
			bool Result = default(bool);
			int i = 0;
			double k = 0, l = 0;
			// Two slots, so at most two crossing points are stored. The i <= 2 guards on the
			// horizontal edges keep the writes in range.
			double[] xp = new double[2];
			double[] yp = new double[2];
			// The old flag is saved and restored, so callers see SubstituteInf unchanged
			// afterwards. Turning it on lets vertical and horizontal lines go through CalcX/CalcY
			// without throwing.
			bool OldSubstInf = FSubstInf;
			FSubstInf = true;
			i = 1;
			// Left edge: the y where the line meets x = bllx, kept only if it lies between blly
			// and bury. Example: y = x in box [0, 0, 10, 10] gives (0, 0) here and (10, 10) on the
			// right edge, so both horizontal checks are then skipped.
			k = bllx;
			l = CalcY(k);
			if(l >= blly && l <= bury)
			{
				xp[i - 1] = k;
				yp[i - 1] = l;
				i++;
			}
			k = burx;
			l = CalcY(k);
			if(l >= blly && l <= bury)
			{
				xp[i - 1] = k;
				yp[i - 1] = l;
				i++;
			}
			// For a horizontal line CalcX returns a huge value here, which fails the bllx..burx
			// test, so only the vertical edges contribute.
			l = blly;
			k = CalcX(l);
			if(i <= 2 && k >= bllx && k <= burx && (i == 1 || k != xp[0] || l != yp[0]))
			{
				xp[i - 1] = k;
				yp[i - 1] = l;
				i++;
			}
			l = bury;
			k = CalcX(l);
			if(i <= 2 && k >= bllx && k <= burx && (i == 1 || k != xp[0] || l != yp[0]))
			{
				xp[i - 1] = k;
				yp[i - 1] = l;
				i++;
			}
			FSubstInf = OldSubstInf;
			// Outputs are copied even when fewer than two points were found, and unfilled slots
			// keep the array default of 0. With one point, x2 and y2 are 0; with none, all four
			// are 0.
			x1 = xp[0];
			x2 = xp[1];
			y1 = yp[0];
			y2 = yp[1];
			// True when at least one point was found, so a single touching point also returns
			// true.
			if(i <= 1)
				Result = false;
			else
				Result = true;
			return Result;
		}
		
		/// <summary>Returns direction of line if possible</summary>
		[System.ComponentModel.Browsable(false)]
		public double Direction
		{
			get
			{
				return GetDirect();
			}
		}
		
		/// <summary>Returns slope of linear function</summary>
		[System.ComponentModel.Browsable(false)]
		public double Slope
		{
			get
			{
				return GetSlope();
			}
		}
		
		/// <summary>Returns intercept of linear function</summary>
		[System.ComponentModel.Browsable(false)]
		public double Intercept
		{
			get
			{
				return GetIntercept();
			}
		}
		
		/// <summary>Calculates distance from point p[px, py]</summary>
		public double Distance(double px, double py)
		{
			double Result = default(double);
			double r = default(double);
			// Point-to-line distance |A·px + B·py + C| / √(A² + B²). The square root normalizes
			// the coefficients, so a scaled equation gives the same result. The divisor is nonzero
			// as long as A and B are not both zero, the rule the setters enforce. Example: default
			// line y = 0 and point (3, 4) gives 4 / 1 = 4.
			r = System.Math.Abs(FParA * px + FParB * py + FParC);
			r /= Borland.Delphi.Units.System.Sqrt(FParA * FParA + FParB * FParB);
			Result = r;
			return Result;
		}
		
		/// <summary>Calculates intersection with another line</summary>
		public bool InterSection(TSLine OtherLine, ref double x, ref double y)
		{
			bool Result = default(bool);
			double D = 0;
			Result = true;
			// D is the determinant of the 2×2 system. Zero means the lines are parallel or
			// identical, and x and y are then left unchanged. Otherwise Cramer's rule gives the
			// point. Example: y = 2 as (0, 1, -2) and x = 3 as (1, 0, -3) give D = -1, x = -3 / -1
			// = 3, y = -2 / -1 = 2.
			D = FParA * OtherLine.ParB - OtherLine.ParA * FParB;
			if(D == 0)
				Result = false;
			else
			{
				x = (FParB * OtherLine.ParC - OtherLine.ParB * FParC) / (FParA * OtherLine.ParB - OtherLine.ParA * FParB);
				y = (FParC * OtherLine.ParA - OtherLine.ParC * FParA) / (FParA * OtherLine.ParB - OtherLine.ParA * FParB);
			}
			return Result;
		}
		
		/// <summary>Create line from 2 points[P1, P2]</summary>
		public bool LineFrom2Points(double P1X, double P1Y, double P2X, double P2Y)
		{
			bool Result = default(bool);
			Result = false;
			// Identical points define no line, so the coefficients are left untouched and false is
			// returned. Otherwise A = y1 - y2 and B = x2 - x1 make (B, -A) point from P1 to P2,
			// and C puts both points on the line. Distinct points keep A and B from both being
			// zero. Example: (0, 0) and (1, 1) give A = -1, B = 1, C = 0, the line y = x with
			// Direction π/4.
			if(P1X != P2X || P1Y != P2Y)
			{
				FParA = P1Y - P2Y;
				FParB = P2X - P1X;
				FParC = P1X * P2Y - P1Y * P2X;
				Result = true;
			}
			return Result;
		}

		/// <summary>Create line through point and with given direction</summary>
		public void LineThroughPoint(double px, double py, double angle)
		{
			// The normal (-sin θ, cos θ) has unit length and makes the direction vector (B, -A)
			// equal (cos θ, sin θ). Direction therefore returns θ reduced to [0, 2π), and C puts
			// (px, py) on the line. Example: angle 0 through (0, 2) gives A = 0, B = 1, C = -2,
			// the line y = 2.
			FParA = - Borland.Delphi.Units.System.Sin(angle);
			FParB = Borland.Delphi.Units.System.Cos(angle);
			FParC = - FParA * px - FParB * py;
		}

		/// <summary>Create line from slope and intercept</summary>
		public void LineFromSlopeIcpt(double k, double d)
		{
			// Stores k·x - y + d = 0, which is y = k·x + d. B is fixed at -1, so the result is
			// never vertical.
			FParA = k;
			FParB = - 1;
			FParC = d;
		}

		/// <summary>Create normal to given line at point</summary>
		public void NormalLine(double px, double py, TSLine OtherLine)
		{
			// The new normal (-B, A) is the other line's normal turned a quarter turn, so the
			// result is perpendicular to OtherLine. C makes it pass through (px, py), and
			// OtherLine itself is only read.
			FParA = - OtherLine.ParB;
			FParB = OtherLine.ParA;
			FParC = - FParA * px - FParB * py;
		}

		/// <summary>Create paralllel line to given line at point</summary>
		public void ParallelLine(double px, double py, TSLine OtherLine)
		{
			// Copying A and B keeps the same normal, so only C changes, moving the line through
			// (px, py).
			FParA = OtherLine.ParA;
			FParB = OtherLine.ParB;
			FParC = - FParA * px - FParB * py;
		}
		
		/// <summary>
		/// Switches CalcX and CalcY between throwing and dividing by 1E-100 on a zero divisor.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public bool SubstituteInf
		{
			get
			{
				return FSubstInf;
			}
			set
			{
				FSubstInf = value;
			}
		}
		
		/// <summary>Represents first (x) parmeter of line equation</summary>
		[System.ComponentModel.Browsable(true)]
		public double ParA
		{
			get
			{
				return FParA;
			}
			set
			{
				// Goes through SetParA, so a value that would leave A and B both zero throws and
				// keeps the old value.
				SetParA(value);
			}
		}
		
		/// <summary>Represents second (y) parameter of line equation</summary>
		[System.ComponentModel.Browsable(true)]
		public double ParB
		{
			get
			{
				return FParB;
			}
			set
			{
				SetParB(value);
			}
		}
		
		/// <summary>Represents third parameter of line equation</summary>
		[System.ComponentModel.Browsable(true)]
		public double ParC
		{
			get
			{
				return FParC;
			}
			set
			{
				SetParC(value);
			}
		}

		/// <summary>
		/// From here on, members hand this object to the Borland VCL helper classes. Each explicit
		/// interface implementation calls the matching protected virtual method, so a subclass
		/// override is also what an interface caller reaches.
		/// </summary>
		[return: Borland.Vcl.TComponentName]
		protected internal string GetName()
		{
			return Borland.Vcl.TComponentHelper.GetName(this);
		}

		/// <summary>
		/// Reads and writes go through GetName and the virtual SetName, so an override of SetName
		/// sees every rename made through this property or the interface.
		/// </summary>
		public string Name
		{
			[return: Borland.Vcl.TComponentName]
			get
			{
				return this.GetName();
			}

			[param: System.Runtime.InteropServices.InAttribute]
			[param: Borland.Vcl.TComponentName]
			set
			{
				SetName(value);
			}
		}

		protected internal virtual void SetName([System.Runtime.InteropServices.InAttribute] [Borland.Vcl.TComponentName] System.String NewName)
		{
			Borland.Vcl.TComponentHelper.SetName(this, NewName);
		}

		void Borland.Vcl.IVclComponent.SetName(System.String NewName)
		{
			this.SetName(NewName);
		}

		public bool stored_Name()
		{
			return Borland.Vcl.TComponentHelper.stored_Name(this);
		}

		[return: Borland.Vcl.Variant]
		protected internal object GetTag()
		{
			return Borland.Vcl.TComponentHelper.GetTag(this);
		}

		[System.ComponentModel.Browsable(true)]
		[Borland.Vcl.Variant]
		public object Tag
		{
			[return: Borland.Vcl.Variant]
			get
			{
				return this.GetTag();
			}

			[param: Borland.Vcl.Variant]
			set
			{
				SetTag(value);
			}
		}

		protected internal void SetTag([Borland.Vcl.Variant] System.Object Value)
		{
			Borland.Vcl.TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([System.Runtime.InteropServices.InAttribute] [Borland.Vcl.TComponentName] System.String NewName)
		{
			Borland.Vcl.TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
		{
			Borland.Vcl.TComponentHelper.DefineProperties(this, Filer);
		}

		void Borland.Vcl.IVclPersistent.DefineProperties(Borland.Vcl.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			Borland.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
		}

		void Borland.Vcl.IVclComponent.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			this.GetChildren(Proc, Root);
		}

		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return Borland.Vcl.TComponentHelper.GetChildOwner(this);
		}

		System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildOwner()
		{
			return this.GetChildOwner();
		}

		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return Borland.Vcl.TComponentHelper.GetChildParent(this);
		}

		System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildParent()
		{
			return this.GetChildParent();
		}

		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return Borland.Vcl.TComponentHelper.GetOwner(this);
		}

		System.MarshalByRefObject Borland.Vcl.IVclPersistent.GetOwner()
		{
			return this.GetOwner();
		}

		protected internal Borland.Vcl.TComponentSite GetSiteObject()
		{
			return Borland.Vcl.TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(System.Object Sender, System.EventArgs Args)
		{
			Borland.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Loaded()
		{
			Borland.Vcl.TComponentHelper.Loaded(this);
		}

		void Borland.Vcl.IVclComponent.Loaded()
		{
			this.Loaded();
		}

		protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
		{
			Borland.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
		}

		void Borland.Vcl.IVclComponent.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}

		protected internal virtual void PaletteCreated()
		{
			Borland.Vcl.TComponentHelper.PaletteCreated(this);
		}

		void Borland.Vcl.IVclComponent.PaletteCreated()
		{
			this.PaletteCreated();
		}

		protected internal virtual void ReadState(Borland.Vcl.TReader Reader)
		{
			Borland.Vcl.TComponentHelper.ReadState(this, Reader);
		}

		void Borland.Vcl.IVclComponent.ReadState(Borland.Vcl.TReader Reader)
		{
			this.ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			Borland.Vcl.TComponentHelper.SetAncestor(this, Value);
		}

		/// <summary>
		/// SetChildren defaults to true through the DefaultParameterValue attribute.
		/// </summary>
		protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
		{
			Borland.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
		}

		protected internal void SetInline(bool Value)
		{
			Borland.Vcl.TComponentHelper.SetInline(this, Value);
		}

		protected internal void SetDesignInstance(bool Value)
		{
			Borland.Vcl.TComponentHelper.SetDesignInstance(this, Value);
		}

		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			Borland.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
		}

		void Borland.Vcl.IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating()
		{
			Borland.Vcl.TComponentHelper.Updating(this);
		}

		void Borland.Vcl.IVclComponent.Updating()
		{
			this.Updating();
		}

		protected internal virtual void Updated()
		{
			Borland.Vcl.TComponentHelper.Updated(this);
		}

		void Borland.Vcl.IVclComponent.Updated()
		{
			this.Updated();
		}

		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.InAttribute] System.String CurName, [System.Runtime.InteropServices.InAttribute] System.String NewName)
		{
			Borland.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void Borland.Vcl.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, System.String CurName, System.String NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			Borland.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
		}

		void Borland.Vcl.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			Borland.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
		}

		void Borland.Vcl.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(Borland.Vcl.TWriter Writer)
		{
			Borland.Vcl.TComponentHelper.WriteState(this, Writer);
		}

		void Borland.Vcl.IVclComponent.WriteState(Borland.Vcl.TWriter Writer)
		{
			this.WriteState(Writer);
		}

		public void DestroyComponents()
		{
			Borland.Vcl.TComponentHelper.DestroyComponents(this);
		}

		public void Destroying()
		{
			Borland.Vcl.TComponentHelper.Destroying(this);
		}

		public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action)
		{
			return Borland.Vcl.TComponentHelper.ExecuteAction(this, Action);
		}

		public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.InAttribute] System.String AName)
		{
			return Borland.Vcl.TComponentHelper.FindComponent(this, AName);
		}

		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			Borland.Vcl.TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			Borland.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public Borland.Vcl.TComponentEnumerator GetEnumerator()
		{
			return Borland.Vcl.TComponentHelper.GetEnumerator(this);
		}

		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return Borland.Vcl.TComponentHelper.GetParentComponent(this);
		}

		public virtual string GetNamePath()
		{
			return Borland.Vcl.TComponentHelper.GetNamePath(this);
		}

		public virtual bool HasParent()
		{
			return Borland.Vcl.TComponentHelper.HasParent(this);
		}

		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			Borland.Vcl.TComponentHelper.InsertComponent(this, AComponent);
		}

		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			Borland.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
		}

		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			Borland.Vcl.TComponentHelper.SetParentComponent(this, Value);
		}

		public void SetSubComponent(bool IsSubComponent)
		{
			Borland.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
		}

		public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action)
		{
			return Borland.Vcl.TComponentHelper.UpdateAction(this, Action);
		}

		public bool IsImplementorOf([System.Runtime.InteropServices.InAttribute] [Borland.Delphi.IInterface] System.Object I)
		{
			return Borland.Vcl.TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([System.Runtime.InteropServices.InAttribute] [Borland.Delphi.IInterface] System.Object I, Borland.Vcl.TOperation Operation)
		{
			return Borland.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.InAttribute] System.String NewName)
		{
			Borland.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			Borland.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
		}

		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}

		void Borland.Vcl.IVclPersistent.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		public virtual void Assign(System.MarshalByRefObject Source)
		{
			Borland.Vcl.TPersistentHelper.Assign(this, Source);
		}

		public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
		{
			return Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
		}

		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ObjectClass))]
		public Borland.Delphi.ObjectClass ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class ClassObject : Borland.Delphi.ObjectClass
		{
			/// <summary>
			/// The single shared metadata object for TSLine, created by the static constructor
			/// below.
			/// </summary>
			public static ClassObject Instance;
			public ClassObject()
			{
				FInstanceTypeHandle = typeof(TSLine).TypeHandle;
			}
			
			/// <summary>
			/// Builds Instance first, then runs TSLine's own static constructor, so the unit
			/// initialization that constructor triggers has run before the class object is used.
			/// </summary>
			static ClassObject()
			{
				Instance = new TSLine.ClassObject();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSLine).TypeHandle);
			}
			
			/// <summary>
			/// Creates a TSLine owned by AOwner through the public constructor, so new instances
			/// start as the default line y = 0.
			/// </summary>
			public virtual object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object Result = new TSLine(AOwner); return Result;
			}
			
			protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.InAttribute] System.String ClassID, [System.Runtime.InteropServices.InAttribute] System.String ProgID)
			{
				Borland.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
		
		/// <summary>
		/// These static class-level methods take the class object as Self and forward it to
		/// TObjectHelper.
		/// </summary>
		[TMethod(4)]
		public static string ClassName(TSLine.ClassObject Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(TSLine.ClassObject Self, [System.Runtime.InteropServices.InAttribute] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ObjectClass))]
		[TMethod(4)]
		public static Borland.Delphi.ObjectClass ClassParent(TSLine.ClassObject Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4)]
		public static System.Type ClassInfo(TSLine.ClassObject Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(TSLine.ClassObject Self, Borland.Delphi.ObjectClass AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(TSLine.ClassObject Self, [System.Runtime.InteropServices.InAttribute] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4)]
		public static string MethodName(TSLine.ClassObject Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.InAttribute] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the static constructor of MidaRex.Units.MidaRex to run before TSLine is first
		/// used.
		/// </summary>
		static TSLine()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MidaRex.Units.MidaRex).TypeHandle);
		}
	}
}
