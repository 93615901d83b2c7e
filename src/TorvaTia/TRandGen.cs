/*
 * Models a distribution shape over an interval and draws random numbers from it. A density vector
 * of Resolution entries samples the shape at the left edge of equal-width bins between LowBorder
 * and HighBorder. The shaping methods and the Probability setter fill the vector, Normalize or
 * Standardize rescale it, and Random draws from it by rejection sampling. The borders should be
 * set before shaping, because every shaping method reads them, and any Resolution change refills
 * the vector with 1.0, so the shape must be rebuilt afterwards. The remaining members forward VCL
 * component, persistence and class-info calls to TComponentHelper, TPersistentHelper and
 * TObjectHelper, and the nested TRandGenClass serves as the metaclass.
 */
namespace TorvaTia {
    using System;
    using Borland.Delphi;
    using Borland.Vcl;

    [Borland.Delphi.TUnitNameAttribute("TorvaTia")]
    public partial class TRandGen : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IVclComponent, Borland.Vcl.IVclPersistent {
        // fields
        private double[] FDistVec;
        /// <summary>
        /// FDistVec holds one density value per bin. Public indices are 1-based and map to slot
        /// Idx-1. FResolution is the bin count and is assigned together with every new vector, so
        /// it matches FDistVec.Length.
        /// </summary>
        private int FResolution;
        /// <summary>
        /// Bin i starts at Low + (i-1)*w, where w = (High-Low)/Resolution. Both borders stay 0
        /// until set, and while they are 0 every bin edge and every draw is 0.
        /// </summary>
        private double FLowBorder, FHighBorder;
        /// <summary>
        /// Guards Dispose so base.Dispose runs at most once.
        /// </summary>
        private bool Disposed_;

