using System;
namespace Cognex.InSight.Internal
{
  using System.Runtime.InteropServices;
  using System.IO;
  using Cognex.InSight;
  using Cognex.InSight.Extensions;

  using Cognex.Telvaren.Imaging;

  /// <summary>
  /// A class to receive an image request.
  /// </summary>
  [ComVisible(false)]
  sealed class SolmetorImageTransferState : IDisposable
  {
    /// <summary>
    /// Only messages of this type are treated as image segments.
    /// </summary>
    private readonly IspMsgType mImageMsgType;
    private readonly SolmetorInSightLanguage mLanguage;
    private readonly ImageConfig mImageConfig = new ImageConfig();

    /// <summary>
    /// Initializes a new instance of the <see cref="SolmetorImageTransferState"/> class.
    /// </summary>
    /// <param name="imageMsgType">The ISP message type of the ISP data containing the image.</param>
    /// <param name="language">The language the image requester is in.</param>
    public SolmetorImageTransferState(IspMsgType imageMsgType, 
        SolmetorInSightLanguage language)
    {
      mImageMsgType = imageMsgType;
      mLanguage = language;
    }

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    public void Dispose()
    {
      if (Image != null)
      {
        Image.Dispose();
        Image = null;
      }
    }

    /// <summary>
    /// Gets the image.
    /// </summary>
    public SolmetorImage Image
    {
      get;
      private set;
    }

    /// <summary>
    /// Detaches the image from this object and returns it.
    /// </summary>
    /// <returns>The image that this object has gathered.</returns>
    public SolmetorImage DetachImage()
    {
      var image = Image;
      Image = null;
      return image;
    }

    /// <summary>
    /// Handles an inbound ImageConfig message.
    /// </summary>
    public void HandleImageMessage(IspReader br, SolmetorSheetContext context)
    {
      // Segments that fail to parse are ignored and leave the partial image as it is.
      if (mImageConfig.ReadBinary(br,
                                  ImageConfig.Format.Image1))
      {
        // Segment 0 begins a new image; the previous partial image is disposed.
        if (mImageConfig.segmentID == 0)
        {
          Dispose();
        }

        // A stray later segment with no image still gets a fresh image to append into.
        if (Image == null)
        {
          Image = new SolmetorImage();
        }

        if (mImageConfig.segmentID == 0)
        {
          // Only the first segment carries what initializes the image; later segments just add
          // data.
          Image.InitializeFromFirstPacket(mImageConfig, default(TelvarenImageConfiguration), context);
        }

        Image.NewPacket(mImageConfig,
                        br);
      }
    }

    /// <summary>
    /// Handle a result sheet message.
    /// </summary>
    public void HandleMessage(object sender,
                              IspMessageEventArgs args)
    {
      if (args.Type == mImageMsgType &&
          args.MessageBytes != null)
      {
        // Read-only stream over the whole message with a publicly visible buffer.
        using (var stream = new MemoryStream(args.MessageBytes,
                                             0,
                                             args.MessageBytes.Length,
                                             false,
                                             true))
        using (var reader = new IspReader(stream,
                                          mLanguage))
        {
          HandleImageMessage(reader, SolmetorSheetContext.SingleSheetContext);
        }
      }
    }
  }
}
