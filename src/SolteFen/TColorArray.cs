using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using static SolteFen.Units.SolteFen;

namespace SolteFen
{
    /// <summary>
    /// Color indices used by every public member are 1-based, from 1 to Size; FColArray holds
    /// element ix at slot ix - 1.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("SolteFen")]
    public class TColorArray : Component, IDisposable
    {
        //  The internal (private) data fields...
        //  `FColArray` changes as the array resizes
        //  `FNColors`  is the actual number of colors in the array
        private TColor[] FColArray;
        private int /* integer */ FNColors;
        private TNotifyEvent FOnChange;
        private bool Disposed_;

        //  This routine resizes the color array, should you ever need more or less
        //  colors, possibly resulting from an application request.

        internal bool Resize(int /* integer */ size)
        {
            // An unchanged size counts as success and fires no Changed.
            bool b = true;
            if (size != FNColors)
            {
                b = false;
                // Zero or negative sizes are refused and return false, leaving the array as it
                // was.
                if (size > 0)
                {
                    try
                    {
                        // Array.Resize keeps the existing colors up to the smaller length; slots
                        // added on growth start as default(TColor).
                        Array.Resize(ref FColArray, size);
                        (this).FNColors = size;
                        b = true;
                        Changed();
                    }
                    catch (Exception)
                    {
                        // Any failure while resizing, including one raised by an OnChange handler
                        // inside Changed, is reported as this out-of-memory error.
                        throw new ESDLColArrayError("Component \"" + Name + "\": not enough memory");
                    }
                }
            }

            return b;
        }

        // This little routine returns a single color
        internal TColor GetColorElem(int /* integer */ ix)
        {
            TColor result = default;
            if (FColArray != null)
            {
                // Out-of-range reads are clamped: below 1 gives the first color, above Size gives
                // the last, so reads never throw once the array exists.
                if (ix < 1)
                {
                    result = FColArray[0];
                }
                else if (ix > FNColors)
                {
                    result = FColArray[FNColors - 1];
                }
                else
                {
                    result = FColArray[ix - 1];
                }
            }

            return result;
        }

        internal void SetColorElem(int /* integer */ ix, TColor Value)
        {
            // Out-of-range writes are silently ignored and fire no Changed.
            if (FColArray != null && ix >= 1 && ix <= FNColors)
            {
                (this).FColArray[ix - 1] = Value;
                (this).Changed();
            }
        }

        internal void SetSize(int /* integer */ val)
        {
            if (val > 0)
            {
                if (val != FNColors)
                {
                    Resize(val);
                }
            }
        }

        // Constructor/destructor for the component...
        public TColorArray(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            (this).FNColors = 1000;  // default to 1000 discrete colors
            try
            {
                Array.Resize(ref FColArray, (this).FNColors);
            }
            catch (Exception)
            {
                throw new ESDLColArrayError("Component \"" + Name + "\": not enough memory on heap");
            }

            // A new array is filled as a continuous blend (no discrete steps) across all 1000
            // entries.
            FillByInterpolation(0, ColorArray_Rainbow);
        }

        public new virtual void Dispose()
        {
            // Guard so a second Dispose call does not dispose the base component twice.
            if (!Disposed_)
            {
                base.Dispose();
                Disposed_ = true;
            }
        }

        public string Name
        {
            get
            {
                return TComponentHelper.GetName(this);
            }
            set
            {
                TComponentHelper.SetName(this, value);
            }
        }

