/*
 * Sends the value on the Input pin to a connected communication device, as text encoded with the
 * chosen Encoding or as a raw byte array. ExecuteSequence checks that a device is selected and
 * connected and that the input is not null, throwing InvalidOperationException otherwise. It then
 * chooses the send call by DataType and turns a false result from the device into an exception.
 * The encoding is persisted through its code page, with a fallback to UTF-8.
 */
using System;
using System.Linq.Expressions;
using System.Text;
using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Communications.Internal.Blocks.Communication;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Internal.Blocks.Data
{
  [Category(typeof(Resources), "CommunicationCOMAndTCPIP")]
  [DisplayName(typeof(Resources), "SendData")]
  [FixedPinConfiguration]
  [Description(typeof(Resources), "SendingAByteArrayOrAStringViaTCPIPOrCOMProtocol")]
  [TypeName("SendDataBlock")]
  public partial class SendDataBlock : SendDataBlockBase
  {
    [BlockProperty]
    [Category(typeof (Resources), "Common")]
    [DisplayName(typeof (Resources), "Encoding")]
    [Order(3)]
    public Encoding Encoding
    {
      get
      {
        return this.encoding;
      }

      set
      {
        if (object.Equals((Object) this.encoding, (Object) value))
          return;
        this.encoding = value;
        this.OnPropertyChanged((Expression<Func<Object>>) (() => this.Encoding));
      }
    }

    [Saved]
    public int EncodingCodePage
    {
      get
      {
        return this.Encoding.CodePage;
      }

      set
      {
        try
        {
          // With replacement fallbacks, characters the code page cannot represent are sent as
          // substitution characters instead of making the send throw.
          this.Encoding = Encoding.GetEncoding(value, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
        }
        catch
        {
          SendDataBlock.logger.Error(string.Format(Resources.NoEncodingForCodePage, (object) value));
          // An unresolvable code page is logged and replaced by UTF-8, so the block always ends up
          // with an encoding.
          this.Encoding = Encoding.UTF8;
        }
      }
    }

    protected override void ExecuteSequence()
    {
      if (this.Device == null)
        throw new InvalidOperationException(Resources.NoDeviceSelected);
      if (!((ICommunicationDevice) this.Device).IsConnected)
        throw new InvalidOperationException(Resources.DeviceIsNotConnected);
      object obj = this.Inputs[Resources.Input].Value;
      if (obj == null)
        throw new InvalidOperationException(Resources.NoCommandProvided);
      // The flag stays false for a DataType other than Text or Binary, so such a type also ends in
      // the sending-failure exception.
      bool flag = false;
      if (this.DataType == MessageType.Text)
      {
        // The input must already be a string here, or a byte array in the Binary branch; another
        // type makes the cast throw InvalidCastException.
        flag = ((ICommunicationDevice) this.Device).SendText((string) obj, this.Encoding);
      }
      else if (this.DataType == MessageType.Binary)
      {
        flag = ((ICommunicationDevice) this.Device).SendData((byte[]) obj);
      }
      if (flag)
        return;
      throw new InvalidOperationException("Sending Failure.");
    }
  }
}
