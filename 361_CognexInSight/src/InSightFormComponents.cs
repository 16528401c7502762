/*
 * Declares two interfaces: IPlayImage takes a Bitmap with an optional name, and IRecordImage
 * fetches images by URL in a chosen format and raises ResultsChanged.
 */
using System;
using System.Drawing;
using Cognex.InSight.Remoting.Serialization;
using Newtonsoft.Json.Linq;

namespace Cognex.InSight
{
    public interface IPlayImage
    {
        bool CanPlayImage { get; }
        void PlayImage(Bitmap bmp, string imageName = null);
    }

    public interface IRecordImage
    {
        bool IsConnected { get; }
        string SheetId { get; }
        string GetPrimaryImageUrl();
        Bitmap GetImage(string imageUrl, CogSocketImageFormat imageFormat);
        event EventHandler ResultsChanged;
    }
}
