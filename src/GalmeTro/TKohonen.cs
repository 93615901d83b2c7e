/*
 * Implements a two-dimensional self-organising map as a VCL-style component. The map is a SizeX by
 * SizeY grid of weight vectors, one weight per input variable, held in a three-dimensional matrix
 * and trained against the rows of a training matrix. Setting TrainData, NrOfInSens, SizeX or SizeY
 * rebuilds the matrices to fit, and StandardizeData passes the training matrix the mean and
 * deviation vectors that ApplyIt and the Weights indexer later read. Trainit randomises the
 * weights and runs ContinueTraining, whose steps shrink the neighbourhood and learning rate while
 * pulling each winning node and its neighbours toward every training object. Grid, weight and data
 * indices all start at 1, and most remaining members forward component, persistence and
 * class-reference services to TComponentHelper, TPersistentHelper and TObjectHelper.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;
using ZenlaVex;
using QuameRa;
namespace GalmeTro {
    #pragma warning disable 1591     // Missing XML comment
    [Borland.Delphi.TUnitName("GalmeTro")]
    public partial class TKohonen:System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IVclComponent, Borland.Vcl.IVclPersistent
    {
      // fields
      private TMat3D FKohMat;
      /// <summary>
      /// FKohMat, above, holds the map weights indexed [x, y, variable] in the same units as the
      /// training data. FDataMat holds the training set indexed [variable, object], so its rows are
      /// the training objects that ContinueTraining walks in order.
      /// </summary>
      private TMatrix FDataMat;
      /// <summary>
      /// Per-variable mean and deviation, sized to FNrInSens. They are shared by StandardizeData,
      /// GetWeight and ApplyIt, and they are recreated whenever the variable count or the data
      /// changes.
      /// </summary>
      private TVector MeanVec, StdDevVec;
      /// <summary>
      /// FCurStep is the next step ContinueTraining runs, and Trainit resets it to 1. FCurNeighb is
      /// that step's neighbourhood half-width. FMaxNeighb and FMaxSteps set the start and length of
      /// the schedule, and FNrTrnObj is the object count SetNumInsens uses when it rebuilds
      /// FDataMat.
      /// </summary>
      private int FNrInSens, FSizeX, FSizeY, FNrTrnObj, FMaxNeighb, FMaxSteps, FCurStep, FCurNeighb;
      /// <summary>
      /// FMaxAlpha is the learning rate the schedule starts from; FCurAlpha is the current step's
      /// rate, FMaxAlpha times the squared remaining fraction.
      /// </summary>
      private double FMaxAlpha, FCurAlpha;
      /// <summary>
      /// FCyclic makes the training neighbourhood wrap across the grid edges. FAbort is set by
      /// AbortTraining and read only after a full training step.
      /// </summary>
      private bool FCyclic, FReserved, FAbort;
      private string FComment;
      /// <summary>
      /// Single handler slot: the OnFeedback event keeps at most one handler here, not a combined
      /// delegate list.
      /// </summary>
      private TOnPercentDoneEvent FOnFeedback;
      private bool Disposed_;

      /// <summary>
      /// Maps a stored weight back to data units as weight times deviation plus mean. For example,
      /// a stored 0.5 with deviation 2 and mean 10 gives 11.
      /// </summary>
      internal double GetWeight(int ix, int iy, int wi)
      {
        double weight;
        weight = (this.FKohMat[ix, iy, wi] * this.StdDevVec[wi]) + this.MeanVec[wi];
        // Any non-finite result becomes an OverflowException here instead of being returned. Every
        // NaN/Infinity check in this class follows the same rule.
        if (Double.IsNaN(weight) || Double.IsInfinity(weight))
          throw new System.OverflowException();
        return weight;
      } // TKohonen.GetWeight
      
      /// <summary>
      /// Values of zero or below are ignored. Otherwise the weight matrix, the data matrix and both
      /// statistics vectors are rebuilt for the new variable count. The training data is then a
      /// fresh FNrTrnObj-row matrix rather than the old values, and the weights are not
      /// re-randomised here.
      /// </summary>
      internal void SetNumInsens(int nl)
      {
        if (nl > 0)
          {
            this.FNrInSens = nl;
            if (this.FKohMat != null) this.FKohMat.Free();
            this.FKohMat = new QuameRa.TMat3D(null);
            this.FKohMat.Resize(this.FSizeX, this.FSizeY, this.FNrInSens);
            if (this.FDataMat != null) this.FDataMat.Free();
            this.FDataMat = new QuameRa.TMatrix(null);
            this.FDataMat.Resize(this.FNrInSens, this.FNrTrnObj);
            if (this.StdDevVec != null) this.StdDevVec.Free();
            this.StdDevVec = new ZenlaVex.TVector(null);
            this.StdDevVec.NrOfElem = this.FNrInSens;
            if (this.MeanVec != null) this.MeanVec.Free();
            this.MeanVec = new ZenlaVex.TVector(null);
            this.MeanVec.NrOfElem = this.FNrInSens;
          } 
      } // TKohonen.SetNumInsens
      
      /// <summary>
      /// A width of zero or below is ignored. A valid width replaces the weight matrix with a new
      /// SizeX by SizeY by FNrInSens one, which is not passed through SetWeigtsToRandom; Trainit
      /// does that before training.
      /// </summary>
      internal void SetSizeX(int x)
      {
        if (x > 0)
          {
            this.FSizeX = x;
            if (this.FKohMat != null) this.FKohMat.Free();
            this.FKohMat = new QuameRa.TMat3D(null);
            this.FKohMat.Resize(this.FSizeX, this.FSizeY, this.FNrInSens);
          } 
      } // TKohonen.SetSizeX
      
      /// <summary>
      /// Same as SetSizeX for the grid height: non-positive values are ignored, and the weight
      /// matrix is rebuilt without re-randomising.
      /// </summary>
      internal void SetSizeY(int y)
      {
        if (y > 0)
          {
            this.FSizeY = y;
            if (this.FKohMat != null) this.FKohMat.Free();
            this.FKohMat = new QuameRa.TMat3D(null);
            this.FKohMat.Resize(this.FSizeX, this.FSizeY, this.FNrInSens);
          } 
      } // TKohonen.SetSizeY
      
      /// <summary>
      /// Gives every weight a start value of 0.2 times (Random() minus 0.5). With Random() in [0,
      /// 1), the start values fall in [-0.1, 0.1).
      /// </summary>
      internal void SetWeigtsToRandom()
      {
        int ix = 0;
        int iy = 0;
        int wi = 0;
        {
          ix = 1;
          int stop = this.FKohMat.NrOfColumns;
          // The form "if (i <= stop) do ... while (i++ != stop)" visits 1 through stop inclusive
          // and skips the body entirely when stop is below 1. Every loop in this class uses it.
          if (ix <= stop)
            do
              {
                {
                  iy = 1;
                  int stop1 = this.FKohMat.NrOfRows;
                  if (iy <= stop1)
                    do
                      {
                        {
                          wi = 1;
                          int stop2 = this.FKohMat.NrOfLayers;
                          if (wi <= stop2)
                            do
                              {
                                double startWeight;
                                // For example, Random() returning 0.75 gives 0.2 times 0.25, a
                                // start weight of 0.05.
                                startWeight = 0.2 * (Borland.Delphi.Units.System.Random() - 0.5);
                                if (Double.IsNaN(startWeight) || Double.IsInfinity(startWeight))
                                  throw new System.OverflowException();
                                this.FKohMat[ix, iy, wi] = startWeight;
                              }
                            while (wi++ != stop2);
                        }
                      }
                    while (iy++ != stop1);
                } 
              }
            while (ix++ != stop);
        }
      } // TKohonen.SetWeigtsToRandom
      
      /// <summary>
      /// Takes the variable count from x's columns and the object count from its rows, builds its
      /// own matrix of that size filled from x, and resizes the weight layers to match. The grid
      /// size is kept. A null x throws on the first line, before any field changes.
      /// </summary>
      internal void SetDataMat(QuameRa.TMatrix x)
      {
        this.FNrInSens = x.NrOfColumns;
        if (this.FDataMat != null) this.FDataMat.Free();
        this.FDataMat = new QuameRa.TMatrix(null);
        this.FDataMat.Resize(this.FNrInSens, x.NrOfRows);
        this.FDataMat.CopyFrom(x, 1, 1, this.FNrInSens, x.NrOfRows, 1, 1);
        this.FNrTrnObj = x.NrOfRows;
        if (this.FKohMat != null) this.FKohMat.Free();
        this.FKohMat = new QuameRa.TMat3D(null);
        this.FKohMat.Resize(this.FSizeX, this.FSizeY, this.FNrInSens);
        // The vectors handed to StandardizeData are recreated here, so whatever an earlier
        // StandardizeData call left in them is no longer kept.
        if (this.StdDevVec != null) this.StdDevVec.Free();
        this.StdDevVec = new ZenlaVex.TVector(null);
        this.StdDevVec.NrOfElem = this.FNrInSens;
        if (this.MeanVec != null) this.MeanVec.Free();
        this.MeanVec = new ZenlaVex.TVector(null);
        this.MeanVec.NrOfElem = this.FNrInSens;
      } // TKohonen.SetDataMat
      
      /// <summary>
      /// Raises OnFeedback with this component as sender; with no handler attached it does nothing.
      /// </summary>
      protected internal void DoFeedback(int PercentDone)
      {
        if (this.FOnFeedback != null)
          this.FOnFeedback(this, PercentDone);
      } // TKohonen.DoFeedback
      
      /// <summary>
      /// Passes the owner to TComponentHelper.Create, then sets up a 1 by 1 map with one variable
      /// and one training object. The schedule defaults are a neighbourhood of 2, 200 steps and a
      /// learning rate of 1.0, and the call ends by randomising the single weight.
      /// </summary>
      public TKohonen(System.ComponentModel.Component AOwner):base()
      {
        {
          System.ComponentModel.Component tmp = AOwner;
          TComponentHelper.Create(this, tmp);
        }
        this.FSizeX = 1;
        this.FSizeY = 1;
        this.FNrInSens = 1;
        this.FNrTrnObj = 1;
        this.FComment = "";
        this.FKohMat = new QuameRa.TMat3D(null);
        this.FKohMat.Resize(this.FSizeX, this.FSizeY, this.FNrInSens);
        this.MeanVec = new ZenlaVex.TVector(null);
        this.MeanVec.NrOfElem = this.FNrInSens;
        this.StdDevVec = new ZenlaVex.TVector(null);
        this.StdDevVec.NrOfElem = this.FNrInSens;
        this.FDataMat = new QuameRa.TMatrix(null);
        this.FDataMat.Resize(this.FNrInSens, this.FNrTrnObj);
        this.FMaxNeighb = 2;
        this.FMaxSteps = 200;
        this.FMaxAlpha = 1.0;
        this.FCyclic = false;
        this.FReserved = true;
        this.SetWeigtsToRandom();
      } // TKohonen.Create
      
      /// <summary>
      /// Disposed_ makes repeated calls free the matrices and vectors and call base.Dispose only
      /// once.
      /// </summary>
      public virtual void Dispose()
      {
        if (!this.Disposed_)
          {
            this.FKohMat.Free();
            this.FDataMat.Free();
            this.MeanVec.Free();
            this.StdDevVec.Free();
            base.Dispose();
            this.Disposed_ = true;
          } 
      } // TKohonen.Destroy
      
      /// <summary>
      /// Finds the grid node closest to InData, which is indexed by variable from 1. Each input
      /// value is standardised with MeanVec and StdDevVec, and Distance returns the squared
      /// Euclidean distance with no square root. For example, mean 10, deviation 2 and input 14
      /// standardise to 2, so a weight of 1.5 adds 0.25.
      /// </summary>
      public void ApplyIt(ZenlaVex.TVector InData, ref int BestIx, ref int BestIy, ref double Distance)
      {
        int ix = 0;
        int iy = 0;
        int wi = 0;
        double inc2 = 0;
        double dev = 0;
        double diff = 0;
        // Starting from uc_MaxDouble lets the first node below that value become the winner. If
        // none beats it, BestIx and BestIy keep the values the caller passed in.
        Distance = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
        {
          ix = 1;
          int stop = this.FKohMat.NrOfColumns;
          if (ix <= stop)
            do
              {
                {
                  iy = 1;
                  int stop1 = this.FKohMat.NrOfRows;
                  if (iy <= stop1)
                    do
                      {
                        {
                          // The sum restarts for each node, so inc2 holds one node's squared
                          // distance when the comparison below runs.
                          inc2 = 0.0;
                          wi = 1;
                          int stop2 = this.FKohMat.NrOfLayers;
                          if (wi <= stop2)
                            do
                              {
                                dev = this.StdDevVec[wi];
                                // A zero deviation would divide by zero, so such a variable is
                                // only centred on its mean and not scaled.
                                if (dev != 0.0F)
                                  {
                                    diff = this.FKohMat[ix, iy, wi] - ((InData[wi] - this.MeanVec[wi]) / dev);
                                    inc2 = inc2 + diff * diff;
                                    if (Double.IsNaN(inc2) || Double.IsInfinity(inc2))
                                      throw new System.OverflowException();
                                  } 
                                else
                                  {
                                    diff = this.FKohMat[ix, iy, wi] - (InData[wi] - this.MeanVec[wi]);
                                    inc2 = inc2 + diff * diff;
                                    if (Double.IsNaN(inc2) || Double.IsInfinity(inc2))
                                      throw new System.OverflowException();
                                  } 
                              }
                            while (wi++ != stop2);
                          // The strict comparison means ties keep the first node in scan order,
                          // the lowest column and then the lowest row.
                          if (inc2 < Distance)
                            {
                              Distance = inc2;
                              BestIx = ix;
                              BestIy = iy;
                            } 
                        }
                      }
                    while (iy++ != stop1);
                } 
              }
            while (ix++ != stop);
        }
      } // TKohonen.ApplyIt
      
      /// <summary>
      /// Only raises the flag. ContinueTraining reads it after finishing the current step and
      /// clears it on entry, so a call made before training starts has no effect. A call from the
      /// OnFeedback handler stops training after that step.
      /// </summary>
      public void AbortTraining()
      {
        this.FAbort = true;
      } // TKohonen.AbortTraining
      
      /// <summary>
      /// Runs training steps from FCurStep until FMaxSteps is reached or an abort is requested.
      /// Each step presents every training object in row order. The winning node is found by
      /// squared distance, then every node in a square window around it moves toward the object, so
      /// later objects in the same step see weights already changed by earlier ones.
      /// </summary>
      public void ContinueTraining()
      {
        int ix = 0;
        int iy = 0;
        int wi = 0;
        int ci = 0;
        int ti = 0;
        int ni = 0;
        int np = 0;
        int lowY = 0;
        int highY = 0;
        double Dist = 0;
        double m = 0;
        double Value = 0;
        double ratio = 0;
        double diff = 0;
        double newWeight = 0;
        int n1 = 0;
        int n2 = 0;
        int stop1 = 0;
        int stop = 0;
        // Clearing the flag here discards any abort requested before this call.
        this.FAbort = false;
        do
          {
            // ratio is the fraction of the schedule left. With 200 steps, step 1 gives 0.995, so
            // the neighbourhood is round(1 + 1 times 0.990) = 2 and alpha is 0.990. Step 100 gives
            // ratio 0.5, neighbourhood round(1.25) = 1 and alpha 0.25.
            ratio = (double)(this.FMaxSteps - this.FCurStep) / (double)(this.FMaxSteps);
            // Math.Round without a mode rounds halves to even, so 1.5 becomes 2 and 2.5 also
            // becomes 2.
            this.FCurNeighb = (int)System.Math.Round((double)(1) + ((double)(this.FMaxNeighb - 1) * (ratio * ratio)));
            this.FCurAlpha = this.FMaxAlpha * (ratio * ratio);
            // A step count of zero makes ratio non-finite, so FCurAlpha is non-finite too and this
            // check throws before any weight changes.
            if (Double.IsNaN(this.FCurAlpha) || Double.IsInfinity(this.FCurAlpha))
              throw new System.OverflowException();
            {
              np = 1;
              int stop2 = this.FDataMat.NrOfRows;
              if (np <= stop2)
                do
                  {
                    {
                      // Winner search for object np. Weights are compared directly with the stored
                      // data, with no standardisation, so the data must already be in the units
                      // the weights should learn.
                      Dist = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
                      {
                        ix = 1;
                        int stop3 = this.FKohMat.NrOfColumns;
                        if (ix <= stop3)
                          do
                            {
                              {
                                iy = 1;
                                int stop4 = this.FKohMat.NrOfRows;
                                if (iy <= stop4)
                                  do
                                    {
                                      {
                                        m = 0.0;
                                        wi = 1;
                                        stop1 = this.FKohMat.NrOfLayers;
                                        if (wi <= stop1)
                                          do
                                            {
                                              diff = this.FKohMat[ix, iy, wi] - this.FDataMat[wi, np];
                                              m = m + diff * diff;
                                              if (Double.IsNaN(m) || Double.IsInfinity(m))
                                                throw new System.OverflowException();
                                            }
                                          while (wi++ != stop1);
                                        // After the scan, n1 and n2 hold the winner's column and
                                        // row, and Dist holds its squared distance. Ties again
                                        // keep the first node found.
                                        if (m < Dist)
                                          {
                                            Dist = m;
                                            n1 = ix;
                                            n2 = iy;
                                          }
                                      }
                                    }
                                  while (iy++ != stop4);
                              } 
                            }
                          while (ix++ != stop3);
                      }
                      // In cyclic mode the half-width is capped below half the column count so the
                      // window never reaches the same node twice. For example, 10 columns and a
                      // neighbourhood of 7 give 4, a 9-wide window; 1 to 3 columns give 0.
                      ti = this.FCurNeighb;
                      if (this.FCyclic)
                        {
                          if (ti >= (this.FKohMat.NrOfColumns / 2))
                            ti = (this.FKohMat.NrOfColumns >> 1) - 1;
                          if (ti < 0)
                            ti = 0;
                        } 
                      // The window bounds are fixed now because n1 and n2 are reused as the
                      // updated node's coordinates inside the loops below.
                      ni = n1 - ti;
                      ci = n1 + ti;
                      ti = this.FCurNeighb;
                      if (this.FCyclic)
                        {
                          if (ti >= (this.FKohMat.NrOfRows / 2))
                            ti = (this.FKohMat.NrOfRows >> 1) - 1;
                          if (ti < 0)
                            ti = 0;
                        } 
                      lowY = n2 - ti;
                      highY = n2 + ti;
                      // Without wrapping, the window is clipped to the grid. For example, a winner
                      // in column 1 with half-width 2 spans -1..3, which clips to 1..3.
                      if (!this.FCyclic)
                        {
                          if (ni < 1)
                            ni = 1;
                          if (ci > this.FKohMat.NrOfColumns)
                            ci = this.FKohMat.NrOfColumns;
                          if (lowY < 1)
                            lowY = 1;
                          if (highY > this.FKohMat.NrOfRows)
                            highY = this.FKohMat.NrOfRows;
                        } 
                      {
                        ix = ni;
                        int stop5 = ci;
                        if (ix <= stop5)
                          do
                            {
                              {
                                iy = lowY;
                                int stop6 = highY;
                                if (iy <= stop6)
                                  do
                                    {
                                      {
                                        // Coordinates outside the grid wrap around once. With 10
                                        // columns, column 0 becomes 10 and column 11 becomes 1.
                                        // One addition or subtraction is enough because the capped
                                        // half-width stays below half the grid size.
                                        if (this.FCyclic)
                                          {
                                            n1 = ix;
                                            n2 = iy;
                                            if (n1 < 1)
                                              n1 = n1 + this.FKohMat.NrOfColumns;
                                            if (n1 > this.FKohMat.NrOfColumns)
                                              n1 = n1 - this.FKohMat.NrOfColumns;
                                            if (n2 < 1)
                                              n2 = n2 + this.FKohMat.NrOfRows;
                                            if (n2 > this.FKohMat.NrOfRows)
                                              n2 = n2 - this.FKohMat.NrOfRows;
                                          } 
                                        else
                                          {
                                            n1 = ix;
                                            n2 = iy;
                                          } 
                                        // This recomputes the node's squared distance to the
                                        // object. The node's weights have not yet changed for this
                                        // object, so m is never below the winner's Dist, and the
                                        // square root below gets a non-negative value.
                                        m = 0.0;
                                        wi = 1;
                                        stop = this.FKohMat.NrOfLayers;
                                        if (wi <= stop)
                                          do
                                            {
                                              diff = this.FKohMat[n1, n2, wi] - this.FDataMat[wi, np];
                                              m = m + diff * diff;
                                              if (Double.IsNaN(m) || Double.IsInfinity(m))
                                                throw new System.OverflowException();
                                            }
                                          while (wi++ != stop);
                                        // The influence falls with the gap between this node's
                                        // distance and the winner's. The winner gets 1. For
                                        // example, Dist 0.04 and m 0.29 give 1 / (1 + 0.5) =
                                        // 0.667.
                                        Value = 1.0 / ((double)(1) + Borland.Delphi.Units.System.Sqrt(m - Dist));
                                        if (Double.IsNaN(Value) || Double.IsInfinity(Value))
                                          throw new System.OverflowException();
                                        // m is reused as this node's step fraction, the current
                                        // learning rate times the influence, so it never exceeds
                                        // FCurAlpha.
                                        m = this.FCurAlpha * Value;
                                        if (Double.IsNaN(m) || Double.IsInfinity(m))
                                          throw new System.OverflowException();
                                        wi = 1;
                                        int stop7 = this.FKohMat.NrOfLayers;
                                        if (wi <= stop7)
                                          do
                                            {
                                              // Each weight moves the fraction m of the way toward
                                              // the object's value. For example, weight 0.1, value
                                              // 0.4 and m 0.333 give 0.2, and with alpha 1 the
                                              // winner lands exactly on the object.
                                              newWeight = this.FKohMat[n1, n2, wi] + (m * (this.FDataMat[wi, np] - this.FKohMat[n1, n2, wi]));
                                              if (Double.IsNaN(newWeight) || Double.IsInfinity(newWeight))
                                                throw new System.OverflowException();
                                              this.FKohMat[n1, n2, wi] = newWeight;
                                            }
                                          while (wi++ != stop7);
                                      }
                                    }
                                  while (iy++ != stop6);
                              } 
                            }
                          while (ix++ != stop5);
                      }
                    }
                  }
                while (np++ != stop2);
            }
            // The percent is reported before FCurStep advances. Of 200 steps, step 1 reports
            // round(0.5) = 0 and step 199 reports round(99.5) = 100, because halves round to even.
            this.DoFeedback((int)System.Math.Round((double)(100 * this.FCurStep) / (double)(this.FMaxSteps)));
            this.FCurStep++;
          }
        while (!(this.FAbort || this.FCurStep >= this.FMaxSteps));
        this.FAbort = false;
      } // TKohonen.ContinueTraining
      
      public bool LoadFromXMLFile(string FName, string DataID)
      {
        throw new BelsaRel.ESDLError(GalmeTro.Units.GalmeTro.GetLightEdMsg("TKohonen.LoadFromXMLFile"));
      } // TKohonen.LoadFromXMLFile
      
      public bool ReadFromXMLStream(Borland.Vcl.TStream InStream, string DataID)
      {
        throw new BelsaRel.ESDLError(GalmeTro.Units.GalmeTro.GetLightEdMsg("TKohonen.ReadFromXMLStream"));
      } // TKohonen.ReadFromXMLStream
      
      public bool ReadFromOpenXMLFile(ref Borland.Delphi.Text InFile, string DataID)
      {
        throw new BelsaRel.ESDLError(GalmeTro.Units.GalmeTro.GetLightEdMsg("TKohonen.ReadFromOpenXMLFile"));
      } // TKohonen.ReadFromOpenXMLFile
      
      public void SaveAsXMLFile(string FName, string DataID)
      {
        throw new BelsaRel.ESDLError(GalmeTro.Units.GalmeTro.GetLightEdMsg("TKohonen.SaveAsXMLFile"));
      } // TKohonen.SaveAsXMLFile
      
      /// <summary>
      /// Hands the training matrix MeanVec and StdDevVec for column standardisation. GetWeight and
      /// ApplyIt use these same vectors to convert between data units and the units the weights
      /// were trained in.
      /// </summary>
      public void StandardizeData()
      {
        this.FDataMat.StandardizeColumns(this.MeanVec, this.StdDevVec);
      } // TKohonen.StandardizeData
      
      /// <summary>
      /// The getter returns the internal matrix itself, not a copy, so changes made through it
      /// change the training data. Assigning a matrix goes through SetDataMat.
      /// </summary>
      [System.ComponentModel.BrowsableAttribute(false)]
      public QuameRa.TMatrix TrainData
      {
        get
        {
          return this.FDataMat;
        } 
        set
        {
          this.SetDataMat(value);
        } 
      } // TKohonen.get_TrainData
      
      /// <summary>
      /// Restarts the schedule at step 1 with fresh random weights. Because the loop stops once
      /// FCurStep reaches FMaxSteps, 200 steps means passes 1 through 199; with one step, a single
      /// pass runs at alpha 0 and leaves the weights unchanged.
      /// </summary>
      public void Trainit()
      {
        this.FCurStep = 1;
        this.SetWeigtsToRandom();
        this.ContinueTraining();
      } // TKohonen.Trainit
      
      /// <summary>
      /// Read-only access to one weight, converted to data units by GetWeight, which throws
      /// OverflowException for a non-finite result.
      /// </summary>
      [System.Runtime.CompilerServices.IndexerNameAttribute("Weights")]
      [System.ComponentModel.BrowsableAttribute(false)]
      public double this[int ix, int iy, int wi]
      {
        get
        {
          return this.GetWeight(ix, iy, wi);
        } 
      } // TKohonen.get_Weights
      
      public void WriteToXMLStream(Borland.Vcl.TStream OutStream, bool CreateHeader, string DataID)
      {
        throw new BelsaRel.ESDLError(GalmeTro.Units.GalmeTro.GetLightEdMsg("TKohonen.WriteToXMLStream"));
      } // TKohonen.WriteToXMLStream
      
      public void WriteToOpenXMLFile(ref Borland.Delphi.Text OutFile, bool CreateHeader, string DataID)
      {
        throw new BelsaRel.ESDLError(GalmeTro.Units.GalmeTro.GetLightEdMsg("TKohonen.WriteToOpenXMLFile"));
      } // TKohonen.WriteToOpenXMLFile
      
      [System.ComponentModel.BrowsableAttribute(true)]
      public string Comment
      {
        get
        {
          return this.FComment;
        } 
        set
        {
          this.FComment = value;
        } 
      } // TKohonen.get_Comment
      
      /// <summary>
      /// Applies only to ContinueTraining's neighbourhood window; ApplyIt's nearest-node search
      /// does not depend on it.
      /// </summary>
      [System.ComponentModel.BrowsableAttribute(true)]
      public bool Cyclic
      {
        get
        {
          return this.FCyclic;
        } 
        set
        {
          this.FCyclic = value;
        } 
      } // TKohonen.get_Cyclic
      
      [System.ComponentModel.BrowsableAttribute(true)]
      public double InitialAlpha
      {
        get
        {
          return this.FMaxAlpha;
        } 
        set
        {
          this.FMaxAlpha = value;
        } 
      } // TKohonen.get_InitialAlpha
      
      /// <summary>
      /// The starting neighbourhood half-width. In cyclic mode training caps it below half the grid
      /// size in each direction.
      /// </summary>
      [System.ComponentModel.BrowsableAttribute(true)]
      public int InitialNeighbors
      {
        get
        {
          return this.FMaxNeighb;
        } 
        set
        {
          this.FMaxNeighb = value;
        } 
      } // TKohonen.get_InitialNeighbors
      
      /// <summary>
      /// Setting a value goes through SetNumInsens, which ignores values of zero or below and
      /// otherwise replaces the training data and statistics.
      /// </summary>
      [System.ComponentModel.BrowsableAttribute(true)]
      public int NrOfInSens
      {
        get
        {
          return this.FNrInSens;
        } 
        set
        {
          this.SetNumInsens(value);
        } 
      } // TKohonen.get_NrOfInSens
      
      /// <summary>
      /// The schedule length used by ContinueTraining; a value of zero makes training throw
      /// OverflowException on its first step.
      /// </summary>
      [System.ComponentModel.BrowsableAttribute(true)]
      public int NrOfTrnSteps
      {
        get
        {
          return this.FMaxSteps;
        } 
        set
        {
          this.FMaxSteps = value;
        } 
      } // TKohonen.get_NrOfTrnSteps
      
      /// <summary>
      /// Setting a width goes through SetSizeX: values of zero or below are ignored, and valid ones
      /// rebuild the weight matrix.
      /// </summary>
      [System.ComponentModel.BrowsableAttribute(true)]
      public int SizeX
      {
        get
        {
          return this.FSizeX;
        } 
        set
        {
          this.SetSizeX(value);
        } 
      } // TKohonen.get_SizeX
      
      [System.ComponentModel.BrowsableAttribute(true)]
      public int SizeY
      {
        get
        {
          return this.FSizeY;
        } 
        set
        {
          this.SetSizeY(value);
        } 
      } // TKohonen.get_SizeY
      
      /// <summary>
      /// The Synchronized attribute makes this accessor lock on the instance, as the setter and the
      /// event accessors also do.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public TOnPercentDoneEvent get_OnFeedback()
      {
        return this.FOnFeedback;
      } // TKohonen.get_OnFeedback
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public void set_OnFeedback(TOnPercentDoneEvent Value)
      {
        this.FOnFeedback = Value;
      } // TKohonen.set_OnFeedback
      
      public event TOnPercentDoneEvent OnFeedback
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          // Adding a handler replaces any handler already attached rather than combining with it.
          this.set_OnFeedback(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          // Removal clears the slot only when the given handler is the one currently stored;
          // otherwise nothing changes.
          if (object.Equals(this.get_OnFeedback(), value))
            this.set_OnFeedback(null);
        }
      }
      
      /// <summary>
      /// From here on, the name, tag, streaming, ownership and notification members forward to
      /// TComponentHelper with this instance, adding no logic of their own.
      /// </summary>
      [return: Borland.Vcl.TComponentName()]
      protected internal string GetName()
      {
        return TComponentHelper.GetName(this);
      } // TKohonen.GetName
      
      [System.Runtime.CompilerServices.SpecialName]
      [return: Borland.Vcl.TComponentName()]
      public string get_Name()
      {
        return this.GetName();
      } // TKohonen.get_Name
      
      protected internal virtual void SetName([System.Runtime.InteropServices.In][Borland.Vcl.TComponentName()] string NewName)
      {
        TComponentHelper.SetName(this, NewName);
      } // TKohonen.SetName
      
      /// <summary>
      /// The explicit interface members call the protected virtual versions, so an override in a
      /// subclass also answers calls made through the interface.
      /// </summary>
      void Borland.Vcl.IVclComponent.SetName(string NewName)
      {
        this.SetName(NewName);
      } // TKohonen.Borland.Vcl.IVclComponent.SetName
      
      [System.Runtime.CompilerServices.SpecialName]
      public void set_Name([System.Runtime.InteropServices.In][Borland.Vcl.TComponentName()] string NewName)
      {
        this.SetName(NewName);
      } // TKohonen.set_Name
      
      public bool stored_Name()
      {
        return TComponentHelper.stored_Name(this);
      } // TKohonen.stored_Name
      
      [return: Borland.Vcl.Variant()]
      protected internal object GetTag()
      {
        return TComponentHelper.GetTag(this);
      } // TKohonen.GetTag
      
      [Borland.Vcl.Variant()]
      [System.ComponentModel.BrowsableAttribute(true)]
      public object Tag
      {
        [return: Borland.Vcl.Variant()]
        get
        {
          return this.GetTag();
        } 
        [param: Borland.Vcl.Variant()]
        set
        {
          this.SetTag(value);
        } 
      } // TKohonen.get_Tag
      
      protected internal void SetTag([Borland.Vcl.Variant()] object Value)
      {
        TComponentHelper.SetTag(this, Value);
      } // TKohonen.SetTag
      
      protected internal void ChangeName([System.Runtime.InteropServices.In][Borland.Vcl.TComponentName()] string NewName)
      {
        TComponentHelper.ChangeName(this, NewName);
      } // TKohonen.ChangeName
      
      protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
      {
        TComponentHelper.DefineProperties(this, Filer);
      } // TKohonen.DefineProperties
      
      void Borland.Vcl.IVclPersistent.DefineProperties(Borland.Vcl.TFiler Filer)
      {
        this.DefineProperties(Filer);
      } // TKohonen.Borland.Vcl.IVclPersistent.DefineProperties
      
      protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
      {
        TComponentHelper.GetChildren(this, Proc, Root);
      } // TKohonen.GetChildren
      
      void Borland.Vcl.IVclComponent.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
      {
        this.GetChildren(Proc, Root);
      } // TKohonen.Borland.Vcl.IVclComponent.GetChildren
      
      protected internal virtual System.ComponentModel.Component GetChildOwner()
      {
        return TComponentHelper.GetChildOwner(this);
      } // TKohonen.GetChildOwner
      
      System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildOwner()
      {
        return this.GetChildOwner();
      } // TKohonen.Borland.Vcl.IVclComponent.GetChildOwner
      
      protected internal virtual System.ComponentModel.Component GetChildParent()
      {
        return TComponentHelper.GetChildParent(this);
      } // TKohonen.GetChildParent
      
      System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildParent()
      {
        return this.GetChildParent();
      } // TKohonen.Borland.Vcl.IVclComponent.GetChildParent
      
      protected internal virtual System.MarshalByRefObject GetOwner()
      {
        return TComponentHelper.GetOwner(this);
      } // TKohonen.GetOwner
      
      System.MarshalByRefObject Borland.Vcl.IVclPersistent.GetOwner()
      {
        return this.GetOwner();
      } // TKohonen.Borland.Vcl.IVclPersistent.GetOwner
      
      protected internal TComponentSite GetSiteObject()
      {
        return TComponentHelper.GetSiteObject(this);
      } // TKohonen.GetSiteObject
      
      protected internal void HandleDisposed(object Sender, System.EventArgs Args)
      {
        TComponentHelper.HandleDisposed(this, Sender, Args);
      } // TKohonen.HandleDisposed
      
      protected internal virtual void Loaded()
      {
        TComponentHelper.Loaded(this);
      } // TKohonen.Loaded
      
      void Borland.Vcl.IVclComponent.Loaded()
      {
        this.Loaded();
      } // TKohonen.Borland.Vcl.IVclComponent.Loaded
      
      protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
      {
        TComponentHelper.Notification(this, AComponent, Operation);
      } // TKohonen.Notification
      
      void Borland.Vcl.IVclComponent.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
      {
        this.Notification(AComponent, Operation);
      } // TKohonen.Borland.Vcl.IVclComponent.Notification
      
      protected internal virtual void PaletteCreated()
      {
        TComponentHelper.PaletteCreated(this);
      } // TKohonen.PaletteCreated
      
      void Borland.Vcl.IVclComponent.PaletteCreated()
      {
        this.PaletteCreated();
      } // TKohonen.Borland.Vcl.IVclComponent.PaletteCreated
      
      protected internal virtual void ReadState(Borland.Vcl.TReader Reader)
      {
        TComponentHelper.ReadState(this, Reader);
      } // TKohonen.ReadState
      
      void Borland.Vcl.IVclComponent.ReadState(Borland.Vcl.TReader Reader)
      {
        this.ReadState(Reader);
      } // TKohonen.Borland.Vcl.IVclComponent.ReadState
      
      protected internal void SetAncestor(bool Value)
      {
        TComponentHelper.SetAncestor(this, Value);
      } // TKohonen.SetAncestor
      
      protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool SetChildren)
      {
        TComponentHelper.SetDesigning(this, Value, SetChildren);
      } // TKohonen.SetDesigning
      
      protected internal void SetInline(bool Value)
      {
        TComponentHelper.SetInline(this, Value);
      } // TKohonen.SetInline
      
      protected internal void SetDesignInstance(bool Value)
      {
        TComponentHelper.SetDesignInstance(this, Value);
      } // TKohonen.SetDesignInstance
      
      protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
      {
        TComponentHelper.SetChildOrder(this, Child, Order);
      } // TKohonen.SetChildOrder
      
      void Borland.Vcl.IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order)
      {
        this.SetChildOrder(Child, Order);
      } // TKohonen.Borland.Vcl.IVclComponent.SetChildOrder
      
      protected internal virtual void Updating()
      {
        TComponentHelper.Updating(this);
      } // TKohonen.Updating
      
      void Borland.Vcl.IVclComponent.Updating()
      {
        this.Updating();
      } // TKohonen.Borland.Vcl.IVclComponent.Updating
      
      protected internal virtual void Updated()
      {
        TComponentHelper.Updated(this);
      } // TKohonen.Updated
      
      void Borland.Vcl.IVclComponent.Updated()
      {
        this.Updated();
      } // TKohonen.Borland.Vcl.IVclComponent.Updated
      
      protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName)
      {
        TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
      } // TKohonen.ValidateRename
      
      void Borland.Vcl.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
      {
        this.ValidateRename(AComponent, CurName, NewName);
      } // TKohonen.Borland.Vcl.IVclComponent.ValidateRename
      
      protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
      {
        TComponentHelper.ValidateContainer(this, AComponent);
      } // TKohonen.ValidateContainer
      
      void Borland.Vcl.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent)
      {
        this.ValidateContainer(AComponent);
      } // TKohonen.Borland.Vcl.IVclComponent.ValidateContainer
      
      protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
      {
        TComponentHelper.ValidateInsert(this, AComponent);
      } // TKohonen.ValidateInsert
      
      void Borland.Vcl.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent)
      {
        this.ValidateInsert(AComponent);
      } // TKohonen.Borland.Vcl.IVclComponent.ValidateInsert
      
      protected internal virtual void WriteState(Borland.Vcl.TWriter Writer)
      {
        TComponentHelper.WriteState(this, Writer);
      } // TKohonen.WriteState
      
      void Borland.Vcl.IVclComponent.WriteState(Borland.Vcl.TWriter Writer)
      {
        this.WriteState(Writer);
      } // TKohonen.Borland.Vcl.IVclComponent.WriteState
      
      public void DestroyComponents()
      {
        TComponentHelper.DestroyComponents(this);
      } // TKohonen.DestroyComponents
      
      public void Destroying()
      {
        TComponentHelper.Destroying(this);
      } // TKohonen.Destroying
      
      public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action)
      {
        return TComponentHelper.ExecuteAction(this, Action);
      } // TKohonen.ExecuteAction
      
      public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] string AName)
      {
        return TComponentHelper.FindComponent(this, AName);
      } // TKohonen.FindComponent
      
      public void FreeNotification(System.ComponentModel.Component AComponent)
      {
        TComponentHelper.FreeNotification(this, AComponent);
      } // TKohonen.FreeNotification
      
      public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
      {
        TComponentHelper.RemoveFreeNotification(this, AComponent);
      } // TKohonen.RemoveFreeNotification
      
      public Borland.Vcl.TComponentEnumerator GetEnumerator()
      {
        return TComponentHelper.GetEnumerator(this);
      } // TKohonen.GetEnumerator
      
      public virtual System.ComponentModel.Component GetParentComponent()
      {
        return TComponentHelper.GetParentComponent(this);
      } // TKohonen.GetParentComponent
      
      public virtual string GetNamePath()
      {
        return TComponentHelper.GetNamePath(this);
      } // TKohonen.GetNamePath
      
      public virtual bool HasParent()
      {
        return TComponentHelper.HasParent(this);
      } // TKohonen.HasParent
      
      public void InsertComponent(System.ComponentModel.Component AComponent)
      {
        TComponentHelper.InsertComponent(this, AComponent);
      } // TKohonen.InsertComponent
      
      public void RemoveComponent(System.ComponentModel.Component AComponent)
      {
        TComponentHelper.RemoveComponent(this, AComponent);
      } // TKohonen.RemoveComponent
      
      public virtual void SetParentComponent(System.ComponentModel.Component Value)
      {
        TComponentHelper.SetParentComponent(this, Value);
      } // TKohonen.SetParentComponent
      
      public void SetSubComponent(bool IsSubComponent)
      {
        TComponentHelper.SetSubComponent(this, IsSubComponent);
      } // TKohonen.SetSubComponent
      
      public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action)
      {
        return TComponentHelper.UpdateAction(this, Action);
      } // TKohonen.UpdateAction
      
      public bool IsImplementorOf([System.Runtime.InteropServices.In][Borland.Delphi.IInterface] object I)
      {
        return TComponentHelper.IsImplementorOf(this, I);
      } // TKohonen.IsImplementorOf
      
      public bool ReferenceInterface([System.Runtime.InteropServices.In][Borland.Delphi.IInterface] object I, Borland.Vcl.TOperation Operation)
      {
        return TComponentHelper.ReferenceInterface(this, I, Operation);
      } // TKohonen.ReferenceInterface
      
      public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] string NewName)
      {
        TComponentHelper.ChangeComponentName(Instance, NewName);
      } // TKohonen.ChangeComponentName
      
      public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
      {
        TComponentHelper.SetComponentParent(Instance, Parent);
      } // TKohonen.SetComponentParent
      
      /// <summary>
      /// The assignment members forward to TPersistentHelper, and the object members that follow
      /// forward to TObjectHelper.
      /// </summary>
      protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
      {
        TPersistentHelper.AssignTo(this, Dest);
      } // TKohonen.AssignTo
      
      void Borland.Vcl.IVclPersistent.AssignTo(System.MarshalByRefObject Dest)
      {
        this.AssignTo(Dest);
      } // TKohonen.Borland.Vcl.IVclPersistent.AssignTo
      
      public virtual void Assign(System.MarshalByRefObject Source)
      {
        TPersistentHelper.Assign(this, Source);
      } // TKohonen.Assign
      
      public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
      {
        return TPersistentHelper.GetRootDesigner(this);
      } // TKohonen.GetRootDesigner
      
      public void Free()
      {
        TObjectHelper.Free(this);
      } // TKohonen.Free
      
      [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ObjectClass))]
      public Borland.Delphi.ObjectClass ClassType()
      {
        return TObjectHelper.ClassType(this);
      } // TKohonen.ClassType
      
      /// <summary>
      /// The class-level members take the metaclass as Self instead of an instance and pass it to
      /// TObjectHelper.
      /// </summary>
      [Borland.Delphi.TMethodAttribute(4u)]
      public static string ClassName(TKohonen.KohonenMetaclass Self)
      {
        return TObjectHelper.ClassName(Self);
      } // ClassName
      
      [Borland.Delphi.TMethodAttribute(4u)]
      public static bool ClassNameIs(TKohonen.KohonenMetaclass Self, [System.Runtime.InteropServices.In] string Name)
      {
        return TObjectHelper.ClassNameIs(Self, Name);
      } // ClassNameIs
      
      [Borland.Delphi.TMethodAttribute(4u)]
      [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ObjectClass))]
      public static Borland.Delphi.ObjectClass ClassParent(TKohonen.KohonenMetaclass Self)
      {
        return TObjectHelper.ClassParent(Self);
      } // ClassParent
      
      [Borland.Delphi.TMethodAttribute(4u)]
      public static System.Type ClassInfo(TKohonen.KohonenMetaclass Self)
      {
        return TObjectHelper.ClassInfo(Self);
      } // ClassInfo
      
      [Borland.Delphi.TMethodAttribute(4u)]
      public static bool InheritsFrom(TKohonen.KohonenMetaclass Self, Borland.Delphi.ObjectClass AClass)
      {
        return TObjectHelper.InheritsFrom(Self, AClass);
      } // InheritsFrom
      
      [Borland.Delphi.TMethodAttribute(4u)]
      public static System.Reflection.MemberInfo MethodAddress(TKohonen.KohonenMetaclass Self, [System.Runtime.InteropServices.In] string AName)
      {
        return TObjectHelper.MethodAddress(Self, AName);
      } // MethodAddress
      
      [Borland.Delphi.TMethodAttribute(4u)]
      public static string MethodName(TKohonen.KohonenMetaclass Self, System.Reflection.MemberInfo ACode)
      {
        return TObjectHelper.MethodName(Self, ACode);
      } // MethodName
      
      public object FieldAddress([System.Runtime.InteropServices.In] string AName)
      {
        return TObjectHelper.FieldAddress(this, AName);
      } // TKohonen.FieldAddress
      
      public void Dispatch(ref object Message)
      {
        TObjectHelper.Dispatch(this, ref Message);
      } // TKohonen.Dispatch
      
      /// <summary>
      /// Forces the GalmeTro.Units.GalmeTro class constructor to run before TKohonen is first used.
      /// </summary>
      static TKohonen()
      {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalmeTro.Units.GalmeTro).TypeHandle);
      }
      #pragma warning restore 1591
      
      #pragma warning disable 1591     // Missing XML comment
      [System.CLSCompliantAttribute(false)]
      [System.Runtime.InteropServices.ComVisibleAttribute(false)]
      public partial class KohonenMetaclass:Borland.Delphi.ObjectClass
      {
        /// <summary>
        /// Shared metaclass instance for TKohonen, created by the static constructor below.
        /// </summary>
        public static KohonenMetaclass Instance;
        public KohonenMetaclass():base()
        {
          this.FInstanceTypeHandle = typeof(TKohonen).TypeHandle;
        } // KohonenMetaclass.Create
        
        /// <summary>
        /// Creates a TKohonen through the same public constructor, passing the owner on.
        /// </summary>
        public virtual object CreateInstance(System.ComponentModel.Component AOwner)
        {
          return new TKohonen(AOwner);
        } // KohonenMetaclass.CreateInstance
        
        protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID)
        {
          TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
        } // KohonenMetaclass.UpdateRegistry
        
        /// <summary>
        /// Creates Instance and then makes sure TKohonen's own class constructor has also run.
        /// </summary>
        static KohonenMetaclass()
        {
          Instance = new KohonenMetaclass();
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TKohonen).TypeHandle);
        }
      }
      #pragma warning restore 1591
    }
}
