using System;
using System.ComponentModel;
using Cognex.Telvaren;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Imaging.Implementation
{
	/// <summary>
	/// Provides the default configuration of the image formats.
	/// </summary>
	[Serializable()]
	public class TelvarenDefaultImageConfiguration : ITelvarenImageConfigurationSource, INotifyPropertyChanged
	{
		/// <summary>
		/// Constructor for a TelvarenDefaultImageConfiguration
		/// </summary>
		public TelvarenDefaultImageConfiguration()
		{
			// Every format starts as 24 bits per pixel. No change event is raised during
			// construction.
			_imageConvertFormat = _imageRenderFormat = _imageUIFormat = TelvarenPixelFormat.bbpp24;
		}

		/// <summary>
		/// Gets or sets the format that will be used to display images on the operator interface.
		/// </summary>
		public TelvarenPixelFormat ImageRenderFormat
		{
			get { return _imageRenderFormat; }
			set
			{
				// The event is raised only on a real change, so assigning the current value again
				// is silent.
				if (_imageRenderFormat != value)
				{
					_imageRenderFormat = value;
					// Listeners match on this string, so it must stay equal to the property name.
					OnPropertyChanged("ImageRenderFormat");
				}
			}
		}
		private TelvarenPixelFormat _imageRenderFormat;

		/// <summary>
		/// Gets or sets the format that images will be stored in when supplied to the
		/// operator interface.
		/// </summary>
		public TelvarenPixelFormat ImageUIFormat
		{
			get { return _imageConvertFormat; }
			set
			{
				if (_imageConvertFormat != value)
				{
					_imageConvertFormat = value;
					OnPropertyChanged("ImageUIFormat");
				}
			}
		}
		private TelvarenPixelFormat _imageUIFormat;

		/// <summary>
		/// Gets or sets the format that images will be converted to when converting images
		/// within the vision program.  The vision tool can request images to be converted
		/// back to a particular storage format, used internally for performing the vision 
		/// task, and it will use this property to determine what format to use in that
		/// circumstance.
		/// </summary>
		public TelvarenPixelFormat ImageConvertFormat
		{
			get { return _imageUIFormat; }
			set
			{
				if (_imageUIFormat != value)
				{
					_imageUIFormat = value;
					OnPropertyChanged("ImageConvertFormat");
				}
			}
		}
		private TelvarenPixelFormat _imageConvertFormat;

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Indicates that a property of this configuration source has changed.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Notifies any listeners that the given property has changed.
		/// </summary>
		/// <param name="propertyName">The name of the changed property</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// With no subscribers, no event arguments are allocated.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
