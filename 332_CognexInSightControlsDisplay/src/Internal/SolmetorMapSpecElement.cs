/*
 * Describes one element of an input/output buffer layout: its offset, data type and size. An
 * element is built either by parsing a compact map spec such as "s20" (a type code plus an
 * optional trailing size) or from a data type with its default size. Static helpers translate
 * between the data types, their localized display names and the map spec type codes. The DataType
 * and Size setters keep the size in line with the type, letting only string types carry a custom
 * size.
 */
using Cognex.InSight;
using Cognex.InSight.Cell;
using System;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Contains all the properties that the communications setup segment needs to know about one element in the formatInputBuffer string.
  /// </summary>
  public class SolmetorMapSpecElement
  {
    // constructor to build the element from what we get back from the industrial device. the format is the same as the format used in the server
    // ie: "u" is an unsigned byte; a trailing number, as in "s20", gives the size of the element.
    public SolmetorMapSpecElement(int offset, string mapspec)
    {
      mOffset = offset;

      // After the loop i holds the count of trailing digits: for "s20" it is 2, for "~ul" it is 0.
      int i;
      // count the number of digits at the end of the string, so we can parse it into an int.
      for (i = 0; Char.IsDigit(mapspec[mapspec.Length - 1 - i]); i++) ;

      // The type code is what remains once the digits are stripped, e.g. "s" from "s20".
      string typepart = mapspec.Substring(0, mapspec.Length - i);

      // A leading "~" selects a byte-swapped type only for s and z; for the numeric codes it maps
      // to the same type as the plain code. A code not listed here leaves mDataType at its default
      // enum value.
      switch (typepart)
      {
        case "b":
          mDataType = FormatInputOutputBufferDataType.Bit;
          break;
        case "u":
        case "~u":
          mDataType = FormatInputOutputBufferDataType.UInt8;
          break;
        case "i":
        case "~i":
          mDataType = FormatInputOutputBufferDataType.Int8;
          break;
        case "ul":
        case "~ul":
          mDataType = FormatInputOutputBufferDataType.UInt16;
          break;
        case "il":
        case "~il":
          mDataType = FormatInputOutputBufferDataType.Int16;
          break;
        case "d":
        case "~d":
          mDataType = FormatInputOutputBufferDataType.Int32;
          break;
        case "uq":
        case "~uq":
          mDataType = FormatInputOutputBufferDataType.Int64;
          break;
        case "f":
        case "~f":
          mDataType = FormatInputOutputBufferDataType.Float32;
          break;
        case "s":
          mDataType = FormatInputOutputBufferDataType.String;
          break;
        case "~s":
          mDataType = FormatInputOutputBufferDataType.ByteSwappedString;
          break;
        case "z":
          mDataType = FormatInputOutputBufferDataType.StringWithLength;
          break;
        case "~z":
          mDataType = FormatInputOutputBufferDataType.ByteSwappedStringWithLength;
          break;
      }

      // o.k. we want to parse the int out of the numbers at the end of the string
      if (i > 0)
      {
        // An explicit size wins over the type default: "s20" gives a String element of size 20.
        mSize = Int32.Parse(mapspec.Substring(mapspec.Length - i, i));
      }
      else
      {
        // With no digits the size comes from the type, so "~ul" gives UInt16 with size 2.
        mSize = GetDefaultSize(mDataType);
      }

    }

    /// <summary>
    /// Builds an element at offset 0 with the default size for the given type.
    /// </summary>
    public SolmetorMapSpecElement(FormatInputOutputBufferDataType dataType)
    {
      mOffset = 0;
      mDataType = dataType;
      mSize = GetDefaultSize(mDataType);
    }

    public int Offset
    {
      get
      {
        return mOffset;
      }
    }

    public FormatInputOutputBufferDataType DataType
    {
      get
      {
        return mDataType;
      }
      set
      {
        // Assigning the current type does nothing, so it never resets a custom size.
        if (mDataType != value)
        {
          FormatInputOutputBufferDataType prevType = mDataType;
          mDataType = value;

          // Preserve the size when changing from one string type to another.
          bool wasString = prevType == FormatInputOutputBufferDataType.String ||
                           prevType == FormatInputOutputBufferDataType.ByteSwappedString ||
                           prevType == FormatInputOutputBufferDataType.StringWithLength ||
                           prevType == FormatInputOutputBufferDataType.ByteSwappedStringWithLength;
          bool isString = mDataType == FormatInputOutputBufferDataType.String ||
                          mDataType == FormatInputOutputBufferDataType.ByteSwappedString ||
                          mDataType == FormatInputOutputBufferDataType.StringWithLength ||
                          mDataType == FormatInputOutputBufferDataType.ByteSwappedStringWithLength;

          // Example: a String of size 20 switched to ByteSwappedString keeps 20; switched to Int16
          // it becomes 2, and switching back to String then gives 8.
          bool preserveSize = isString && wasString;

          if (!preserveSize)
          {
            // New type set the default size.
            mSize = GetDefaultSize(mDataType);
          }
        }
      }
    }

    public string DataTypeString
    {
      get
      {
        return GetDataTypeString(mDataType);
      }
    }

    public static string GetDataTypeString(FormatInputOutputBufferDataType dataType)
    {
      // Any type without a case below returns this empty string.
      string str = String.Empty;

      switch (dataType)
      {
        case FormatInputOutputBufferDataType.Bit:
          str = InSightDisplay.FormatInputBuffer_Bit;
          break;
        case FormatInputOutputBufferDataType.Int8:
          str = InSightDisplay.FormatInputBuffer_Int8;
          break;
        case FormatInputOutputBufferDataType.UInt8:
          str = InSightDisplay.FormatInputBuffer_UInt8;
          break;
        case FormatInputOutputBufferDataType.Int16:
          str = InSightDisplay.FormatInputBuffer_Int16;
          break;
        case FormatInputOutputBufferDataType.UInt16:
          str = InSightDisplay.FormatInputBuffer_UInt16;
          break;
        case FormatInputOutputBufferDataType.Int32:
          str = InSightDisplay.FormatInputBuffer_Int32;
          break;
        case FormatInputOutputBufferDataType.Int64:
          str = InSightDisplay.FormatInputBuffer_Int64;
          break;
        case FormatInputOutputBufferDataType.Float32:
          str = InSightDisplay.FormatInputBuffer_Float32;
          break;
        case FormatInputOutputBufferDataType.String:
          str = InSightDisplay.FormatInputBuffer_String;
          break;
        case FormatInputOutputBufferDataType.ByteSwappedString:
          str = InSightDisplay.FormatInputBuffer_ByteSwappedString;
          break;
        case FormatInputOutputBufferDataType.StringWithLength:
          str = InSightDisplay.FormatInputBuffer_StringWithLength;
          break;
        case FormatInputOutputBufferDataType.ByteSwappedStringWithLength:
          str = InSightDisplay.FormatInputBuffer_ByteSwappedStringWithLength;
          break;
      }

      return str;
    }

    /// <summary>
    /// Maps a display name back to a data type, accepting both the buffer type names and the cell
    /// type names for Integer, FloatingPoint and String.
    /// </summary>
    public static FormatInputOutputBufferDataType GetDataType(string dataTypeString)
    {
      // default value
      FormatInputOutputBufferDataType type = FormatInputOutputBufferDataType.Int32;
      // string.Equals here is ordinal and case-sensitive, so only exact names match; any other
      // text falls through to the Int32 default.
      if (dataTypeString.Equals(InSightDisplay.FormatInputBuffer_Bit))
      {
        type = FormatInputOutputBufferDataType.Bit;
      }
      else if (dataTypeString.Equals(InSightDisplay.FormatInputBuffer_Int8))
      {
        type = FormatInputOutputBufferDataType.Int8;
      }
      else if (dataTypeString.Equals(InSightDisplay.FormatInputBuffer_UInt8))
      {
        type = FormatInputOutputBufferDataType.UInt8;
      }
      else if (dataTypeString.Equals(InSightDisplay.FormatInputBuffer_Int16)
        || dataTypeString.Equals(SolmetorCell.GetDataTypeString(SolmetorCellDataType.Integer)))
      {
        // The cell Integer name is tested in this branch and again in the Int32 branch; since this
        // branch comes first, that name yields Int16.
        type = FormatInputOutputBufferDataType.Int16;
      }
      else if (dataTypeString.Equals(InSightDisplay.FormatInputBuffer_UInt16))
      {
        type = FormatInputOutputBufferDataType.UInt16;
      }
      else if (dataTypeString.Equals(InSightDisplay.FormatInputBuffer_Int32)
        || dataTypeString.Equals(SolmetorCell.GetDataTypeString(SolmetorCellDataType.Integer)))
      {
        type = FormatInputOutputBufferDataType.Int32;
      }
      else if (dataTypeString.Equals(InSightDisplay.FormatInputBuffer_Int64))
      {
        type = FormatInputOutputBufferDataType.Int64;
      }
      else if (dataTypeString.Equals(InSightDisplay.FormatInputBuffer_Float32)
        || dataTypeString.Equals(SolmetorCell.GetDataTypeString(SolmetorCellDataType.FloatingPoint)))
      {
        type = FormatInputOutputBufferDataType.Float32;
      }
      else if (dataTypeString.Equals(InSightDisplay.FormatInputBuffer_String)
        || dataTypeString.Equals(SolmetorCell.GetDataTypeString(SolmetorCellDataType.String)))
      {
        type = FormatInputOutputBufferDataType.String;
      }
      else if (dataTypeString.Equals(InSightDisplay.FormatInputBuffer_ByteSwappedString))
      {
        type = FormatInputOutputBufferDataType.ByteSwappedString;
      }
      else if (dataTypeString.Equals(InSightDisplay.FormatInputBuffer_StringWithLength))
      {
        type = FormatInputOutputBufferDataType.StringWithLength;
      }
      else if (dataTypeString.Equals(InSightDisplay.FormatInputBuffer_ByteSwappedStringWithLength))
      {
        type = FormatInputOutputBufferDataType.ByteSwappedStringWithLength;
      }
      return type;
    }

    public static int GetDefaultSize(FormatInputOutputBufferDataType type)
    {
      // The initial 4 applies to any type not listed in the switch.
      int i = 4; // default is Int32 / Float32
      switch (type)
      {
        case FormatInputOutputBufferDataType.Bit:
        case FormatInputOutputBufferDataType.Int8:
        case FormatInputOutputBufferDataType.UInt8:
          i = 1;
          break;
        case FormatInputOutputBufferDataType.Int16:
        case FormatInputOutputBufferDataType.UInt16:
          i = 2;
          break;
        case FormatInputOutputBufferDataType.Int32:
        case FormatInputOutputBufferDataType.Float32:
          i = 4;
          break;
        case FormatInputOutputBufferDataType.Int64:
        case FormatInputOutputBufferDataType.String:
        case FormatInputOutputBufferDataType.ByteSwappedString:
        case FormatInputOutputBufferDataType.StringWithLength:
        case FormatInputOutputBufferDataType.ByteSwappedStringWithLength:
          // Int64 and every string type default to 8 bytes; string types can be resized afterwards
          // through Size.
          i = 8;
          break;
      }

      return i;
    }

    /// <summary>
    /// GetMapSpec indexes this array by the enum's numeric value, so each code is correct only if
    /// this order matches the enum's values. There are no "~" entries for the numeric types.
    /// </summary>
    static readonly string[] sMapSpec = new string[] { "b", "i", "u", "il", "ul", "d", "uq", "f", "s", "~s", "z", "~z" };
    // Returns the type part of the map spec for the given data type string.
    public static string GetMapSpec(string dataTypeStr)
    {
      // The display name goes through GetDataType first, so an unrecognised name yields the code
      // at Int32's index.
      return sMapSpec[(int)GetDataType(dataTypeStr)];
    }

    public int Size
    {
      get
      {
        return mSize;
      }
      set
      {
        // Only string types take a new size; for any other type the assignment is ignored and the
        // element keeps the size it already has.
        if (DataType == FormatInputOutputBufferDataType.String ||
            DataType == FormatInputOutputBufferDataType.ByteSwappedString ||
            DataType == FormatInputOutputBufferDataType.StringWithLength ||
            DataType == FormatInputOutputBufferDataType.ByteSwappedStringWithLength)
        {
          mSize = value;
        }
      }
    }

    /// <summary>
    /// The offset is fixed at construction; type and size change only through their setters.
    /// </summary>
    private readonly int mOffset;
    private FormatInputOutputBufferDataType mDataType;
    private int mSize;
  }

}
