/*
 * Builds a lookup of one instance of every concrete converter class in this assembly, keyed by
 * lower-cased converter name, and defines those converters as nested classes. Each converter reads
 * its value from the reader's current position and leaves the reader just past the bytes it
 * consumed, so callers must place the reader at the value's start. Legacy converters can also
 * parse a hex text form of the value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Cognex.InSight.Job.Ise.Tags;
using System.Drawing;
using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Ise.CellData
{
  public static class CellDataConverters
  {
    public static readonly IReadOnlyDictionary<string, ICellDataConverter> Converters;

    /// <summary>
    /// Runs once, before Converters is first used. Each concrete type implementing
    /// ICellDataConverter is created through its parameterless constructor, nested types included,
    /// and the abstract bases are filtered out. ToDictionary throws if two names match once
    /// lower-cased, e.g. "EditInt" and "editint", and Activator throws for a class with no
    /// parameterless constructor; either failure surfaces as a TypeInitializationException on first
    /// access.
    /// </summary>
    static CellDataConverters()
    {
      var baseType = typeof(ICellDataConverter);
      Converters = Assembly.GetExecutingAssembly().GetTypes()
        .Where(t => t.IsClass && !t.IsAbstract && baseType.IsAssignableFrom(t))
        .Select(t => (ICellDataConverter)Activator.CreateInstance(t))
        .ToDictionary(dataConverter => dataConverter.Name.ToLower());
    }
  }

  public class EditFunctionDataConverters
  {
    public class EditIntDataConverter : LegacyCellDataConverter<int>
    {
      public EditIntDataConverter() : base( "EditInt" ) { }


      protected override int ReadInternal( BinaryReader reader )
      {
        // Reads eight bytes: the first Int32 is discarded and the second is the value.
        reader.ReadInt32();
        return reader.ReadInt32();
      }

      protected override int ReadLegacyDataStringInternal( string legacyDataString )
      {
        // Parses the eight hex digits as a 32-bit value, so "0000002A" gives 42 and "FFFFFFFF"
        // wraps to -1.
        return Convert.ToInt32( legacyDataString, 16 );
      }
    }

    public class EditFloatDataConverter : LegacyCellDataConverter<float>
    {
      public EditFloatDataConverter() : base( "EditFloat" ) { }

      protected override float ReadInternal( BinaryReader reader )
      {
        reader.ReadInt32();
        return reader.ReadSingle();
      }

      protected override float ReadLegacyDataStringInternal( string legacyDataString )
      {
        // Reinterprets the parsed Int32's bits as a float rather than converting the number, so
        // the integer 42 becomes a tiny denormal float, not 42.0. Both BitConverter calls use the
        // machine's byte order, so they cancel out.
        byte[] bytes = BitConverter.GetBytes( Convert.ToInt32( legacyDataString, 16 ) );
        return BitConverter.ToSingle( bytes, 0 );
      }
    }

    public class EditStringDataConverter : LegacyCellDataConverter<string>
    {
      public EditStringDataConverter() : base( "EditString" ) { }

      protected override string ReadInternal( BinaryReader reader )
      {
        // Skips 36 bytes before the text, and the string then runs to the first zero character.
        reader.BaseStream.Position += 36;
        return ReadUTF8String( reader );
      }

      protected override string ReadLegacyDataStringInternal( string legacyDataString )
      {
        return string.Empty;
      }

      /// <summary>
      /// Reads characters through the reader's encoding until a NUL, which is consumed but not
      /// kept; reaching the end of the stream first throws EndOfStreamException.
      /// </summary>
      private static string ReadUTF8String( BinaryReader reader )
      {
        var sb = new StringBuilder();
        while( true )
        {
          var c = reader.ReadChar();
          if( c == '\0' )
            break;
          sb.Append( c );
        }

        return sb.ToString();
      }
    }

    public class EditLineDataConverter : CellDataConverter<string>
    {
      public EditLineDataConverter() : base( "EditLine" ) { }


      protected override string ReadInternal( BinaryReader reader )
      {
        // Interpolation holes are evaluated left to right, so the four floats are read in stream
        // order into two coordinate pairs.
        return $"({reader.ReadSingle()}, {reader.ReadSingle()}), ({reader.ReadSingle()}, {reader.ReadSingle()})";
      }
    }

    public class EditRegionDataConverter : CellDataConverter<string>
    {
      public EditRegionDataConverter() : base( "EditRegion" ) { }


      protected override string ReadInternal( BinaryReader reader )
      {
        var x = reader.ReadSingle();
        var y = reader.ReadSingle();
        // The third and fourth floats are added to x and y, so x=10, y=20, then 5 and 6 give "(10,
        // 20), (15, 26)". Two more floats and an Int32 follow, read in the order of the holes, and
        // the numbers are formatted with the current culture.
        return $"({x}, {y}), ({x + reader.ReadSingle()}, {y + reader.ReadSingle()}): Θ {reader.ReadSingle()}, Φ {reader.ReadSingle()}, | {reader.ReadInt32()}";
      }
    }

    public class EditCircleDataConverter : CellDataConverter<string>
    {
      public EditCircleDataConverter() : base( "EditCircle" ) { }


      protected override string ReadInternal( BinaryReader reader )
      {
        // Two floats, then an Int32, twelve bytes in all.
        return $"({reader.ReadSingle()}, {reader.ReadSingle()}) r {reader.ReadInt32()}";
      }
    }

    public class EditPointDataConverter : CellDataConverter<PointF>
    {
      public EditPointDataConverter() : base( "EditPoint" ) { }
      protected override PointF ReadInternal( BinaryReader reader )
      {
        return new PointF( reader.ReadSingle(), reader.ReadSingle() );
      }
    }

    public class EditPolygonDataConverter : CellDataConverter<ICollection<PointF>>
    {
      public EditPolygonDataConverter() : base( "EditPolygon" ) { }


      protected override ICollection<PointF> ReadInternal( BinaryReader reader )
      {
        var size = reader.ReadInt32();
        // Each point takes two 4-byte floats, so size is capped at the remaining bytes divided by
        // 8. With 40 bytes left, at most 5 points are accepted, and a negative or larger count
        // throws before the array is allocated.
        if( size < 0 || size > ( reader.BaseStream.Length - reader.BaseStream.Position ) / 8 )
          throw new JobLoadException( $"Invalid polygon size {size}" );
        var polygon = new PointF[size];
        for( var i = 0; i < size; i++ )
        {
          polygon[i] = new PointF( reader.ReadSingle(), reader.ReadSingle() );
        }

        return polygon;
      }
    }
  }

  public class SelectionFunctionDataConverters
  {
    public class CheckBoxDataConverter : CellDataConverter<bool>
    {
      public CheckBoxDataConverter() : base( "CheckBox" ) { }



      protected override bool ReadInternal( BinaryReader reader )
      {
        // Only exactly 1 reads as true; 0, 2 or -1 all give false.
        return reader.ReadInt32() == 1;
      }
    }

    public class StatusLightDataConverter : CellDataConverter<int>
    {
      public StatusLightDataConverter() : base( "StatusLight" ) { }



      protected override int ReadInternal( BinaryReader reader )
      {
        return reader.ReadInt32();
      }
    }

    public class ButtonDataConverter : CellDataConverter<bool>
    {
      public ButtonDataConverter() : base( "Button" ) { }



      protected override bool ReadInternal( BinaryReader reader )
      {
        // As with CheckBox, any value other than 1 gives false.
        return reader.ReadInt32() == 1;
      }
    }

    public class ListBoxDataConverter : CellDataConverter<int>
    {
      public ListBoxDataConverter() : base( "ListBox" ) { }



      protected override int ReadInternal( BinaryReader reader )
      {
        return reader.ReadInt32();
      }
    }

    public class StatusDataConverter : CellDataConverter<string>
    {
      public StatusDataConverter() : base( "Status" ) { }



      protected override string ReadInternal( BinaryReader reader )
      {
        // An index of -1 returns at once without reading the entries that would otherwise follow,
        // leaving the reader just after the index.
        var index = reader.ReadInt32();
        if( index == -1 )
          return string.Empty;
        var statusPass = new string[3];
        for( var i = 0; i < 3; i++ )
        {
          // Each entry is a byte length followed by text. The position is reset to the entry's end
          // after reading, so the next entry starts correctly even if the NUL came early or the
          // text ran on. A zero length reads nothing and stores an empty string.
          var length = reader.ReadInt32();
          var endOfStatus = reader.BaseStream.Position + length;
          statusPass[i] = length == 0 ? string.Empty : ReadUTF8String( reader );
          reader.BaseStream.Position = endOfStatus;
        }

        // All three entries are read first so the reader ends after the last one, and the index
        // then picks which text is returned.
        return statusPass[index];
      }

      private static string ReadUTF8String( BinaryReader reader )
      {
        var sb = new StringBuilder();
        while( true )
        {
          var c = reader.ReadChar();
          if( c == '\0' )
            break;
          sb.Append( c );
        }

        return sb.ToString();
      }
    }
  }
}
