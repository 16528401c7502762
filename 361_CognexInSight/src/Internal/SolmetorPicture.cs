using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Net;
using System.Drawing.Drawing2D;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Represents a spreadsheet or script picture.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This class represents a picture stored in a spreadsheet or script.
	/// Some operations in the spreadsheet store pictures and reference them
	/// using this class instead of making copies.
	/// </para>
	/// <para>
	/// When this class reads picture data from a file or URL, it actually
	/// reads the data once and stores the data in memory.  To improve
	/// performance, there is a cache of SolmetorPictures.  This cache contains
	/// references to all of the pictures that have been created, and
	/// tries to find pictures that match the uri and data of caller's
	/// request.
	/// </para>
	/// <para>
	/// When the object's <b>Picture</b> property is accessed, the picture is
	/// loaded from its data, or from its uri if there is no data.
	/// </para>
	/// </remarks>
	[Serializable]
	[Guid("D0B38958-B093-46AF-8DCA-35F7B3EF855A")]
	public class SolmetorPicture : ISolmetorTagData
	{
		[NonSerialized]
		private static readonly ArrayList mCache = new ArrayList();
		private static readonly TraceSwitch mSwitch = new TraceSwitch("SolmetorPicture", "SolmetorPicture trace");

		/// <summary>
		/// Get a SolmetorPicture instance for the specified picture.
		/// </summary>
		/// <param name="uri">
		/// The URI of the picture.
		/// </param>
		/// <param name="data">
		/// The bytes of the picture.
		/// </param>
		public static SolmetorPicture Get(string uri, byte[] data) 
		{
			if (uri == null) {
				throw new ArgumentNullException("uri");
			}

			lock (mCache) {
				// If there is no data we should just try to get the SolmetorPicture
				// from the URI
				SolmetorPicture picture = SearchCache(uri, data);
				if (picture != null) {
					return picture;
				} else {
					picture = new SolmetorPicture(uri, data);
					return picture;
				}
			}
		}

		/// <summary>
		/// Get a SolmetorPicture for the specified picture.
		/// </summary>
		/// <param name="picture">
		/// The picture (a Bitmap or Icon).
		/// </param>
		public static SolmetorPicture Get(object picture)
		{
			if (picture == null) {
				throw new ArgumentNullException("picture");
			}

			MemoryStream stream = new MemoryStream();
			string uri;
			byte[] data;
			if (picture is Image) {
				Image image = (Image)picture;
				ImageFormat format;
				if (image.RawFormat == null || image.RawFormat.Guid == ImageFormat.MemoryBmp.Guid) {
					format = ImageFormat.Bmp;
				} else {
					format = image.RawFormat;
				}
				image.Save(stream, format);
				uri = "picture." + format.ToString().ToLower();
			} else if (picture is Icon) {
				Icon icon = (Icon)picture;
				icon.Save(stream);
				uri = "picture.ico";
			} else {
				throw new ArgumentException(
					"Unsupported picture type " + picture.GetType().FullName, "picture");
			}
			data = new byte[stream.Length];
			stream.Position = 0;
			stream.Read(data, 0, (int)stream.Length);
			return Get(uri, data);
		}

		/// <summary>
		/// Get a SolmetorPicture stored in the specified SolmetorTagReader.
		/// </summary>
		/// <param name="reader">
		/// A SolmetorTagReader containing a picture.
		/// </param>
		public static SolmetorPicture Get(SolmetorTagReader reader)
		{
			// If the reader is null, we can't get a SolmetorPicture.
			if (reader == null) {
				return null;
			}

			// There should be a URI, and optionally some data
			string uri = null;
			byte[] data = null;
			Size size = Size.Empty;

			while (true) {
				object value;
				string name = reader.Next(out value);
				if (name == null) {
					break;
				}
				switch (name) {
					case PictureUriKey:
						uri = value as string;
						break;
					case PictureDataKey:
						data = value as byte[];
						break;
					case PictureWidthKey:
						size.Width = (int)value;
						break;
					case PictureHeightKey:
						size.Height = (int)value;
						break;
				}
			}

			// If we found a URI, create the SolmetorPicture.
			if (uri != null) {
				try {
					SolmetorPicture picture = SolmetorPicture.Get(uri, data);
					if (picture.mSize.IsEmpty)
					{
						picture.mSize = size;
					}
					return picture;
				}
				catch {
				}
			}

			// No URI or picture could be found.
			return null;
		}

		/// <summary>
		/// Search the cache for a SolmetorPicture matching the parameters.
		/// </summary>
		/// <param name="uri">The URI object that evaluates to the image</param>
		/// <param name="data">The byte array of the picture</param>
		/// <returns>
		/// A SolmetorPicture matching the parameters, or null if no matching
		/// image was found.
		/// </returns>
		private static SolmetorPicture SearchCache(string uri, byte[] data) {
			string uriLower = uri.ToLower();
			for (int i= mCache.Count - 1; i >= 0; i--) {
				WeakReference weakPicture = (WeakReference)mCache[i];
				SolmetorPicture picture = (SolmetorPicture)weakPicture.Target;
				if (picture != null) {
					if (picture.mUriLower == uriLower 
						&& (data == null || DataEquals(picture.mPictureData, data))) {
						return picture;
					}
				} else {
					mCache.RemoveAt(i);
				}
			}
			return null;
		}

		/// <summary>
		/// Constructs a SolmetorPicture.
		/// </summary>
		/// <param name="uri">
		/// The URI of the picture.
		/// </param>
		/// <param name="data">
		/// The raw bytes of the picture.
		/// </param>
		private SolmetorPicture(string uri, byte[] data)
		{
			if (uri == null || uri.Length == 0) {
				throw new ArgumentNullException("uri");
			}

			// Don't attempt to load the picture if we already have the data.
			// The uri is stored as-is, but also in lower-case form for
			// case-insensitive comparisons
			if (data == null) {
				LoadPicture(uri);
			} else {
				mPictureUri = uri;
				mUriLower = uri.ToLower();
				mPictureData = data;
			}

			mCache.Add(new WeakReference(this));
		}

		#region Properties

		/// <summary>
		/// The URI of this picture.
		/// </summary>
		/// <value>
		/// The URI from which this picture was loaded.  A URI can be a file
		/// name or http address.
		/// </value>
		/// <remarks>
		/// The URI is maintained in the original case in which if it was
		/// created, so it may be an absolute path in one case, and an http or
		/// relative address in the other.
		/// </remarks>
		public string Uri
		{
			get {return mPictureUri;}
		}

		/// <summary>
		/// The binary data of this picture.
		/// </summary>
		/// <value>
		/// The bytes that comprise the serialized version of the image.
		/// </value>
		public byte[] Data
		{
			get {
				return mPictureData;
			}
		}

		/// <summary>
		/// Gets the picture as an instance of the appropriate class.
		/// </summary>
		/// <value>
		/// This will be an instance of Icon for an ico file, and Bitmap
		/// for anything else.
		/// </value>
		/// <remarks>
		/// If this object was constructed with a picture, this is set to
		/// that picture.  Otherwise, this property will be null if the 
		/// picture can't be loaded.
		/// </remarks>
		public object Picture {
			get {
				if (!mPictureResolved) {
					mPictureResolved = true;
					if (mPicture == null) {
						try {
							if (mPictureData != null) {
								using (MemoryStream stream = new MemoryStream(mPictureData)) {
									string ext = Path.GetExtension(mPictureUri).ToLower();
									if (ext == ".ico") {
										mPicture = new Icon(stream);
										StorePictureSize();
									} else {
										using (Image image = new Bitmap(stream)) {
											mPicture = new Bitmap(image);
										}
										StorePictureSize();
									}
								}
							} else if (mPictureUri != null) {
								LoadPicture(mPictureUri);
							}
						} catch {
						}
					}
				}
				return mPicture;
			}
		}
		#endregion Properties

		/// <summary>
		/// Loads the picture from the specified URI.
		/// </summary>
		/// <param name="uri">
		/// The URI to load the picture from.
		/// </param>
		private void LoadPicture(string uri)
		{
			// Create a request for the URL.
			WebRequest request = WebRequest.Create(uri);
			request.Credentials = CredentialCache.DefaultCredentials;
			request.Proxy = WebProxy.GetDefaultProxy();
			request.Proxy.Credentials = CredentialCache.DefaultCredentials;
			request.Timeout = LoadTimeout;

			// Get the response, and read the data
			using (WebResponse response = request.GetResponse()) {
				Stream stream = response.GetResponseStream();
				try {
					string ext = Path.GetExtension(uri).ToLower();
					if (ext == ".ico") {
						using (Icon icon = new Icon(stream)) {
							mPicture = icon.Clone();
							StorePictureSize();
						}
					} else {
						using (Image image = Image.FromStream(stream)) {
							mPicture = image.Clone();
							StorePictureSize();
						}
					}
					mPictureResolved = true;
					mPictureUri = uri;
					mUriLower = uri.ToLower();

					// Some streams won't be seekable, so we allocate a new
					// stream and save to it (or use the given stream)
					Stream saveStream;
					if (stream.CanSeek && stream.CanRead) {
						saveStream = stream;
					} else {
						saveStream = new MemoryStream();
						if (mPicture is Icon) {
							((Icon)mPicture).Save(saveStream);
						} else if (mPicture is Image) {
							// Save with the image's original format.
							Image image = ((Image)mPicture);
							image.Save(saveStream, image.RawFormat);
						}
					}
					mPictureData = new byte[saveStream.Length];
					saveStream.Position = 0;
					saveStream.Read(mPictureData, 0, (int)saveStream.Length);
				} finally {
					// Close the input stream
					stream.Close();
				}
			}
		}


		/// <summary>
		/// Reads the picture size into the WxH size members for serialization
		/// </summary>
		private void StorePictureSize()
		{
			if (mPicture is Bitmap)
			{
				mSize = ((Bitmap)mPicture).Size;
			} 
			else if (mPicture is Metafile)
			{
				Metafile picture = (Metafile) mPicture;
				// Metafiles store their pixel size independent of any resolution, 
				// so need to convert to pixels in 96dpi space
				mSize = new System.Drawing.Size
					(
					(int)Math.Ceiling(picture.Width / picture.HorizontalResolution * 96f),
					(int)Math.Ceiling(picture.Height / picture.VerticalResolution * 96f)
					);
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
		/// Draws the picture
		/// </summary>
		/// <param name="gr">The graphics object to draw to</param>
		/// <param name="bounds">The bounds to draw the picture in</param>
		/// <param name="scale">The scale to draw the picture at with respect to its original size</param>
		public Rectangle Draw(Graphics gr, Rectangle bounds, float scale)
		{
			Rectangle drawnBounds = GetDrawnBounds(bounds, scale);
			if (!drawnBounds.IsEmpty)
			{
				GraphicsContainer gc = gr.BeginContainer();
				try
				{
					// Set up graphics to handle scaling nicely.
					gr.InterpolationMode = InterpolationMode.Bilinear;
					gr.SetClip(bounds);
					object picture = Picture;
					if (picture is Image)
					{
						// get the image and draw it, scaling with the rectangle
						Image image = (Image)picture;
						// use the image's bounds because the rectangle could
						// be reversed
						Rectangle srcBounds = new Rectangle(0, 0, image.Width, image.Height);
						gr.DrawImage((Image)picture, drawnBounds, srcBounds, GraphicsUnit.Pixel);
					}
					else if (picture is Icon)
					{
						// get the image and draw it, scaling with the rectangle
						gr.DrawIcon((Icon)picture, drawnBounds);
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					gr.EndContainer(gc);
				}
			}
			return drawnBounds;
		}

		public Rectangle GetDrawnBounds(Rectangle bounds, float scale)
		{
			// get the size of the picture so we can figure out where to draw
			Size pictureSize = GetPictureSize(scale);
			// check size because we need to center in bounds
			if (pictureSize.IsEmpty || bounds.Size.IsEmpty) {
				return Rectangle.Empty;
			}

			// get the origin point of the picture rect by adding the new 
			// width and height (which is same as scaling) to the dimension
			// so the image can be centered.

			Rectangle drawnBounds = new Rectangle(
				bounds.X + (bounds.Width - pictureSize.Width) / 2,
				bounds.Y + (bounds.Height - pictureSize.Height) / 2,
				pictureSize.Width, pictureSize.Height); 

			return drawnBounds;
		}

		public Size Size
		{
			get {
				if (!mPictureResolved) {
					object p = Picture;
				}
				return mSize;
			}
		}
		/// <summary>
		/// Gets the size of the picture after it has been scaled.
		/// </summary>
		/// <param name="scale">The scale property</param>
		/// <returns></returns>
		public Size GetPictureSize(float scale) {
			// get the picture - if we have been deserialized, we may not
			// have read the picture file. In that case, the picture
			// is null, and the size will be empty.
			Size result = Size;
			try {
				// scale it appropriately
				result.Width = Convert.ToInt32(result.Width * scale);
				result.Height = Convert.ToInt32(result.Height * scale);
			}
			catch (OverflowException) {
				// if things go too big, just use the original size
				result = Size;
			}
			return result;
		}

		public static bool Equals(SolmetorPicture a, SolmetorPicture b)
		{
			if (Object.ReferenceEquals(a, b)) {
				return true;
			} else if (a == null || b == null) {
				return false;
			} else {
				return (a.mUriLower == b.mUriLower) && DataEquals(a.mPictureData, b.mPictureData);
			}
		}

		public override bool Equals(Object obj)
		{
			return Equals(this, obj as SolmetorPicture);
		}

		private static unsafe bool DataEquals(byte[] data1, byte[] data2)
		{
			if (Object.Equals(data1, data2)) {
				return true;
			} else if (data1 == null || data2 == null) {
				return false;
			} else if (data1.Length != data2.Length) {
				return false;
			} else if (data1.Length == 0) {
				return true;
			} else {
				fixed (byte* pData1 = &data1[0], pData2 = &data2[0]) {
					byte* p1 = pData1, p2 = pData2;
					int count = data1.Length;
					while (count > 0) {
						if (*p1 != *p2) {
							return false;
						}
						--count;
						++p1;
						++p2;
					}
				}
				return true;
			}
		}

		public override int GetHashCode()
		{
			return mUriLower.GetHashCode();
		}

		bool ISolmetorTagData.ShouldWrite
		{
			get { return true; }
		}

		void ISolmetorTagData.Write(SolmetorTagWriter writer) {
			writer.Write(PictureUriKey, mPictureUri);
			writer.Write(PictureWidthKey, mSize.Width);
			writer.Write(PictureHeightKey, mSize.Height);
			if (mPictureData != null) {
				writer.Write(PictureDataKey, mPictureData);
			}
		}

		private byte[] mPictureData;

		private string mPictureUri;
		private string mUriLower;
		private Size mSize;

		[NonSerialized]
		private object mPicture;
		[NonSerialized]
		private bool mPictureResolved;

		private const int LoadTimeout = 10000;
		private const string PictureUriKey = "URI";
		private const string PictureWidthKey = "W";
		private const string PictureHeightKey= "H";
		private const string PictureDataKey = "DATA";
	}
}
