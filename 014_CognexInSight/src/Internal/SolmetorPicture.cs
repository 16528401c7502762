/*
 * Represents a picture identified by a URI plus its raw encoded bytes, shared through a static
 * cache so that matching requests return the same live instance. Get(uri, data) searches the cache
 * under a lock and otherwise constructs; construction either keeps supplied bytes or downloads and
 * decodes the URI at once. The decoded Icon or Bitmap is built lazily by Picture on first use, and
 * its size is cached in mSize, which Size, GetPictureSize, GetDrawnBounds and Draw all depend on.
 * ISolmetorTagData.Write emits the URI, width, height and data tags that Get(SolmetorTagReader)
 * reads back.
 */
using System;
using System.Net;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace  Cognex.InSight.Internal
{
    using Internal.Resources;

    [ Serializable(), Guid("D0B38958-B093-46AF-8DCA-35F7B3EF855A") ]
    public partial class SolmetorPicture : ISolmetorTagData
    {
        /// <summary>
        /// Holds WeakReference entries, so the cache never keeps a picture alive; entries whose
        /// target was collected are removed lazily by SearchCache. Every search and add happens
        /// inside lock(mCache) in Get.
        /// </summary>
        [ NonSerialized() ]
        private static readonly ArrayList mCache = new ArrayList();

        private static readonly TraceSwitch mSwitch = new TraceSwitch("SolmetorPicture", "SolmetorPicture trace");

        /// <summary>
        /// These tag names are shared by Write and Get(SolmetorTagReader); changing one stops
        /// previously written data from being read back.
        /// </summary>
        private const string PictureUriKey = "URI";
        private const string PictureWidthKey = "W";
        private const string PictureHeightKey = "H";
        private const string PictureDataKey = "DATA";

        private byte[] mPictureData;
        private string mPictureUri;
        /// <summary>
        /// Lowercased URI used for cache lookup, Equals and GetHashCode, so "Logo.BMP" and
        /// "logo.bmp" count as the same picture.
        /// </summary>
        private string mUriLower;
        private Size mSize;

        /// <summary>
        /// The decoded object and its resolved flag are not serialized, so after deserialization
        /// the flag is false and Picture decodes again from mPictureData.
        /// </summary>
        [ NonSerialized() ]
        private object mPicture;
        [ NonSerialized() ]
        private bool mPictureResolved;

        /// <summary>
        /// A null uri throws here, and an empty one passes the search and throws in the
        /// constructor. A new picture with null data is downloaded while the lock is held, so other
        /// callers of Get wait for it.
        /// </summary>
        public static SolmetorPicture Get(string uri, byte[] data)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            lock (mCache)
            {
                // With null data any live picture with the same URI is reused, whatever bytes it
                // holds; with data the bytes must also match.
                SolmetorPicture picture = SearchCache(uri, data);

                if (picture != null)
                {
                    Debug.WriteLineIf(mSwitch.TraceInfo, "reused SolmetorPicture");
                    return picture;
                }

                // The constructor registers the instance in mCache, and doing this inside the lock
                // keeps search-then-add atomic, so two threads cannot create duplicates for the
                // same key.
                picture = new SolmetorPicture(uri, data);

                Debug.WriteLineIf(mSwitch.TraceInfo, "created SolmetorPicture");
                return picture;
            }
        }

        /// <summary>
        /// Only Image is accepted; it is re-encoded as BMP and given a URI built from a fixed
        /// prefix plus the lowercased format name, so every image converted here shares one URI and
        /// the cache tells them apart only by their bytes.
        /// </summary>
        public static SolmetorPicture Get(object picture)
        {
            if (picture == null)
            {
                 throw new ArgumentNullException(Strings.NL("picture"));
            }

            MemoryStream stream = new MemoryStream();
            string       uri;

            if (picture is Image)
            {
                Image image = (Image)picture;
                ImageFormat format = ImageFormat.Bmp;

                image.Save(stream, format);
                uri = Strings.NL("picture.") + format.ToString().ToLower();
            }
            else
            {
                throw new ArgumentException(Strings.NL("Unsupported picture type ") + picture.GetType().FullName,
                                            Strings.NL("picture"));
            }

            // Save leaves the position at the end, so it is reset to 0 before the single Read
            // copies the whole stream into an array of exactly its length.
            byte[] data = new byte[stream.Length];
            stream.Position = 0;
            stream.Read(data, 0, (int)stream.Length);

            return Get(uri, data);
        }

        /// <summary>
        /// Consumes name/value pairs until Next returns null; unknown names are ignored, and a null
        /// reader yields null, which SolmetorPictureCollection.ReadValues relies on to skip
        /// non-picture values.
        /// </summary>
        public static SolmetorPicture Get(SolmetorTagReader reader)
        {
            if (reader == null)
            {
                return null;
            }

            string uri = null;
            byte[] data = null;
            Size size = Size.Empty;

            for (;;)
            {
                object     value;
                string     name = reader.Next(out value);

                if (name == null)
                {
                    break;
                }

                switch (name)
                {
                    case PictureUriKey:
                        uri = value as string;
                        break;

                    case PictureDataKey:
                        data = value as byte[];
                        break;

                    case PictureWidthKey:
                        // The value is unboxed as int, so a value of any other type throws
                        // InvalidCastException here, outside the try below.
                        size.Width = (int)value;
                        break;

                    case PictureHeightKey:
                        size.Height = (int)value;
                        break;
                }
            }

            // Without a URI nothing can be built; any failure inside Get, such as a download
            // error, is swallowed and also ends in null.
            if (uri != null)
            {
                try
                {
                    SolmetorPicture pic = Get(uri, data);

                    // The stored size only fills an empty size, so a size already known from
                    // decoding, or held by a reused cached instance, wins over the serialized one.
                    if (pic.mSize.IsEmpty)
                    {
                        pic.mSize = size;
                    }

                    return pic;
                }
                catch
                {}
            }

            return null;
        }

        /// <summary>
        /// Caller must hold the lock on mCache. The walk runs backward so RemoveAt(i) does not
        /// shift entries not yet visited, and newer entries are checked first.
        /// </summary>
        private static SolmetorPicture SearchCache(string uri, byte[] data)
        {
            string targetLower = uri.ToLower();

            for (int i = mCache.Count - 1; i >= 0; i--)
            {
                WeakReference reference = (WeakReference)mCache[i];
                SolmetorPicture currPicture = (SolmetorPicture)reference.Target;

                if (currPicture != null)
                {
                    if (targetLower == currPicture.mUriLower)
                    {
                        if ((data == null) || DataEquals(currPicture.mPictureData, data))
                        {
                            return currPicture;
                        }
                    }
                }
                else
                {
                    mCache.RemoveAt(i);
                    Debug.WriteLineIf(mSwitch.TraceVerbose, "removed lost picture ref");
                }
            }

            return null;
        }

        /// <summary>
        /// With null data LoadPicture downloads and decodes at once; if it throws, the instance
        /// never reaches mCache.
        /// </summary>
        private SolmetorPicture(string uri, byte[] data)
        {
            if (uri == null || uri.Length == 0)
            {
                throw new ArgumentNullException("uri");
            }

            if (data == null)
            {
                LoadPicture(uri);
            }
            else
            {
                mPictureUri = uri;
                mUriLower = uri.ToLower();
                mPictureData = data;
            }

            // Registered only after initialization succeeds, so the cache only ever refers to
            // fully built pictures.
            mCache.Add(new WeakReference(this));
        }

        public string Uri
        {
            get
            {
                return mPictureUri;
            }
        }

        public byte[] Data
        {
            get
            {
                return mPictureData;
            }
        }

        /// <summary>
        /// Decodes at most once: the flag is set before the attempt, so a failed decode is not
        /// retried and Picture keeps returning null. The extension, compared in lower case, picks
        /// Icon for ".ico" and Bitmap for anything else.
        /// </summary>
        public object Picture
        {
            get
            {
                if (mPictureResolved == false)
                {
                    mPictureResolved = true;

                    if (mPicture == null)
                    {
                        try
                        {
                            if (mPictureData != null)
                            {
                                using (MemoryStream stream = new MemoryStream(mPictureData))
                                {
                                    string extension = Path.GetExtension(mPictureUri).ToLower();

                                    switch (extension)
                                    {
                                        case ".ico":
                                            mPicture = new Icon(stream);
                                            StorePictureSize();
                                            break;

                                        default:
                                            using (Image image = new Bitmap(stream))
                                            {
                                                // The stream-backed Bitmap is copied into a new
                                                // Bitmap, so the result no longer needs the memory
                                                // stream that the using block disposes.
                                                mPicture = new Bitmap(image);
                                            }
                                            StorePictureSize();
                                            break;
                                    }
                                }
                            }
                            else if (mPictureUri != null)
                            {
                                // With no bytes but a URI, the picture is downloaded again; any
                                // exception from decoding or downloading is swallowed.
                                LoadPicture(mPictureUri);
                            }
                        }
                        catch
                        {}
                    }
                }

                return mPicture;
            }
        }

        /// <summary>
        /// Requests the URI with default credentials and the system default proxy, and a 10 second
        /// timeout. The decoded object is cloned so the original can be disposed with the response.
        /// mPictureData is then filled from the response itself when it is seekable and readable;
        /// otherwise an image is re-encoded as BMP and an icon throws NotSupportedException.
        /// </summary>
        private void LoadPicture(string uri)
        {
            WebRequest webRequest = WebRequest.Create(uri);

            webRequest.Credentials = CredentialCache.DefaultCredentials;

            webRequest.Proxy = WebProxy.GetDefaultProxy();

            webRequest.Proxy.Credentials = CredentialCache.DefaultCredentials;
            webRequest.Timeout = 10000; //change from default 100 secs to avoid thread lockup

            using (WebResponse webResponse = webRequest.GetResponse())
            {
                Stream stream = webResponse.GetResponseStream();

                try
                {
                    string extension = Path.GetExtension(uri).ToLower();
                    switch (extension)
                    {
                        case ".ico":
                            using (Icon icon = new Icon(stream))
                            {
                                mPicture = icon.Clone();
                                StorePictureSize();
                            }
                            break;

                        default:
                            using (Image image = new Bitmap(stream))
                            {
                                mPicture = image.Clone();
                                StorePictureSize();
                            }
                            break;
                    }

                    // These fields are set only after a successful decode, so an exception above
                    // leaves them as they were.
                    mPictureResolved = true;
                    mPictureUri = uri;
                    mUriLower = uri.ToLower();

                    Stream pictureStream;

                    if (stream.CanSeek && stream.CanRead)
                    {
                        pictureStream = stream;
                    }
                    else
                    {
                        pictureStream = new MemoryStream();

                        if (mPicture is Icon)
                        {
                            throw new NotSupportedException(Strings.NL("Unable to load an icon from ") + uri);
                        }
                        else if (mPicture is Image)
                        {
                            Image image = (Image)mPicture;
                            image.Save(pictureStream, ImageFormat.Bmp);
                        }
                    }

                    mPictureData = new byte[pictureStream.Length];
                    pictureStream.Position = 0;
                    pictureStream.Read(mPictureData, 0, (int)pictureStream.Length);
                }
                finally
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// A Bitmap or an Icon gives its own size; anything else, including null after a failed
        /// decode, gives Size.Empty, which makes GetDrawnBounds return an empty rectangle.
        /// </summary>
        private void StorePictureSize()
        {
            if (mPicture is Bitmap)
            {
                mSize = ((Image)(Bitmap)mPicture).Size;
            }
            else if (mPicture is Icon)
            {
                mSize = ((Icon)mPicture).Size;
            }
            else
            {
                mSize = Size.Empty;
            }
        }

        /// <summary>
        /// Clipping to bounds cuts off a picture larger than the area. Images are stretched into
        /// ret, while DrawIcon only uses ret's corner and draws the icon at its own size. Drawing
        /// errors are logged and swallowed, the graphics state is restored in finally, and ret is
        /// returned either way.
        /// </summary>
        public Rectangle Draw(Graphics gr, Rectangle bounds, float scale)
        {
            Rectangle ret = GetDrawnBounds(bounds, scale);

            if (!ret.IsEmpty)
            {
                GraphicsState state = gr.Save();
                try
                {
                    gr.SetClip(bounds);

                    object picture = Picture;

                    if (picture is Image)
                    {
                        Image bitmap = (Image)picture;
                        Rectangle srcRect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                        gr.DrawImage((Image)picture, ret, srcRect, GraphicsUnit.Pixel);
                    }
                    else if (picture is Icon)
                    {
                        gr.DrawIcon((Icon)picture, ret.X, ret.Y);
                    }
                }
                catch ( Exception )
                {
                    Debug.WriteLineIf(mSwitch.TraceInfo, "failed to draw picture: " + mPictureUri);
                }
                finally
                {
                    gr.Restore(state);
                }
            }

            return ret;
        }

        /// <summary>
        /// Centers the scaled size in bounds with integer division. With bounds (10, 20, 100, 50)
        /// and size 40x30, x = 10 + 60 / 2 = 40 and y = 20 + 20 / 2 = 30. A picture wider than
        /// bounds gets a smaller x, for example width 120 gives x = 10 + (-20) / 2 = 0.
        /// </summary>
        public Rectangle GetDrawnBounds(Rectangle bounds, float scale)
        {
            Size size = GetPictureSize(scale);

            if (size.IsEmpty || bounds.Size.IsEmpty)
            {
                return Rectangle.Empty;
            }

            Rectangle ret = new Rectangle(bounds.X + (bounds.Width - size.Width) / 2,
                                           bounds.Y + (bounds.Height - size.Height) / 2,
                                           size.Width, size.Height);

            return ret;
        }

        /// <summary>
        /// Reading Size forces the one-time decode through Picture, so a caller never sees the
        /// initial empty size of an undecoded picture.
        /// </summary>
        public Size Size
        {
            get
            {
                if (mPictureResolved == false)
                {
                    object temp = Picture;  // to force image sizing
                }

                return mSize;
            }
        }

        /// <summary>
        /// Convert.ToInt32 rounds to nearest, with halves going to the even number: 33x20 at scale
        /// 1.5 gives 49.5 and 30, so 50x30. If either dimension overflows int, the whole unscaled
        /// size is returned, even when the width was already scaled.
        /// </summary>
        public Size GetPictureSize(float scale)
        {
            Size ret = Size;

            try
            {
                ret.Width = Convert.ToInt32(ret.Width * scale);
                ret.Height = Convert.ToInt32(ret.Height * scale);
            }
            catch (OverflowException)
            {
                ret = Size;
            }

            return ret;
        }

        /// <summary>
        /// Two nulls or the same instance are equal; otherwise the URI is compared without case and
        /// the bytes with DataEquals.
        /// </summary>
        public static bool Equals(SolmetorPicture a, SolmetorPicture b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }

            return a.mUriLower == b.mUriLower && DataEquals(a.mPictureData, b.mPictureData);
        }

        public override bool Equals(object obj)
        {
            return Equals(this, obj as SolmetorPicture);
        }

        /// <summary>
        /// Hashes only the lowercased URI, which stays consistent with Equals because equal
        /// pictures always share mUriLower.
        /// </summary>
        public override int GetHashCode()
        {
            return ((object)mUriLower).GetHashCode();
        }

        bool ISolmetorTagData.ShouldWrite
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Size is written from mSize as it stands and does not force a decode, so an undecoded
        /// picture writes 0x0. When DATA is absent, reading the tags back downloads the URI again.
        /// </summary>
        void ISolmetorTagData.Write(SolmetorTagWriter writer)
        {
            writer.Write(PictureUriKey, mPictureUri);
            writer.Write(PictureWidthKey, mSize.Width);
            writer.Write(PictureHeightKey, mSize.Height);

            if (mPictureData != null)
            {
                writer.Write(PictureDataKey, mPictureData);
            }
        }
    }
}
