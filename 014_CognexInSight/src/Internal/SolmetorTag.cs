using System;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Base class for all SOLMETOR tags.
  /// </summary>
  [Serializable]
  [ComVisible(false)]
  public abstract class SolmetorTag : SolmetorDictionary
  {
    internal static readonly TraceSwitch TraceSwitch = new TraceSwitch("SolmetorTag", "Trace Level");

    /// <summary>
    /// Constructor.
    /// </summary>
    protected SolmetorTag()
    {
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="other">Tag to copy.</param>
    protected SolmetorTag(SolmetorTag other)
      : base(other)
    {
    }

    /// <summary>
    /// Read a tag from a byte array.
    /// </summary>
    /// <param name="bytes">Byte array containing tag</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected SolmetorTag(byte[] bytes)
    {
      // Data of 4 bytes or fewer is ignored and leaves the tag empty.
      if (bytes != null && bytes.Length > 4)
      {
        MemoryStream stream = new MemoryStream(bytes, 0, bytes.Length, false, true);
        int ident = stream.ReadByte();
        // Data with a different identifier byte is ignored and the tag stays empty.
        if (ident == this.Identifier)
        {
          base.ReadValues(new SolmetorTagReader(stream));
        }
      }
    }

    /// <summary>
    /// Write the tag to a byte array.
    /// </summary>
    /// <param name="length">Output array length. WIll be 
    /// less than byte array length.</param>
    /// <returns>Byte array containing tag.</returns>
    public byte[] GetBytes(out int length)
    {
      // An empty tag writes nothing and returns null with a length of 0.
      if (Count == 0)
      {
        length = 0;
        return null;
      }

      MemoryStream stream = new MemoryStream();
      stream.WriteByte(Identifier);
      SolmetorTagWriter writer = new SolmetorTagWriter(stream);

      ((ISolmetorTagData)this).Write(writer);

      // A zero byte ends the tag data.
      writer.BinaryWriter.Write((byte)0);
      writer.BinaryWriter.Flush();

      // Only the identifier and terminator (2 bytes) counts as no data.
      if (stream.Position > 2)
      {
        length = (int)stream.Position;
        // Returns the stream's internal buffer, which can be longer than the data; only the first
        // length bytes are valid.
        return stream.GetBuffer();
      }

      length = 0;
      return null;
    }

    /// <summary> 
    /// Get the unique identifier for this tag. The identifier is a single, unique byte, value
    /// for each data type used in a tag. </summary>
    protected internal abstract byte Identifier { get; }
  } // class
} // namespace
