using System;
using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.Designer.Remote;

namespace Cognex.Designer.InSight {
	/// <summary>
	/// This class represents image of InSight device. 
	/// </summary>
	[ExportRemoteImageProvider("Image"), TypeName("InSightImage")]
	[TypeConverter(typeof(ImageRefConverter))]
	public class Image : IRemoteImage, IRemoteImageRefConverter {

		/// <summary>
		/// Gets or sets the remote reference of the image.
		/// </summary>
		public Ref Ref { get; set; }

		/// <summary>
		/// Gets the URL of image if available.
		/// </summary>
		public string Url {
			get {
				// Ref is read once into a local so a concurrent set cannot turn it null between
				// the check and the cast.
				var rf = Ref;
				return rf != null ? (string)rf.Url : null;
			}
		}

		/// <summary>
		/// Gets the content type.
		/// </summary>
		public string ContentType {
			get {
				var rf = Ref;
				return rf != null ? (string)rf.ContentType : null;
			}
		}

		/// <summary>
		/// Converts the <see cref="Ref"/> to the <see cref="IRemoteImage"/>. Needed for RemoteReference marshalling.
		/// </summary>
		public IRemoteImage Convert(Cognex.Designer.Remote.Ref @ref) {
			// A new Image is returned per call; this instance is only used as the converter and is
			// not changed.
			var img = new Image();
			img.Ref = @ref;
			return img;
		}
	}
}