        /// <summary>
        /// Forces the class constructor of TorvaTia.Units.TorvaTia to run before any TRandGen
        /// member executes, since the shaping methods call that type's density functions.
        /// </summary>
        static TRandGen() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TorvaTia.Units.TorvaTia).TypeHandle);
        }
        
        /// <summary>
        /// Applied to every computed double. NaN or an infinity becomes an OverflowException
        /// instead of being stored in the vector or returned as a draw, for example after dividing
        /// by a zero interval width or a zero s.
        /// </summary>
        private static double CheckFinite(double value) {
            if (System.Double.IsNaN(value) || System.Double.IsInfinity(value)) {
                throw new System.OverflowException();
            }
            return value;
        }
        
        /// <summary>
        /// Clamps the requested bin count to 10..4000, so 5 becomes 10 and 9000 becomes 4000. It
        /// then swaps in a new vector of that size, and the loop below sets every entry to 1.0,
        /// overwriting the copied values. After any resize the shape is uniform and must be
        /// rebuilt.
        /// </summary>
        internal void SetResolution(int res) {
            if (res < 10) {
                res = 10;
            }
            
            if (res > 4000) {
                res = 4000;
            }
            
            try {
                double[] oldVec = this.FDistVec;
                double[] newVec = new double[res];
                if (oldVec != null) {
                    int count = System.Math.Min(oldVec.Length, res);
                    if (count > 0) {
                        System.Array.Copy(oldVec, newVec, count);
                    }
                }
                // Vector and count are replaced together so the bounds checks against FResolution
                // in GetProbability and SetProbability match the new array.
                this.FDistVec = newVec;
                this.FResolution = res;
                for (int i = 1; i <= res; i++) {
                    this.FDistVec[i-1] = 1.0;
                }
            }
            catch (System.Exception) {
                // Any exception raised while building the new vector is rethrown as ETorvaTiaError
                // carrying the component name.
                throw new ETorvaTiaError(("Component \"" + this.get_Name()) + "\": not enough memory");
            }
        }
        
        /// <summary>
        /// A 1-based read. Index 0, a negative index, an index above Resolution, or a missing
        /// vector yields 0.0 instead of throwing.
        /// </summary>
        internal double GetProbability(int Idx) {
            double result;
            if ((this.FDistVec != null) 
                        && ((Idx >= 1) 
                        && (Idx <= this.FResolution))) {
                result = this.FDistVec[Idx-1];
            }
            else {
                result = 0.0;
            }
            return result;
        }
        
        /// <summary>
        /// Each try picks a bin Index uniformly in 1..Resolution (Delphi Random(n) returns 0..n-1)
        /// and an Offset in [0,1). It interpolates the density linearly between this bin's value
        /// and the next bin's, then accepts with probability equal to that density. Densities of 1
        /// or more are always accepted, so any part of the shape above 1 is flattened. Standardize
        /// brings the peak to exactly 1, which gives the fewest rejections without distortion.
        /// </summary>
        internal double GetRandNum() {
            double result;
            int Index;
            double Density;
            double Offset;
            int T;
            bool brkFlag;
            T = 0;
            brkFlag = false;
            while (true) {
                T = (T + 1);
                Index = (1 + Borland.Delphi.Units.System.Random(this.FResolution));
                Offset = Borland.Delphi.Units.System.Random();
                // The last bin has no right neighbour, so its density falls linearly from its own
                // value to 0 at HighBorder.
                if (Index == this.FResolution) {
                    Density = CheckFinite(this.FDistVec[Index-1] * (1 - Offset));
                }
                else {
                    // For example, neighbouring values 0.2 and 0.6 with Offset 0.25 give 0.2 +
                    // 0.25 * 0.4 = 0.3, so that candidate is accepted about 30% of the time.
                    Density = CheckFinite(this.FDistVec[Index-1] + (Offset * (this.FDistVec[Index] - this.FDistVec[Index-1])));
                }
                if (Density >= 1.0) {
                    brkFlag = true;
                }
                else if (Borland.Delphi.Units.System.Random() < Density) {
                    brkFlag = true;
                }
                
                // The cap ends the loop when nothing is ever accepted, for example when every
                // entry is 0. In that case, after 100001 tries the last candidate is returned even
                // though it was not accepted.
                if (brkFlag 
                            || (T > 100000)) {
                    break;
                }
            }
            // Maps bin and offset back onto the interval. With Low 0, High 10, Resolution 500,
            // Index 251 and Offset 0.5, the result is 0 + 250.5 * 10 / 500 = 5.01.
            result = CheckFinite(this.FLowBorder + ((Index + Offset) - 1) * (this.FHighBorder - this.FLowBorder) / this.Resolution);
            return result;
        }
        
        /// <summary>
        /// Returns the left edge of bin ix and clamps out-of-range indices to the borders. With Low
        /// 0, High 10 and Resolution 500: ix 1 gives 0, ix 251 gives 5, ix 0 gives 0 and ix 501
        /// gives 10.
        /// </summary>
        internal double GetLambda(int ix) {
            double result;
            if (ix < 1) {
                result = this.FLowBorder;
            }
            else if (ix > this.FResolution) {
                result = this.FHighBorder;
            }
            else {
                result = CheckFinite(this.LowBorder + ((ix - 1) * (this.FHighBorder - this.FLowBorder) / this.FResolution));
            }
            return result;
        }
        
        /// <summary>
        /// Clamps Value to [0,1], so 1.7 stores 1.0 and -0.2 stores 0.0. An out-of-range Idx is
        /// silently ignored. As a result, values written through Probability never exceed the
        /// always-accept level used in GetRandNum.
        /// </summary>
        internal void SetProbability(int Idx, double Value) {
            if (Value < 0.0) {
                Value = 0.0;
            }
            
            if (Value > 1.0) {
                Value = 1.0;
            }
            
            if ((this.FDistVec != null) 
                        && ((Idx >= 1) 
                        && (Idx <= this.FResolution))) {
                this.FDistVec[Idx-1] = Value;
            }
        }
        
        /// <summary>
        /// Registers with the owner through TComponentHelper, then builds 500 bins all set to 1.0.
        /// The borders remain 0 until assigned. A failure while building the vector becomes
        /// ETorvaTiaError.
        /// </summary>
        public TRandGen(System.ComponentModel.Component AOwner) {
            TComponentHelper.Create((System.ComponentModel.Component)this, AOwner);
            this.FResolution = 500;
            try {
                double[] oldVec = this.FDistVec;
                int res = this.FResolution;
                // FDistVec is still null at this point, so the copy branch does nothing and the
                // array starts fresh.
                double[] newVec = new double[res < 0 ? 0 : res];
                if ((res > 0) 
                            && (oldVec != null)) {
                    int count = System.Math.Min(oldVec.Length, res);
                    if (count > 0) {
                        System.Array.Copy(oldVec, newVec, count);
                    }
                }
                this.FDistVec = newVec;
                for (int i = 1; i <= this.FResolution; i++) {
                    this.FDistVec[i-1] = 1.0;
                }
            }
            catch (System.Exception) {
                throw new ETorvaTiaError(("Component \"" + this.get_Name()) + "\": not enough memory on heap");
            }
        }
        
        /// <summary>
        /// Second and later calls do nothing.
        /// </summary>
        public virtual void Dispose() {
            if (!this.Disposed_) {
                base.Dispose();
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Read-only indexer published as Lambda and hidden from the designer. It returns exactly
        /// what GetLambda returns, including the clamping at both ends.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Lambda")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public double this[int ix] {
            get {
                return this.GetLambda(ix);
            }
        }
        
        /// <summary>
        /// Min-max rescale: every entry becomes (v - min)/(max - min), so the smallest maps to 0
        /// and the largest to 1. For example, 2, 4, 6 become 0, 0.5, 1.
        /// </summary>
        public void Normalize() {
            double MaxVal;
            double MinVal;
            // Seeds the running maximum with the negated uc_MaxReal and the running minimum with
            // uc_MaxReal itself, so the scan replaces both with values from the vector.
            MaxVal = CheckFinite(-GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxReal);
            MinVal = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxReal;
            for (int k = 1; k <= this.FResolution; k++) {
                if (this.FDistVec[k-1] > MaxVal) {
                    MaxVal = this.FDistVec[k-1];
                }
                
                if (this.FDistVec[k-1] < MinVal) {
                    MinVal = this.FDistVec[k-1];
                }
            }
            // When all entries are equal the vector is left unchanged, which avoids a 0/0
            // division.
            if (MaxVal != MinVal) {
                for (int k = 1; k <= this.FResolution; k++) {
                    this.FDistVec[k-1] = CheckFinite((this.FDistVec[k-1] - MinVal) / (MaxVal - MinVal));
                }
            }
        }
        
        /// <summary>
        /// Divides each entry by the largest one, so the peak becomes 1 and the ratios between bins
        /// are kept. For example, 0.2, 0.5 become 0.4, 1.0. Unlike Normalize, the minimum is not
        /// moved to 0.
        /// </summary>
        public bool Standardize() {
            bool result;
            double MaxVal;
            MaxVal = CheckFinite(-GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxReal);
            for (int j = 1; j <= this.FResolution; j++) {
                if (this.FDistVec[j-1] > MaxVal) {
                    MaxVal = this.FDistVec[j-1];
                }
            }
            // A maximum of exactly 0 would make every quotient 0/0, so the vector is left
            // untouched and false is returned.
            if (MaxVal != 0.0) {
                for (int j = 1; j <= this.FResolution; j++) {
                    this.FDistVec[j-1] = CheckFinite(this.FDistVec[j-1] / MaxVal);
                }
                result = true;
            }
            else {
                result = false;
            }
            return result;
        }
        
        /// <summary>
        /// Fills each bin with exp(-(x-m)^2/(2s^2)) at the bin's left edge x. This is a Gaussian
        /// shape without a normalising factor, reaching 1 only where x equals m; for example, x = m
        /// + s gives exp(-0.5), about 0.607. With s = 0 the exponent is infinite or NaN, so
        /// CheckFinite throws OverflowException.
        /// </summary>
        public void NormalDistri(double m, double s) {
            for (int i = 1; i <= this.FResolution; i++) {
                double x = CheckFinite(this.LowBorder + ((i - 1) * (this.FHighBorder - this.FLowBorder) / this.FResolution));
                this.FDistVec[i-1] = Borland.Delphi.Units.System.Exp(CheckFinite(-((x - m) * (x - m)) / 2 / (s * s)));
            }
        }
        
        /// <summary>
        /// Accessor pair for the indexed Probability property, with the same 1-based bounds and
        /// clamping as GetProbability and SetProbability.
        /// </summary>
        public double get_Probability(int Idx) {
            return this.GetProbability(Idx);
        }
        
        public void set_Probability(int Idx, double Value) {
            this.SetProbability(Idx, Value);
        }
        
        /// <summary>
        /// Each read runs GetRandNum again, so two reads give two separate draws.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public double Random {
            get {
                return this.GetRandNum();
            }
        }
        
        /// <summary>
        /// Inverse of GetLambda. A Lambda inside the borders is scaled to a bin position, (Lambda -
        /// Low) * Resolution / (High - Low), which is passed to IntNeg and offset by 1. Below
        /// LowBorder gives 0 and above HighBorder gives Resolution + 1, each one step outside the
        /// valid 1..Resolution range. When Low equals High and Lambda equals both, the 0/0 division
        /// makes CheckFinite throw.
        /// </summary>
        public int IndexOfLambda(double Lambda) {
            int result;
            if (Lambda < this.FLowBorder) {
                result = 0;
            }
            else if (Lambda > this.FHighBorder) {
                result = (this.FResolution + 1);
            }
            else {
                result = (1 + GarveVan.Units.GarveVan.IntNeg(CheckFinite((Lambda - this.FLowBorder) * this.FResolution / (this.FHighBorder - this.FLowBorder))));
            }
            return result;
        }
        
        /// <summary>
        /// Stores tDistriDensity at each bin's left edge for df. The values are not rescaled here;
        /// Standardize can raise the peak to 1 so that fewer draws are rejected.
        /// </summary>
        public void tDistri(int df) {
            for (int i = 1; i <= this.FResolution; i++) {
                double x = CheckFinite(this.LowBorder + ((i - 1) * (this.FHighBorder - this.FLowBorder) / this.FResolution));
                this.FDistVec[i-1] = TorvaTia.Units.TorvaTia.tDistriDensity(x, df);
            }
        }
        
        /// <summary>
        /// Like tDistri but uses Chi2DistriDensity. Bins whose left edge is below 0 get 0 without
        /// calling the density function.
        /// </summary>
        public void Chi2Distri(int df) {
            double x;
            for (int i = 1; i <= this.FResolution; i++) {
                x = CheckFinite(this.LowBorder + ((i - 1) * (this.FHighBorder - this.FLowBorder) / this.FResolution));
                if (x < 0.0) {
                    this.FDistVec[i-1] = 0.0;
                }
                else {
                    this.FDistVec[i-1] = TorvaTia.Units.TorvaTia.Chi2DistriDensity(x, df);
                }
            }
        }
        
        /// <summary>
        /// Uses FDistriDensity with df1 and df2. Bins whose left edge is 0 or below get 0, so the
        /// density function is only called for positive x.
        /// </summary>
        public void FDistri(int df1, int df2) {
            double x;
            for (int i = 1; i <= this.FResolution; i++) {
                x = CheckFinite(this.LowBorder + ((i - 1) * (this.FHighBorder - this.FLowBorder) / this.FResolution));
                if (x <= 0.0) {
                    this.FDistVec[i-1] = 0.0;
                }
                else {
                    this.FDistVec[i-1] = TorvaTia.Units.TorvaTia.FDistriDensity(x, df1, df2);
                }
            }
        }
        
        /// <summary>
        /// Resets every bin to 1.0. Every bin except the last is then accepted on the first try;
        /// the last bin tapers to 0 at HighBorder, as GetRandNum interpolates it.
        /// </summary>
        public void UniformDistri() {
            for (int k = 1; k <= this.FResolution; k++) {
                this.FDistVec[k-1] = 1.0;
            }
        }
        
        /// <summary>
        /// Stores WeibullDensity with beta and eta at each bin's left edge, unscaled.
        /// </summary>
        public void WeibullDistri(double beta, double eta) {
            for (int i = 1; i <= this.FResolution; i++) {
                double x = CheckFinite(this.LowBorder + ((i - 1) * (this.FHighBorder - this.FLowBorder) / this.FResolution));
                this.FDistVec[i-1] = TorvaTia.Units.TorvaTia.WeibullDensity(x, beta, eta);
            }
        }
        
        /// <summary>
        /// Both border setters store the value as given. There is no check that HighBorder exceeds
        /// LowBorder, and the vector is not rebuilt, so an existing shape keeps its values but now
        /// lies over the new interval.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public double HighBorder {
            get {
                return this.FHighBorder;
            }
            set {
                this.FHighBorder = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public double LowBorder {
            get {
                return this.FLowBorder;
            }
            set {
                this.FLowBorder = value;
            }
        }
        
        /// <summary>
        /// The setter goes through SetResolution, so assigning it clamps to 10..4000 and resets the
        /// shape to 1.0.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public int Resolution {
            get {
                return this.FResolution;
            }
            set {
                this.SetResolution(value);
            }
        }
        
        /// <summary>
        /// The name, tag and lifecycle members from here on forward to TComponentHelper with this
        /// instance as the component argument.
        /// </summary>
        [return: Borland.Vcl.TComponentName]
        protected internal string GetName() {
            return TComponentHelper.GetName((System.ComponentModel.Component)this);
        }
        
        [return: Borland.Vcl.TComponentName]
        public string get_Name() {
            return this.GetName();
        }
        
        protected internal virtual void SetName([System.Runtime.InteropServices.In] [Borland.Vcl.TComponentName] string NewName) {
            TComponentHelper.SetName((System.ComponentModel.Component)this, NewName);
        }
        
        /// <summary>
        /// Explicit interface members forward to the protected virtual methods, so an override in a
        /// subclass is also reached when the component is called through IVclComponent or
        /// IVclPersistent.
        /// </summary>
        void Borland.Vcl.IVclComponent.SetName(string NewName) {
            this.SetName(NewName);
        }
        
        public void set_Name([System.Runtime.InteropServices.In] [Borland.Vcl.TComponentName] string NewName) {
            this.SetName(NewName);
        }
        
        public bool stored_Name() {
            return TComponentHelper.stored_Name((System.ComponentModel.Component)this);
        }
        
        [return: Borland.Vcl.Variant]
        protected internal object GetTag() {
            return TComponentHelper.GetTag((System.ComponentModel.Component)this);
        }
        
        /// <summary>
        /// Published, designer-visible Tag holding any object value, stored and read through
        /// TComponentHelper.
        /// </summary>
        [Borland.Vcl.Variant]
        [System.ComponentModel.BrowsableAttribute(true)]
        public object Tag {
            [return: Borland.Vcl.Variant]
            get {
                return this.GetTag();
            }
            [param: Borland.Vcl.Variant]
            set {
                this.SetTag(value);
            }
        }
        
        protected internal void SetTag([Borland.Vcl.Variant] object Value) {
            TComponentHelper.SetTag((System.ComponentModel.Component)this, Value);
        }
        
        protected internal void ChangeName([System.Runtime.InteropServices.In] [Borland.Vcl.TComponentName] string NewName) {
            TComponentHelper.ChangeName((System.ComponentModel.Component)this, NewName);
        }
        
        protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer) {
            TComponentHelper.DefineProperties((System.ComponentModel.Component)this, Filer);
        }
        
        void Borland.Vcl.IVclPersistent.DefineProperties(Borland.Vcl.TFiler Filer) {
            this.DefineProperties(Filer);
        }
        
        protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) {
            TComponentHelper.GetChildren((System.ComponentModel.Component)this, Proc, Root);
        }
        
        void Borland.Vcl.IVclComponent.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) {
            this.GetChildren(Proc, Root);
        }
        
        protected internal virtual System.ComponentModel.Component GetChildOwner() {
            return TComponentHelper.GetChildOwner((System.ComponentModel.Component)this);
        }
        
        System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildOwner() {
            return this.GetChildOwner();
        }
        
        protected internal virtual System.ComponentModel.Component GetChildParent() {
            return TComponentHelper.GetChildParent((System.ComponentModel.Component)this);
        }
        
        System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildParent() {
            return this.GetChildParent();
        }
        
        protected internal virtual System.MarshalByRefObject GetOwner() {
            return TComponentHelper.GetOwner((System.ComponentModel.Component)this);
        }
        
        System.MarshalByRefObject Borland.Vcl.IVclPersistent.GetOwner() {
            return this.GetOwner();
        }
        
        protected internal Borland.Vcl.TComponentSite GetSiteObject() {
            return TComponentHelper.GetSiteObject((System.ComponentModel.Component)this);
        }
        
        protected internal void HandleDisposed(object Sender, System.EventArgs Args) {
            TComponentHelper.HandleDisposed((System.ComponentModel.Component)this, Sender, Args);
        }
        
        protected internal virtual void Loaded() {
            TComponentHelper.Loaded((System.ComponentModel.Component)this);
        }
        
        void Borland.Vcl.IVclComponent.Loaded() {
            this.Loaded();
        }
        
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation) {
            TComponentHelper.Notification((System.ComponentModel.Component)this, AComponent, Operation);
        }
        
        void Borland.Vcl.IVclComponent.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation) {
            this.Notification(AComponent, Operation);
        }
        
        protected internal virtual void PaletteCreated() {
            TComponentHelper.PaletteCreated((System.ComponentModel.Component)this);
        }
        
        void Borland.Vcl.IVclComponent.PaletteCreated() {
            this.PaletteCreated();
        }
        
        protected internal virtual void ReadState(Borland.Vcl.TReader Reader) {
            TComponentHelper.ReadState((System.ComponentModel.Component)this, Reader);
        }
        
        void Borland.Vcl.IVclComponent.ReadState(Borland.Vcl.TReader Reader) {
            this.ReadState(Reader);
        }
        
        protected internal void SetAncestor(bool Value) {
            TComponentHelper.SetAncestor((System.ComponentModel.Component)this, Value);
        }
        
        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren) {
            TComponentHelper.SetDesigning((System.ComponentModel.Component)this, Value, SetChildren);
        }
        
        protected internal void SetInline(bool Value) {
            TComponentHelper.SetInline((System.ComponentModel.Component)this, Value);
        }
        
        protected internal void SetDesignInstance(bool Value) {
            TComponentHelper.SetDesignInstance((System.ComponentModel.Component)this, Value);
        }
        
        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) {
            TComponentHelper.SetChildOrder((System.ComponentModel.Component)this, Child, Order);
        }
        
        void Borland.Vcl.IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order) {
            this.SetChildOrder(Child, Order);
        }
        
        protected internal virtual void Updating() {
            TComponentHelper.Updating((System.ComponentModel.Component)this);
        }
        
        void Borland.Vcl.IVclComponent.Updating() {
            this.Updating();
        }
        
        protected internal virtual void Updated() {
            TComponentHelper.Updated((System.ComponentModel.Component)this);
        }
        
        void Borland.Vcl.IVclComponent.Updated() {
            this.Updated();
        }
        
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName) {
            TComponentHelper.ValidateRename((System.ComponentModel.Component)this, AComponent, CurName, NewName);
        }
        
        void Borland.Vcl.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
            this.ValidateRename(AComponent, CurName, NewName);
        }
        
        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
            TComponentHelper.ValidateContainer((System.ComponentModel.Component)this, AComponent);
        }
        
        void Borland.Vcl.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent) {
            this.ValidateContainer(AComponent);
        }
        
        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
            TComponentHelper.ValidateInsert((System.ComponentModel.Component)this, AComponent);
        }
        
        void Borland.Vcl.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent) {
            this.ValidateInsert(AComponent);
        }
        
        protected internal virtual void WriteState(Borland.Vcl.TWriter Writer) {
            TComponentHelper.WriteState((System.ComponentModel.Component)this, Writer);
        }
        
        void Borland.Vcl.IVclComponent.WriteState(Borland.Vcl.TWriter Writer) {
            this.WriteState(Writer);
        }
        
        /// <summary>
        /// Public component operations forward unchanged to TComponentHelper, passing this instance
        /// first.
        /// </summary>
        public void DestroyComponents() {
            TComponentHelper.DestroyComponents((System.ComponentModel.Component)this);
        }
        
        public void Destroying() {
            TComponentHelper.Destroying((System.ComponentModel.Component)this);
        }
        
        public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action) {
            return TComponentHelper.ExecuteAction((System.ComponentModel.Component)this, Action);
        }
        
        public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] string AName) {
            return TComponentHelper.FindComponent((System.ComponentModel.Component)this, AName);
        }
        
        public void FreeNotification(System.ComponentModel.Component AComponent) {
            TComponentHelper.FreeNotification((System.ComponentModel.Component)this, AComponent);
        }
        
        public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
            TComponentHelper.RemoveFreeNotification((System.ComponentModel.Component)this, AComponent);
        }
        
        public Borland.Vcl.TComponentEnumerator GetEnumerator() {
            return TComponentHelper.GetEnumerator((System.ComponentModel.Component)this);
        }
        
        public virtual System.ComponentModel.Component GetParentComponent() {
            return TComponentHelper.GetParentComponent((System.ComponentModel.Component)this);
        }
        
        public virtual string GetNamePath() {
            return TComponentHelper.GetNamePath((System.ComponentModel.Component)this);
        }
        
        public virtual bool HasParent() {
            return TComponentHelper.HasParent((System.ComponentModel.Component)this);
        }
        
        public void InsertComponent(System.ComponentModel.Component AComponent) {
            TComponentHelper.InsertComponent((System.ComponentModel.Component)this, AComponent);
        }
        
        public void RemoveComponent(System.ComponentModel.Component AComponent) {
            TComponentHelper.RemoveComponent((System.ComponentModel.Component)this, AComponent);
        }
        
        public virtual void SetParentComponent(System.ComponentModel.Component Value) {
            TComponentHelper.SetParentComponent((System.ComponentModel.Component)this, Value);
        }
        
        public void SetSubComponent(bool IsSubComponent) {
            TComponentHelper.SetSubComponent((System.ComponentModel.Component)this, IsSubComponent);
        }
        
        public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action) {
            return TComponentHelper.UpdateAction((System.ComponentModel.Component)this, Action);
        }
        
        public bool IsImplementorOf([System.Runtime.InteropServices.In] [Borland.Delphi.IInterface] object I) {
            return TComponentHelper.IsImplementorOf((System.ComponentModel.Component)this, I);
        }
        
        public bool ReferenceInterface([System.Runtime.InteropServices.In] [Borland.Delphi.IInterface] object I, Borland.Vcl.TOperation Operation) {
            return TComponentHelper.ReferenceInterface((System.ComponentModel.Component)this, I, Operation);
        }
        
        /// <summary>
        /// Static helpers act on the given Instance rather than on this component.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] string NewName) {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        
        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        
        /// <summary>
        /// Assignment and designer lookup delegate to TPersistentHelper.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo((System.MarshalByRefObject)this, Dest);
        }
        
        void Borland.Vcl.IVclPersistent.AssignTo(System.MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }
        
        public virtual void Assign(System.MarshalByRefObject Source) {
            TPersistentHelper.Assign((System.MarshalByRefObject)this, Source);
        }
        
        public virtual Borland.Vcl.IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner((System.MarshalByRefObject)this);
        }
        
        /// <summary>
        /// Free and the class-info members below delegate to TObjectHelper; the static ones take
        /// the TRandGenClass metaclass as Self.
        /// </summary>
        public void Free() {
            TObjectHelper.Free((object)this);
        }
        
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(ObjectClass))]
        public ObjectClass ClassType() {
            return TObjectHelper.ClassType((object)this);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TRandGen.TRandGenClass Self) {
            return TObjectHelper.ClassName((ObjectClass)Self);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TRandGen.TRandGenClass Self, [System.Runtime.InteropServices.In] string Name) {
            return TObjectHelper.ClassNameIs((ObjectClass)Self, Name);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(ObjectClass))]
        public static ObjectClass ClassParent(TRandGen.TRandGenClass Self) {
            return TObjectHelper.ClassParent((ObjectClass)Self);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(TRandGen.TRandGenClass Self) {
            return TObjectHelper.ClassInfo((ObjectClass)Self);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TRandGen.TRandGenClass Self, ObjectClass AClass) {
            return TObjectHelper.InheritsFrom((ObjectClass)Self, AClass);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TRandGen.TRandGenClass Self, [System.Runtime.InteropServices.In] string AName) {
            return TObjectHelper.MethodAddress((ObjectClass)Self, AName);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TRandGen.TRandGenClass Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName((ObjectClass)Self, ACode);
        }
        
        public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Metaclass for TRandGen. Instance is created once in the static constructor, which also
        /// forces TRandGen's static constructor, and with it the TorvaTia unit, to run.
        /// CreateInstance builds a new component owned by the given owner.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class TRandGenClass : ObjectClass {
            public static TRandGenClass Instance;
            static TRandGenClass() {
                Instance = new TRandGen.TRandGenClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TorvaTia.TRandGen).TypeHandle);
            }
            
            public TRandGenClass() {
                this.FInstanceTypeHandle = typeof(TorvaTia.TRandGen).TypeHandle;
            }
            
            public virtual object CreateInstance(System.ComponentModel.Component AOwner) {
                return new TRandGen(AOwner);
            }
            
            /// <summary>
            /// Forwards registration updates to TComponentHelper, passing this metaclass.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID) {
                TComponentHelper.UpdateRegistry((ObjectClass)this, Register, ClassID, ProgID);
            }
        }
    }
}
