/*
 * Records VisionPro images as PNG files, optionally downscaled first, either to a local path or to
 * a remote recorder. Local recording writes straight through the reusable PNG file object, always
 * in Write mode even when the file already exists. Remote recording writes the PNG to a temporary
 * file, streams that file's bytes to the remote recorder, checks the server response, and then
 * removes the temporary copy.
 */
using System;
using System.IO;
using Cognex.Designer.Core;
using Cognex.VisionPro;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.VisionPro.ImageFile;

namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
  [DisplayName("Image - Portable Network Graphics (*.PNG)")]
  internal class CogImagePNGRecorder : ImageRecorder, IDownscaleImageRecorder, IImageRecorder
  {
    private readonly CogImageFilePNG pngFile;
    private int downscalePercent;

    public CogImagePNGRecorder()
    {
      this.pngFile = new CogImageFilePNG();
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
      return dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11766);
    }

    protected override Type GetRecordType()
    {
      return typeof (ICogImage);
    }

    protected override void RecordValue(object image, string filePath)
    {
      ICogImage cogImage = (ICogImage) image;
      if (this.DownscalePercent > 0)
        cogImage = ImageRecordingUtilities.DownscaleImage(cogImage, this.DownscalePercent);
      this.pngFile.Open(filePath, CogImageFileModeConstants.Write);
      try
      {
        this.pngFile.Append(cogImage);
      }
      finally
      {
        this.pngFile.Close();
      }
    }

    protected override void RecordValueToRemote(
      object value,
      IRemoteRecorder remoteRecorder,
      string remoteFilePath)
    {
      // The temporary path keeps only the file-name part of the remote path, so a remote path of
      // dir/img.png is written as img.png in the system temp folder.
      string tempFilePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(remoteFilePath));
      ICogImage cogImage = (ICogImage) value;
      if (this.DownscalePercent > 0)
        cogImage = ImageRecordingUtilities.DownscaleImage(cogImage, this.DownscalePercent);
      try
      {
        this.pngFile.Open(tempFilePath, CogImageFileModeConstants.Write);
        try
        {
          this.pngFile.Append(cogImage);
        }
        finally
        {
          // The PNG must be closed here, before the copy below, so its data is finished before it
          // is read back.
          this.pngFile.Close();
        }
        using (Stream stream = remoteRecorder.OpenWriteStream(remoteFilePath))
        {
          using (FileStream fileStream = File.OpenRead(tempFilePath))
          {
            fileStream.CopyTo(stream);
          }
        }
        // Validation runs only after both using blocks have disposed their streams, so the remote
        // write stream is closed before the response is checked.
        remoteRecorder.ValidateServerResponse();
      }
      finally
      {
        // Deletion runs whether the upload and validation succeed or throw.
        File.Delete(tempFilePath);
      }
    }
  }
}
