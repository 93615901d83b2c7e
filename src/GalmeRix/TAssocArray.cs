/*
 * Stores string keys with object values in two parallel arrays that stay in step by index, with
 * FNEntries counting the slots in use. Add, Remove and Resolve each scan the used slots in order,
 * lowercasing both sides of the comparison when IgnoreCase is set. Add overwrites a matching entry
 * or appends a new one, growing both arrays by Granularity when they are full. The Keys indexer
 * and the Values accessors number entries from 1, not 0. Remove fills the gap with the last entry,
 * so an entry's position can change after a removal.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GalmeRix
{
  public class TAssocArray : Component
  {
    /// <summary>
    /// Slot i here holds the value for the key in FKeyArray slot i; every write to one array is
    /// paired with a write to the other.
    /// </summary>
    private object[] FDataArray;
    private string[] FKeyArray;
    /// <summary>
    /// Only slots 0 to FNEntries-1 are live; slots beyond that may still hold old data after
    /// Remove.
    /// </summary>
    private int FNEntries;
    private int FGranularity;
    private string FDataID;
    private bool FIgnoreCase;
    private bool disposed;

    /// <summary>
    /// Takes a 1-based index, so ix 1 reads slot 0; any index outside 1..FNEntries returns an empty
    /// string instead of throwing.
    /// </summary>
    internal string GetKeys( int ix )
    {
      if ( ( ix > 0 ) && ( ix <= FNEntries ) )
        return FKeyArray[ ix - 1 ];
      else
        return "";
    }

    internal object GetValues( int ix )
    {
      if ( ( ix > 0 ) && ( ix <= FNEntries ) )
        return FDataArray[ ix - 1 ];
      else
        return "";
    }

    /// <summary>
    /// Out-of-range writes are ignored, so these setters can neither add entries nor grow the
    /// arrays.
    /// </summary>
    internal void SetKeys( int ix, string v )
    {
      if ( ( ix > 0 ) && ( ix <= FNEntries ) )
        FKeyArray[ ix - 1 ] = v;
    }

    internal void SetValues( int ix, object v )
    {
      if ( ( ix > 0 ) && ( ix <= FNEntries ) )
        FDataArray[ ix - 1 ] = v;
    }

    public TAssocArray( Component AOwner )
    {
      Borland.Vcl.TComponentHelper.Create( this, AOwner );

      FDataID      = "";
      FNEntries    = 0;
      FGranularity = 1024;
      FIgnoreCase  = true;
      // Preallocates 1024 slots, so Add only needs to grow the arrays after the 1024th entry.
      FDataArray   = SetLength( FDataArray, FGranularity );
      FKeyArray    = SetLength( FKeyArray, FGranularity );
    }

    /// <summary>
    /// Returns a new array of the requested length holding the leading elements of source; for
    /// example, a source of 1024 and a length of 2049 copies 1024 elements and leaves the rest
    /// default. A negative length gives an empty array.
    /// </summary>
    private static T[] SetLength<T>( T[] source, int length )
    {
      T[] result = new T[ length < 0 ? 0 : length ];
      if ( ( length > 0 ) && ( source != null ) )
      {
        int count = source.Length;
        if ( count > length )
          count = length;
        if ( count > 0 )
          Array.Copy( source, result, count );
      }
      return result;
    }

    /// <summary>
    /// The flag makes repeated calls run the base disposal only once.
    /// </summary>
    public new virtual void Dispose()
    {
      if ( !disposed )
      {
        base.Dispose();
        disposed = true;
      }
    }

    public void Add( string Key, object Value )
    {
      int i;
      bool found;

      found = false;
      i = 0;
      // Lowercasing the incoming key first means that, when IgnoreCase is set, the key is also
      // stored in lowercase.
      if ( FIgnoreCase )
        Key = Borland.Vcl.Units.SysUtils.LowerCase( Key );
      while ( ( !found ) && ( i < FNEntries ) )
      {
        if ( FIgnoreCase )
        {
          // Stored keys are lowercased again here because they may have been stored or set through
          // the indexer while IgnoreCase was off.
          if ( Borland.Vcl.Units.SysUtils.CompareStr( Key, Borland.Vcl.Units.SysUtils.LowerCase( FKeyArray[ i ] ) ) == 0 )
            found = true;
          else
            i++;
        }
        else
        {
          if ( Borland.Vcl.Units.SysUtils.CompareStr( Key, FKeyArray[ i ] ) == 0 )
            found = true;
          else
            i++;
        }
      }

      // An existing key keeps its position and only its value is replaced.
      if ( found )
        FDataArray[ i ] = Value;
      else
      {
        if ( FNEntries > 10 )
          throw new BelsaRel.ESDLError( GalmeRix.Units.GalmeRix.GetLightEdMsg( "TAssocArray.Add" ) );
        FNEntries++;

        // FNEntries has already been incremented, so growth happens once the new count passes the
        // array length, for example on the 1025th entry with 1024 slots.
        int capacity = FDataArray != null ? FDataArray.Length : 0;
        if ( FNEntries > capacity )
        {
          FDataArray = SetLength( FDataArray, FNEntries + FGranularity );
          FKeyArray  = SetLength( FKeyArray, FNEntries + FGranularity );
        }

        FKeyArray[ FNEntries - 1 ]  = Key;
        FDataArray[ FNEntries - 1 ] = Value;
      }
    }

    /// <summary>
    /// Resets capacity to Granularity, which shrinks or grows the arrays but keeps the leading old
    /// elements in dead slots.
    /// </summary>
    public void Clear()
    {
      FNEntries  = 0;
      FDataArray = SetLength( FDataArray, FGranularity );
      FKeyArray  = SetLength( FKeyArray, FGranularity );
    }

    /// <summary>
    /// Exposes keys by 1-based position under the name Keys; it reads and replaces keys but cannot
    /// add entries.
    /// </summary>
    [IndexerName( "Keys" )]
    [Browsable( false )]
    public string this[ int ix ]
    {
      get { return GetKeys( ix ); }
      set { SetKeys( ix, value ); }
    }

    [Browsable( false )]
    public int NumEntries
    {
      get { return FNEntries; }
    }

    public bool Remove( string Key )
    {
      int i;
      bool found;

      found = false;
      i = 0;
      if ( FIgnoreCase )
        Key = Borland.Vcl.Units.SysUtils.LowerCase( Key );
      while ( ( !found ) && ( i < FNEntries ) )
      {
        if ( FIgnoreCase )
        {
          if ( Borland.Vcl.Units.SysUtils.CompareStr( Key, Borland.Vcl.Units.SysUtils.LowerCase( FKeyArray[ i ] ) ) == 0 )
            found = true;
          else
            i++;
        }
        else
        {
          if ( Borland.Vcl.Units.SysUtils.CompareStr( Key, FKeyArray[ i ] ) == 0 )
            found = true;
          else
            i++;
        }
      }

      if ( found )
      {
        // Moves the last entry into the freed slot: removing "a" from a, b, c leaves c, b.
        if ( i != FNEntries - 1 )
        {
          FKeyArray[ i ]  = FKeyArray[ FNEntries - 1 ];
          FDataArray[ i ] = FDataArray[ FNEntries - 1 ];
        }
        FNEntries--;
        return true;
      }
      else
        return false;
    }

    public object Resolve( string Key )
    {
      int i;
      bool found;

      found = false;
      i     = 0;
      if ( FIgnoreCase )
        Key = Borland.Vcl.Units.SysUtils.LowerCase( Key );
      while ( ( !found ) && ( i < FNEntries ) )
      {
        if ( FIgnoreCase )
        {
          if ( Borland.Vcl.Units.SysUtils.CompareStr( Key, Borland.Vcl.Units.SysUtils.LowerCase( FKeyArray[ i ] ) ) == 0 )
            found = true;
          else
            i++;
        }
        else
        {
          if ( Borland.Vcl.Units.SysUtils.CompareStr( Key, FKeyArray[ i ] ) == 0 )
            found = true;
          else
            i++;
        }
      }

      // A missing key returns the result of Variants.Null(), so a caller cannot tell a missing key
      // from one stored with that same value.
      if ( found )
        return FDataArray[ i ];
      else
        return Borland.Vcl.Units.Variants.Null();
    }

    /// <summary>
    /// Provides the 1-based Values accessor, using the same range rules as GetValues and SetValues.
    /// </summary>
    [SpecialName]
    public object get_Values( int ix )
    {
      return GetValues( ix );
    }

    [SpecialName]
    public void set_Values( int ix, object v )
    {
      SetValues( ix, v );
    }

    public int AddXMLAttributes( string Attributes )
    {
      throw new BelsaRel.ESDLError( GalmeRix.Units.GalmeRix.GetLightEdMsg( "TAssocArray.AddXMLAttributes" ) );
    }

    public bool ReadFromXMLStream( Borland.Vcl.TStream InStream, string DataID )
    {
      throw new BelsaRel.ESDLError( GalmeRix.Units.GalmeRix.GetLightEdMsg( "TAssocArray.ReadFromXMLStream" ) );
    }

    public void WriteToXMLStream( Borland.Vcl.TStream OutStream, bool CreateHeader, string DataID )
    {
      throw new BelsaRel.ESDLError( GalmeRix.Units.GalmeRix.GetLightEdMsg( "TAssocArray.WriteToXMLStream" ) );
    }

    [Browsable( true )]
    public string DataID
    {
      get { return FDataID; }
      set { FDataID = value; }
    }

    /// <summary>
    /// Changing this affects only later comparisons; keys already stored are not re-cased.
    /// </summary>
    [Browsable( true )]
    public bool IgnoreCase
    {
      get { return FIgnoreCase; }
      set { FIgnoreCase = value; }
    }

    [Browsable( true )]
    public int Granularity
    {
      get { return FGranularity; }
      set { FGranularity = value; }
    }
  }
}
