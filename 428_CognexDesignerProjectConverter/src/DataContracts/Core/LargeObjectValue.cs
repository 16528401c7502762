/*
 * Holds the binary payload of a large object either in memory or in a temporary file, chosen by a
 * 2 MiB (2097152-byte) threshold. The constructor and the Data64 setter choose the storage, while
 * Data64's getter, ToByteArray and Serialize read whichever one is present. ReleaseData, run by
 * Dispose and before each Data64 assignment, drops the buffer and deletes the file. Each
 * constructed instance gets a new random Guid string as its Path.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;
using Cognex.Designer.ProjectConverter.Core;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core
{
  [DataContract(Name = "LargeObjectValue")]
  public class LargeObjectValue : IDisposable
  {
    private const long MaxEmbeddedSize = 2097152L;

    private string _tempFilePath;

    private byte[] _data;

    private string _path;

    private string _dataType;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LargeObjectValue(string dataType, Stream source)
    {
      long value;
      // Embedding needs a known length of at most the threshold: a 2,000,000-byte stream is
      // buffered, while a 3,000,000-byte or unknown-length stream goes to a temp file.
      if (source.TryGetLength(out value) && value <= MaxEmbeddedSize)
      {
        this._data = new byte[value];
        int offset = 0;
        // Read may return fewer bytes than asked, so the loop resumes at offset until value bytes
        // have arrived or the stream reports its end.
        while (offset < value)
        {
          int read = source.Read(this._data, offset, (int) value - offset);
          if (read <= 0)
            break;
          offset += read;
        }
      }
      else
      {
        this._tempFilePath = System.IO.Path.GetTempFileName();

        using (var stream = File.OpenWrite(this._tempFilePath))
          source.CopyTo(stream);
      }

      this.DataType = dataType;
      this.Path = Guid.NewGuid().ToString();
    }

    public string Path
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this._path; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set { this._path = value; }
    }

    [DataMember]
    public string DataType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this._dataType; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set { this._dataType = value; }
    }

    [DataMember]
    public string Data64
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Convert.ToBase64String(this.ToByteArray()); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this.FromByteArray(Convert.FromBase64String(value)); }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    byte[] ToByteArray()
    {
      // Returns the embedded buffer itself when present; otherwise it reads the whole temp file
      // into a new array.
      return this._data ?? File.ReadAllBytes(this._tempFilePath);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void FromByteArray(byte[] value)
    {
      this.ReleaseData();

      // Same 2 MiB rule as the constructor, applied to the decoded length.
      if (value.Length <= MaxEmbeddedSize)
      {
        this._data = new byte[value.Length];
        Buffer.BlockCopy(value, 0, this._data, 0, value.Length);
      }
      else
      {
        this._tempFilePath = System.IO.Path.GetTempFileName();
        File.WriteAllBytes(this._tempFilePath, value);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Serialize(Stream destination)
    {
      // Construction and Data64 assignment always set one of the two stores, so having neither
      // means Dispose has already released the data.
      if (this._tempFilePath == null)
      {
        if (this._data == null)
          throw new ObjectDisposedException(
            "The value containing this image is mo longer valid and the image data cannot be serialized.");
        destination.Write(this._data, 0, this._data.Length);
      }
      else
        using (var source = File.OpenRead(this._tempFilePath))
          source.CopyTo(destination);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void Dispose(bool disposing)
    {
      this.ReleaseData();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ReleaseData()
    {
      this._data = null;
      // Exchange hands the path to only one caller, so concurrent releases delete the file at most
      // once; any delete failure is swallowed.
      var temp = Interlocked.Exchange(ref this._tempFilePath, null);
      if (temp != null)
        try
        {
          File.Delete(temp);
        }
        catch
        {
          // ignored
        }
    }
  }
}
