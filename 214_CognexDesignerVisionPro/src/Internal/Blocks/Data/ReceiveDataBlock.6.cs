/*
 * Reads data from a connected communication device and puts it on the Output pin, either as raw
 * bytes or as text decoded with the chosen Encoding. ExecuteSequence first requires a selected and
 * connected device. It then either reads the buffered data at once (OneShot) or waits up to
 * Timeout milliseconds for the data-received event (WaitForData). Both paths end in
 * GetBufferedData, where ConsumeType decides how much is read and DataType decides whether it is
 * decoded. The encoding is persisted through its code page.
 */
using System;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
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
  [DisplayName(typeof(Resources), "ReceiveData")]
  [FixedPinConfiguration]
  [Description(typeof(Resources), "ReceiveByteArrayOrStringViaTCPIPOrCOMProtocol")]
  [TypeName("ReceiveDataBlock")]
  public partial class ReceiveDataBlock : ReceiveDataBlockBase
  {
    [BlockProperty]
    [DisplayName(typeof (Resources), "Encoding")]
    [Category(typeof (Resources), "Common")]
    [Order(3)]
    public Encoding Encoding
    {
      get
      {
        return this.encoding;
      }

      set
      {
        // The equality check keeps a reassignment of the same encoding from raising a change
        // notification.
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
          // Replacement fallbacks make bad bytes or unmappable characters come out as substitution
          // characters instead of throwing during conversion.
          this.Encoding = Encoding.GetEncoding(value, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
        }
        catch
        {
          // If the code page cannot be resolved, for example an unknown number, the failure is
          // logged and UTF-8 is used, so the block still has an encoding.
          ReceiveDataBlock.logger.Error(string.Format(Resources.NoEncodingForCodePage, (object) value));
          this.Encoding = Encoding.UTF8;
        }
      }
    }

    protected override void ExecuteSequence()
    {
      ICommunicationDevice device = (ICommunicationDevice) this.Device;
      if (device == null)
        throw new InvalidOperationException(Resources.NoDeviceSelected);
      if (!device.IsConnected)
        throw new InvalidOperationException(Resources.DeviceIsNotConnected);
      // A run mode other than these two leaves the Output value unchanged.
      if (this.RunMode == ReceiveBlockRunMode.OneShot)
        this.Outputs[Resources.Output].Value = this.GetBufferedData(device);
      else if (this.RunMode == ReceiveBlockRunMode.WaitForData)
        this.Outputs[Resources.Output].Value = this.TickImplementation(device, TimeSpan.FromMilliseconds((double) this.Timeout));
    }

    private object TickImplementation(ICommunicationDevice device, TimeSpan timeout)
    {
      if (device.HasBufferedData)
        return this.GetBufferedData(device);
      ((EventWaitHandle) this.DataReceivedEvent).Reset();
      // On timeout the block outputs null; a Timeout of 0 makes WaitOne return at once.
      if (!device.HasBufferedData && !this.DataReceivedEvent.WaitOne(timeout))
        return (object) null;
      return this.GetBufferedData(device);
    }

    private object GetBufferedData(ICommunicationDevice device)
    {
      // All drains everything buffered in one read; otherwise only the oldest buffer is taken and
      // the rest stays for later runs.
      byte[] dataByBehavior = this.ConsumeType == ConsumeType.All ? device.ReadAllData() : device.ReadOldestBuffer();
      if (this.DataType != MessageType.Text)
        return (object) dataByBehavior;
      else
        return (object) this.Encoding.GetString(dataByBehavior);
    }
  }
}
