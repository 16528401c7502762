/*
 * Reads data from a connected communication device when the sequence runs and puts it on the Data
 * output, either as raw bytes or as text decoded with the configured encoding. ExecuteSequence
 * first checks the device and then chooses by RunMode. Manual reads whatever is buffered now, and
 * WaitUntilReceive can wait up to Timeout milliseconds for data. Both paths end in
 * HandleAvailableData, which decides how much to consume and converts the bytes. The encoding is
 * persisted through its code page number.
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

[FixedPinConfiguration]
[Category(typeof (Resources), "CommunicationCOMAndTCPIP")]
[Cognex.Designer.Core.Description(typeof (Resources), "ReceiveByteArrayOrStringViaTCPIPOrCOMProtocol")]
[TypeName("ReceiveDataBlock")]
[DisplayName(typeof (Resources), "ReceiveData")]
public class ReceiveDataBlock : ReceiveDataBlockBase
{
  private readonly ILogger _logger;
  private Encoding _encoding;

  public ReceiveDataBlock(IRegister register)
    : base(register)
  {
    this._logger = LogManager.GetLogger(typeof (ReceiveDataBlock));
    this._encoding = Encoding.UTF8;
  }

  [DisplayName(typeof (Resources), "Encoding")]
  [BlockProperty(default (ConfigurationOption), default (ConfigurationOption))]
  [Category(typeof (Resources), "Common")]
  [Order(3)]
  public Encoding Encoding
  {
    get => this._encoding;
    set
    {
      // Assigning the same encoding again raises no change notification, so listeners hear only
      // about real changes.
      if (object.Equals((object) this._encoding, (object) value))
        return;
      this._encoding = value;
      this.OnPropertyChanged((Expression<Func<object>>) (() => (object) this.Encoding));
    }
  }

  /// <summary>
  /// This is the persisted form of Encoding, for example 65001 for UTF-8. The setter rebuilds the
  /// encoding with replacement fallbacks, so bytes it cannot map decode to replacement characters
  /// instead of throwing.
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
        // An unknown or unsupported code page is logged and replaced by UTF-8, so loading does not
        // fail.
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
    if (this.RunMode == ReceiveBlockRunMode.Manual)
      this.Outputs[Resources.Data].Value = this.HandleAvailableData(device);
    else
    {
      // Any other run mode leaves the Data output unchanged.
      if (this.RunMode != ReceiveBlockRunMode.WaitUntilReceive)
        return;
      // Timeout is read as milliseconds, so a value of 2000 becomes a two second wait.
      this.Outputs[Resources.Data].Value = this.HandleWaitUntilData(device, TimeSpan.FromMilliseconds((double) this.Timeout));
    }
  }

  private object HandleAvailableData(ICommunicationDevice device)
  {
    byte[] bytes;
    switch (this.ConsumeType)
    {
      case ConsumeType.Oldest:
        bytes = (byte[]) device.ReadOldestBuffer();
        break;
      case ConsumeType.All:
        bytes = (byte[]) device.ReadAllData();
        break;
      // Unrecognised consume types fall back to reading the oldest buffer.
      default:
        bytes = (byte[]) device.ReadOldestBuffer();
        break;
    }
    return this.DataType == MessageType.Text ? (object) this.Encoding.GetString(bytes) : (object) bytes;
  }

  private object HandleWaitUntilData(ICommunicationDevice device, TimeSpan timeout)
  {
    object obj = (object) null;
    if (device.HasBufferedData)
    {
      obj = this.HandleAvailableData(device);
      return obj;
    }
    // The event is reset and buffered data is checked again before waiting. Data that arrived just
    // before the reset is then read at once instead of waiting out the timeout.
    this.DataReceivedEvent.Reset();
    if (!device.HasBufferedData && !this.DataReceivedEvent.WaitOne(timeout))
      return obj;
    obj = this.HandleAvailableData(device);
    return obj;
  }
}
