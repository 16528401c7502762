/*
 * Sends the value on the Data input to a connected communication device when the sequence runs.
 * ExecuteSequence checks that the device exists and is connected and that the input is not null.
 * It then turns the input into bytes according to DataType and passes them to the device, throwing
 * InvalidOperationException when any of these steps fails. Text is encoded with the Encoding
 * property, which is persisted through its code page number.
 */
using System;
using System.Linq.Expressions;
using System.Text;
using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Communications.Internal.Blocks.Communication;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Internal.Blocks.Data;

[TypeName("SendDataBlock")]
[Cognex.Designer.Core.Description(typeof (Resources), "SendingAByteArrayOrAStringViaTCPIPOrCOMProtocol")]
[Category(typeof (Resources), "CommunicationCOMAndTCPIP")]
[DisplayName(typeof (Resources), "SendData")]
[FixedPinConfiguration]
public class SendDataBlock : SendDataBlockBase
{
  private readonly ILogger _logger;
  private Encoding _encoding;

  public SendDataBlock(IRegister register)
    : base(register)
  {
    this._logger = LogManager.GetLogger(typeof (SendDataBlock));
    this._encoding = Encoding.UTF8;
  }

  [DisplayName(typeof (Resources), "Encoding")]
  [Order(3)]
  [Category(typeof (Resources), "Common")]
  [BlockProperty(default (ConfigurationOption), default (ConfigurationOption))]
  public Encoding Encoding
  {
    get => this._encoding;
    set
    {
      // Assigning the same encoding again raises no change notification.
      if (object.Equals((object) this._encoding, (object) value))
        return;
      this._encoding = value;
      this.OnPropertyChanged((Expression<Func<object>>) (() => (object) this.Encoding));
    }
  }

  /// <summary>
  /// This persists Encoding as its code page. The setter uses replacement fallbacks, so characters
  /// the code page cannot represent are encoded as replacement characters instead of throwing.
  /// </summary>
  [Saved]
  public int EncodingCodePage
  {
    get => this.Encoding.CodePage;
    set
    {
      try
      {
        this.Encoding = Encoding.GetEncoding(value, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
      }
      catch
      {
        // An invalid code page is logged and falls back to UTF-8 instead of failing.
        this._logger.Error(string.Format(Resources.InvalidCodepageFormatString, (object) value));
        this.Encoding = Encoding.UTF8;
      }
    }
  }

  protected override void ExecuteSequence()
  {
    ICommunicationDevice device = this.Device;
    if (device == null)
      throw new InvalidOperationException(Resources.DeviceNotFoundErrorMessage);
    if (!device.IsConnected)
      throw new InvalidOperationException(Resources.DeviceNotOpenForCommunication);
    object obj = this.Inputs[Resources.Data].Value;
    if (obj == null)
      throw new InvalidOperationException(Resources.ParameterNotSetErrorMessage);
    byte[] bytes;
    switch (this.DataType)
    {
      case MessageType.Binary:
        // Binary mode expects the input to already be a byte array, and any other type makes this
        // cast throw InvalidCastException.
        bytes = (byte[]) obj;
        break;
      case MessageType.Text:
        // Text mode accepts any object through ToString. For example, the string "AB" under UTF-8
        // becomes the two bytes 0x41 0x42.
        string str = obj.ToString();
        bytes = this.Encoding.GetBytes(str);
        break;
      default:
        throw new InvalidOperationException(Resources.InvalidCommunicationType);
    }
    // A false result from the device is turned into an exception, so the sequence treats the send
    // as failed.
    if (!device.SendData(bytes))
      throw new InvalidOperationException(Resources.FailSendMessageErrorMessage);
  }
}