        [System.Runtime.CompilerServices.IndexerName("ColorElem")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public TColor this[/* integer */ int ix]
        {
            // will just return the color element <ix> in array
            get
            {
                return GetColorElem(ix);
            }
            // will set the color element <ix> in array
            set
            {
                SetColorElem(ix, value);
            }
        }

        public void Changed()
        {
            if (FOnChange != null)
            {
                FOnChange.Invoke(this);
            }
        }

        // This fills the color array buffer
        public void FillByInterpolation(int /* integer */ DiscreteLevels, params TColor[] Colors)
        {
            // Colors must hold at least two entries, because both Colors[baseIx] and
            // Colors[baseIx + 1] are read.
            int /* integer */ ColBufferpos, NextColLevel, ColBufferendl1;
            int /* integer */ ColorsMax1 = (Colors.Length) - 1;

            ColBufferpos = 1;
            ColBufferendl1 = FNColors + 1;
            
            // Every slot from 1 to Size is rewritten, one pass, then Changed fires once.
            do
            {
                NextColLevel = ColBufferpos;
                // If number of discrete colors is >0, the <NextColLevel> holds the
                // relative position of the next discrete color which will be
                // used from the color array <Colors>...
                if (DiscreteLevels > 0)
                {
                    // Snaps the position to the nearest of DiscreteLevels steps. With Size 1000
                    // and 4 levels, position 130 gives Round(0.52) = 1, so NextColLevel = 250.
                    // Math.Round rounds halves to even here.
                    NextColLevel = (int)Math.Round((double)FNColors / DiscreteLevels * Math.Round((double)ColBufferpos / FNColors * DiscreteLevels));
                }
                // This selects the base color from the array <Colors> which makes the next
                // discrete color...
                int baseIx = ColorsMax1 * (NextColLevel - 1) / FNColors;
                // ...and this selects from which position place to blend
                // the next discrete color from
                FColArray[ColBufferpos - 1] = InterpolateColor(
                                                               Colors[baseIx], Colors[baseIx + 1], (double)(ColorsMax1 * NextColLevel) / FNColors - baseIx);
                ColBufferpos++;
            } while (!(ColBufferpos == ColBufferendl1));
            Changed();
        }

        // This returns the index number of the color in the array which is closest
        // to the color <cl> in the array
        public int /* integer */ ColorToIndex(TColor cl, ref double distance)
        {
            int result = 0;
            int /* integer */ i;
            int /* integer */ mi;
            double distance1;
            // Starting at 1 means only colors closer than a distance of 1 can win; if none is,
            // index 1 is returned and distance stays 1.
            distance = 1;
            mi = 1;
            i = 1;
            int stop = FNColors;
            int first = i;
            if (stop >= first)
            {
                stop += 1;
                do
                {
                    distance1 = RGBColorDistance(cl, FColArray[i - 1]);     // see how close
                    // Strict less-than keeps the lowest index when several entries are equally
                    // close.
                    if (distance1 < distance)
                    { 
                        distance = distance1;
                        mi = i;
                    }
                    i++;
                } while (i != stop);
            }

            result = mi;
            return result;
        }

        
        // This can be used to copy a range of colors from one color array to the other.
        public void CopyFrom(TColorArray /* SolteFen.TColorArray */ ColArraySource, int /* integer */ SourceElemLo,
                             int /* integer */ SourceElemHi, int /* integer */ DestElem)
        {
            int /* integer */ i;
            if (ColArraySource != null)
            {
                // The source range is clamped to 1..source Size and then put in ascending order,
                // so a reversed range copies the same elements.
                if (SourceElemLo < 1) SourceElemLo = 1;
                if (SourceElemLo > ColArraySource.Size) SourceElemLo = ColArraySource.Size;
                if (SourceElemHi < 1) SourceElemHi = 1;
                if (SourceElemHi > ColArraySource.Size) SourceElemHi = ColArraySource.Size;
                if (SourceElemLo > SourceElemHi)
                {
                    int tmp = SourceElemLo;
                    SourceElemLo = SourceElemHi;
                    SourceElemHi = tmp;
                }

                i = SourceElemLo;
                int stop = SourceElemHi;
                int first = i;
                if (stop >= first)
                {
                    stop += 1;
                    do
                    {
                        // DestElem is the 1-based position that receives SourceElemLo; the rest
                        // follow in order.
                        int d = i - SourceElemLo + DestElem - 1;
                        if (d >= 0 && d < FNColors)
                            FColArray[d] = ColArraySource.GetColorElem(i);
                        i++;
                    } while (i != stop);
                }

                // Changed fires once after the whole range is copied.
                Changed();
            }
        }

        // This loads a file of colors. Format is as follows:
        // nnn nnn
        // HHHHHHHH
        // HHHHHHHH 
        // ..
        // where H = hex digit of a 32-bit color value.
        // The first number of 2 is the first color in the array to load the file into,
        // and the second number is the last element in the array into which colors will
        // load. If <AdjustSize> is set, your array will be dynamically resized to the
        // second number.

        public bool /* wordbool */ LoadFromFile(string FileName, bool /* wordbool */ AdjustSize)
        {
            bool /* wordbool */ result = false;
            int /* integer */ itm, stop;
            Text FNameext = default;
            Borland.Delphi.Units.System.AssignFile(ref FNameext, FileName);
            try
            {
                Borland.Delphi.Units.System.Reset(FNameext);
                Borland.Delphi.Units.System._IOTest();
                // Read header with first and last element...
                int /* integer */ firstcol = FNameext.ReadInteger();
                int /* integer */ lastcol = FNameext.ReadInteger();
                FNameext.ReadLn();              // and skip rest of line.
                Borland.Delphi.Units.System._IOTest();
                if (AdjustSize)
                {
                    // if we are to automatically scale our color array to accommodate load...
                    Resize(lastcol);
                }

                // The file's range is loaded only if it fits; otherwise nothing is read past the
                // header and the result stays false.
                if (lastcol <= FNColors)
                {
                    result = true;
                    itm = firstcol;
                    stop = lastcol;
                    if (stop >= itm)
                    {
                        stop += 1;
                        do
                        {
                            try
                            {
                                string asLine = FNameext.ReadWideString();   // Read in hex representation of colors
                                FNameext.ReadLn();              // skip return
                                Borland.Delphi.Units.System._IOTest();
                                int i = 1;
                                int colorValue = ScanHex(asLine, ref i);
                                // Each loaded color goes through SetColorElem, so Changed fires
                                // once per element as well as once at the end.
                                SetColorElem(itm, (TColor)colorValue);
                            }
                            catch (Exception)
                            {
                                // ignore errors
                            }
                            // The index advances even when a line fails to parse, so later lines
                            // keep their positions.
                            itm++;
                        } while (itm != stop);
                    }
                }

                Borland.Delphi.Units.System.CloseFile(FNameext);
                Borland.Delphi.Units.System._IOTest();
                // Changed fires after closing even when no colors were loaded.
                Changed();
            }
            catch (Exception)
            {
                // ignore errors
            }

            // Open or read failures are swallowed; the caller only sees false, or true if the
            // range was accepted.
            return result;
        }

        public bool /* wordbool */ StoreOnFile(int /* integer */ FirstElem, int /* integer */ LastElem, string FileName)
        {
            int /* integer */ itm;
            int /* integer */ stop;

            bool /* wordbool */ result = false;
            int /* integer */ tmp1;
            // The range is ordered first and then clamped to 1..Size.
            if (LastElem < FirstElem)
            {
                tmp1 = LastElem;
                LastElem = FirstElem;
                FirstElem = tmp1;
            }

            if (FirstElem < 1) FirstElem = 1;
            if (LastElem > FNColors) LastElem = FNColors;
            Text FNameext = default;
            Borland.Delphi.Units.System.AssignFile(ref FNameext, FileName);
            try
            {
                Borland.Delphi.Units.System.Rewrite(FNameext);
                Borland.Delphi.Units.System._IOTest();
                // True is returned once the file is open, even if a later write fails.
                result = true;  // got file opened, so we can guarantee a true
                // write out just header with range of colors saved to disk
                FNameext
                    .WriteInteger(FirstElem, 0)
                    .WriteWideChar(' ', 0)
                    .WriteInteger(LastElem, 0)
                    .WriteLn();
                Borland.Delphi.Units.System._IOTest();
                itm = FirstElem;
                stop = LastElem;
                if (stop >= itm)
                {
                    stop += 1;
                    do
                    {
                        // write hex values up until last element
                        FNameext
                            .WriteWideString(Hex((int)GetColorElem(itm), 8), 0)
                            .WriteLn();
                        Borland.Delphi.Units.System._IOTest();
                        itm++;
                    } while (itm != stop);
                }

                Borland.Delphi.Units.System.CloseFile(FNameext);
                Borland.Delphi.Units.System._IOTest();
            }
            catch (Exception)
            {
                // ignore errors
            }

            return result;
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public int /* integer */ Size
        {
            
            get
            {

                int /* integer */ result = default(int);
                result = (this).FNColors;
                return result;
            }
            set
            {
                SetSize(value);
            }
                
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            return FOnChange;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            FOnChange = Value;
        }

        public event TNotifyEvent /* Borland.Vcl.TNotifyEvent */ OnChange
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Adding a handler replaces any previous one; only a single OnChange handler is
                // kept.
                set_OnChange(value);
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Removing only clears the handler when it is the one currently set.
                if (get_OnChange() == value) set_OnChange(null);
            }
        }
    }
}
