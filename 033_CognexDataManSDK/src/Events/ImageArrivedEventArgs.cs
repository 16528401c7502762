namespace Cognex.DataMan.SDK.Events
{
  using System.Drawing;

  /// <summary>
  /// Provides notification of an ImageArrived event.  
  /// </summary>
  public class ImageArrivedEventArgs : System.EventArgs
  {
    private string _id;
    /// <summary>
    /// The image object is kept as passed in, and this class never disposes it.
    /// </summary>
    private Image _image;
    /// <summary>
    /// This flag is false when the system sent the image without a request from the host.
    /// </summary>
    private bool _requested;
    /// <summary>
    /// ID of the image that has arrived from a DataMan system. 
    /// </summary>
    public string Id
    {
      get
      {
        return _id;
      }
    }
    /// <summary>
    /// Live image or image that has arrived from a DataMan system. 
    /// </summary>
    public Image Image
    {
      get
      {
        return _image;
      }
    }
    /// <summary>
    /// ``true`` if image was requested, else ``false`` if image wasn't requested but the DataMan
    /// system sent it anyway.
    /// </summary>
    public bool Requested
    {
      get
      {
        return _requested;
      }
    }

    /// <summary>
    /// Constructs an instance of the ImageArrivedEventArgs class.
    /// </summary>
    public ImageArrivedEventArgs(string id, Image img, bool requested)
    {
      _id = id;
      _image = img;
      _requested = requested;
    }
  }
}
