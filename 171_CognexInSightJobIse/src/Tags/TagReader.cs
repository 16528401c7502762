/*
 * Parses a binary tag block into a TagSet of named, typed tags. A top-level block starts with an
 * Int32 size and a kind byte. Nested blocks, carried by TaggedValues tags, have no such header and
 * are parsed by a fresh reader over just their bytes. Records follow, each a NUL-terminated key, a
 * type byte and a payload, until an empty or whitespace key. Length prefixes are checked against
 * the remaining bytes, and a record with an unknown type code is skipped so that parsing resumes
 * at the next key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using Cognex.InSight.Job.Common;
// ReSharper disable All

namespace Cognex.InSight.Job.Ise.Tags
{
  public class TagReader: IDisposable
  {
    private readonly Stream _stream;
    private readonly BinaryReader _reader;
    private readonly bool _isTopLevel;

    public TagSet AllTags { get; private set; }

    private TagReader( byte[] bytes, bool isTopLevel )
    {
      // The stream is read-only over the whole array and exposes its buffer through GetBuffer.
      _stream = new MemoryStream( bytes, 0, bytes.Length, false, true );
      _reader = new BinaryReader( _stream );
      _isTopLevel = isTopLevel;
    }

    /// <summary>
    /// Parses the whole block at once and leaves the result in AllTags. Disposing the returned
    /// reader closes its stream, but AllTags stays usable.
    /// </summary>
    public static TagReader Read( byte[] binBlock )
    {
      var r = new TagReader( binBlock, true );
      r._Read();
      return r;
    }

    private static TagReader ReadNested( byte[] binBlock )
    {
      var r = new TagReader( binBlock, false );
      r._Read();
      return r;
    }

    public void Dispose()
    {
      _reader.Dispose();
    }

    private void _Read()
    {
      // Nested blocks have no header and always form Subtag sets, so only the top level reads the
      // size and the kind byte.
      var tt = TagType.Subtag;
      if( _isTopLevel )
      {
        _reader.ReadInt32(); // size in bytes of the whole tag block
        var firstByte = _reader.ReadByte();
        // 'c', 'R' and 'S' all mark a cell tag block and 'J' a job tag block; any other first byte
        // stops parsing with JobLoadException.
        if( firstByte == (byte)'c' || firstByte == (byte)'R' || firstByte == (byte)'S' )
          tt = TagType.CellTags;
        else if( firstByte == (byte)'J' )
          tt = TagType.JobTags;
        else
          throw new JobLoadException( $"Unknown cell tag type 0x{firstByte:X2}" );
      }

      AllTags = new TagSet( tt );

      bool final = false;
      // An unknown type code throws out of the inner loop after ReadNext has already skipped that
      // record's payload, so the outer loop restarts at the next key and keeps the tags added so
      // far. Other exceptions end parsing, including the ArgumentException that Dictionary.Add
      // raises on a duplicate key.
      while( !final )
      {
        try
        {
          Tag t;
          while( ( t = ReadNext( out string key ) ) != null )
          {
            AllTags.Add( key, t );
          }

          final = true;
        }
        catch( UnknownTagTypeException e )
        {
          Console.WriteLine( "Unknown tag!" );
          Console.WriteLine( e );
          // continue reading in case there is another key/tag set
        }
      }
    }

    /// <summary>
    /// Returns null when the key is empty or whitespace, which ends the block. The block must end
    /// with such a key; otherwise ReadChar reaches the end of the stream and throws
    /// EndOfStreamException.
    /// </summary>
    private Tag ReadNext( out string key )
    {
      key = ReadUTF8String();
      if( string.IsNullOrWhiteSpace( key ) )
        return null;

      var dt = _reader.ReadByte();
      // An unknown code must still be followed by an Int32 length, so its payload is skipped
      // before the throw and the stream stays aligned for the retry in _Read.
      if( !Enum.IsDefined( typeof( TagDataType ), dt ) )
      {
        var tagDataLength = CheckLength( _reader.ReadInt32() );
        _reader.BaseStream.Seek( tagDataLength, SeekOrigin.Current );
        throw new UnknownTagTypeException( $"Could not read key '{key}' with a datatype 0x{dt:X2}" );
      }

      var tagDataType = (TagDataType)dt;
      switch( tagDataType )
      {
        case TagDataType.Null:
          return new NullTag();
        case TagDataType.Boolean:
          // Only a byte of 1 is true.
          return new BoolTag( _reader.ReadByte() == 1 );
        case TagDataType.Byte:
          // IntTag keeps the source width in bytes (1, 2, 4 or 8) beside the value, and FloatTag's
          // flag is true for single precision.
          return new IntTag( _reader.ReadByte(), 1 );
        case TagDataType.Int16:
          return new IntTag( _reader.ReadInt16(), 2 );
        case TagDataType.Int32:
          return new IntTag( _reader.ReadInt32(), 4 );
        case TagDataType.Int64:
          return new IntTag( _reader.ReadInt64(), 8 );
        case TagDataType.Single:
          return new FloatTag( _reader.ReadSingle(), true );
        case TagDataType.Double:
          return new FloatTag( _reader.ReadDouble(), false );
        case TagDataType.String:
          return new StringTag( ReadUTF8String() );
        case TagDataType.TaggedValues:
        {
          // The nested bytes are copied out and parsed by a separate reader that is not top level,
          // while this reader moves past them in one step.
          var nestedDataLength = CheckLength( _reader.ReadInt32() );
          return new TagGroup( ReadNested( _reader.ReadBytes( nestedDataLength ) ).AllTags );
        }
        case TagDataType.BinaryFormatter:
        {
          // The BinaryFormatter payload is skipped unread and replaced by a NullTag, so the key is
          // kept without its data.
          var dataLength = CheckLength( _reader.ReadInt32() );
          _stream.Position += dataLength;
          return new NullTag();
        }
        case TagDataType.Int32Array:
          // The element count is checked against the remaining bytes, a loose bound since each
          // element takes several bytes. 16-bit values are widened to int and single values to
          // double.
          return new IntArrayTag( ReadElementSizePrefixedArray( _reader.ReadInt32 ), 4 );
        case TagDataType.Int16Array:
          return new IntArrayTag( ReadElementSizePrefixedArray( () => (int)_reader.ReadInt16() ), 2 );
        case TagDataType.SingleArray:
          return new FloatArrayTag( ReadElementSizePrefixedArray( () => (double)_reader.ReadSingle() ), true );
        case TagDataType.DoubleArray:
          return new FloatArrayTag( ReadElementSizePrefixedArray( _reader.ReadDouble ), false );
        case TagDataType.ByteArray:
          return new ByteArrayTag( _reader.ReadBytes( CheckLength( _reader.ReadInt32() ) ) );
        case TagDataType.StringArray:
          // String arrays are prefixed by their byte size instead of an element count.
          return new StringArrayTag( ReadByteSizePrefixedArray( ReadUTF8String ) );
        case TagDataType.SolmetorCellLocation:
          return new CellLocationTag( new CellLocation( _reader.ReadInt32(), _reader.ReadInt32() ) );
        case TagDataType.SolmetorCellRange:
          var cl = new CellLocation( _reader.ReadInt32(), _reader.ReadInt32() );
          // The second corner is the first plus an offset: the next two Int32s are added to
          // cl.Column and cl.Row, so (2, 3) with 4 and 5 gives (6, 8).
          var ocl = new CellLocation( cl.Column + _reader.ReadInt32(), cl.Row + _reader.ReadInt32() );
          return new CellRangeTag( new CellRange( cl, ocl ) );
        case TagDataType.SolmetorCellLocationOffset:
          // The size prefix is read and ignored, and the payload is parsed by its fixed layout.
          _reader.ReadInt32(); // data size
          return new CellLocationOffsetTag( new CellLocationOffset( _reader.ReadInt32(), _reader.ReadInt32() ) );
        case TagDataType.SolmetorColorMap:
          _reader.ReadInt32(); // data size
          return new ColorMapTag( ReadColorMap() );
        case TagDataType.SolmetorColorMapArray:
          _reader.ReadInt32(); // data size
          return new ColorMapArrayTag( ReadElementSizePrefixedArray( ReadColorMap ) );
        case TagDataType.DateTime:
          // The Int64 is a Windows file time, read as UTC.
          return new DateTimeTag( DateTime.FromFileTimeUtc( _reader.ReadInt64() ) );
        case TagDataType.Color:
          // The Int32 holds a packed ARGB value.
          return new ColorTag( Color.FromArgb( _reader.ReadInt32() ) );
        case TagDataType.Point:
          return new PointTag( new Point( _reader.ReadInt32(), _reader.ReadInt32() ) );
        case TagDataType.Rectangle:
          return new RectangleTag( new Rectangle( _reader.ReadInt32(), _reader.ReadInt32(), _reader.ReadInt32(), _reader.ReadInt32() ) );
      }
      return null;
    }

    private Dictionary<Color, Color> ReadColorMap()
    {
      var map = new Dictionary<Color, Color>();
      // Each entry maps one color to another. A repeated source color makes Dictionary.Add throw,
      // and a count of 0 or less gives an empty map.
      var count = _reader.ReadInt32();
      for( var i = 0; i < count; i++ )
      {
        var c1 = Color.FromArgb( _reader.ReadInt32() );
        var c2 = Color.FromArgb( _reader.ReadInt32() );
        map.Add( c1, c2 );
      }

      return map;
    }

    private T[] ReadByteSizePrefixedArray<T>( Func<T> readFunc )
    {
      // Reads elements until the position reaches start plus size; a zero size gives an empty
      // array, and an element that crosses that boundary is still read in full.
      var size = _reader.ReadInt32();
      var nextPosition = _reader.BaseStream.Position + size;
      var list = new List<T>();
      while( _reader.BaseStream.Position < nextPosition )
      {
        list.Add( readFunc() );
      }

      return list.ToArray();
    }

    private T[] ReadElementSizePrefixedArray<T>( Func<T> readFunc )
    {
      var arrayLength = CheckLength( _reader.ReadInt32() );
      var array = new T[arrayLength];
      for( var i = 0; i < arrayLength; i++ )
      {
        array[i] = readFunc();
      }

      return array;
    }

    private int CheckLength( int length )
    {
      // Accepts lengths from 0 up to the bytes left: in a 100-byte stream at position 90, 10
      // passes and 11 throws.
      if( length < 0 || length > _stream.Length - _stream.Position )
        throw new JobLoadException( $"Invalid data length {length} at position {_stream.Position}" );
      return length;
    }

    private string ReadUTF8String()
    {
      var sb = new StringBuilder();
      while( true )
      {
        // Decodes one character per call through the reader's default UTF-8 encoding; the NUL
        // terminator is consumed and dropped.
        var c = _reader.ReadChar();
        if( c == '\0' )
          break;
        sb.Append( c );
      }

      return sb.ToString();
    }
  }
}
