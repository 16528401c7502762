/*
 * Records VisionPro images into a Cognex image database file, optionally downscaled first.
 * RecordValue reuses one CDB file object, opening it on each call in Append mode when the target
 * file exists, so repeated calls collect images in one database, and closing it afterward; remote
 * recording is refused.
 */
using System;
using Cognex.Designer.Core;
using Cognex.VisionPro;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.VisionPro.ImageFile;

namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
  [DisplayName("Image - Cognex Image Database (*.CDB)")]
  internal class CogImageCdbRecorder : ImageRecorder, IDownscaleImageRecorder, IImageRecorder
  {
    private readonly CogImageFileCDB cdbFile;
    private int downscalePercent;

    public CogImageCdbRecorder()
    {
      this.cdbFile = new CogImageFileCDB();
    }

    public int DownscalePercent
    {
      get
      {
        return this.downscalePercent;
      }
      set
      {
        this.downscalePercent = value;
      }
    }

    protected override string GetExtension()
    {
      return dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11660);
    }

    protected override Type GetRecordType()
    {
      return typeof (ICogImage);
    }

    protected override void RecordValue(object image, string filePath)
    {
      ICogImage cogImage = (ICogImage) image;
      // Only a positive percentage triggers downscaling; zero or negative values record the image
      // at its original size.
      if (this.DownscalePercent > 0)
        cogImage = ImageRecordingUtilities.DownscaleImage(cogImage, this.DownscalePercent);
      this.cdbFile.Open(filePath, System.IO.File.Exists(filePath) ? CogImageFileModeConstants.Append : CogImageFileModeConstants.Write);
      try
      {
        this.cdbFile.Append(cogImage);
      }
      finally
      {
        // Closing in finally releases the file even when Append throws; if Open itself throws,
        // Close is not reached.
        this.cdbFile.Close();
      }
    }

    protected override void RecordValueToRemote(
      object image,
      IRemoteRecorder remoteRecorder,
      string remoteFilePath)
    {
      // Every remote request fails with InvalidOperationException whose message includes the
      // concrete runtime type name.
      throw new InvalidOperationException(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11672) + this.GetType().Name + dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(3296));
    }
  }
}
