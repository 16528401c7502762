using System;

namespace Cognex.Telvaren.JobValidation.ImageActions
{
	/// <summary>
	/// Expected status of an image action.
	/// </summary>
	public class ImageStatus
	{
		/// <summary>
		/// Index of the variant for which this status applies.
		/// </summary>
		private string _variant = string.Empty;
		/// <summary>
		/// Status that should occur after the image executed.
		/// </summary>
		private ImagePassFailStatus _status = ImagePassFailStatus.Unknown;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ImageStatus()
		{
		}
		/// <summary>
		/// Constructor with name.
		/// </summary>
		public ImageStatus(string variant)
		{
			// Variant is a string key stored as an XML attribute; it defaults to empty, not null,
			// when not given.
			Variant = variant;
		}
		/// <summary>
		/// Constructor with name.
		/// </summary>
		public ImageStatus(string variant, ImagePassFailStatus status) : this(variant)
		{
			Status = status;
		}
		/// <summary>
		/// Clone constructor.
		/// </summary>
		public ImageStatus(ImageStatus status)
		{
			// Copies both fields; a null source throws NullReferenceException.
			Variant = status.Variant;
			Status = status.Status;
		}

		/// <summary>
		/// Variant index
		/// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Variant
		{
			get { return _variant; }
			set { _variant = value; }
		}
		/// <summary>
		/// Expected status.
		/// </summary>
        [System.Xml.Serialization.XmlAttribute] 
        public ImagePassFailStatus Status
		{
			get { return _status; }
			// Defaults to Unknown until an expected result is assigned for the variant.
			set { _status = value; }
		}

	}	
}
