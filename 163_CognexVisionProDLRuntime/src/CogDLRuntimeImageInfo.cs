using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;

namespace Cognex.VisionPro.DLRuntime
{
	/// <summary>
	/// An image information.
	/// </summary>
	[Serializable]
	public class CogDLRuntimeImageInfo : CogSerializableObjectBase
	{
		#region Private data members
		private int mBitsPerChannel;
		private int mChannels;
		private string mFilename;
		private int mHeight;
		private int mWidth;
		#endregion

        #region Constructors
        /// <summary>
        /// Create a new <see cref="CogDLRuntimeImageInfo"/> that is a copy of another instance.
        /// </summary>
        /// <param name="other">The object being copied from.</param>
        public CogDLRuntimeImageInfo(CogDLRuntimeImageInfo other)
		{
            if (other == null)
				throw (new ArgumentNullException("other"));
            // Every field is a value type or an immutable string, so a field-by-field copy is a
            // full independent copy.
            mBitsPerChannel = other.mBitsPerChannel;
			mChannels = other.mChannels;
			mFilename = other.mFilename;
			mHeight = other.mHeight;
			mWidth = other.mWidth;
		}

		/// <summary>
		/// Create a new <see cref="CogDLRuntimeImageInfo"/> from a <see cref="SerializationInfo"/>
		/// and a <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info"> The serialization data.</param> 
		/// <param name="ctxt">The streaming context.</param> 
		protected CogDLRuntimeImageInfo(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		#endregion

		#region Public properties, static methods
		/// <summary>
		/// The bits per channel.
		/// </summary>
		public int BitsPerChannel { get { return mBitsPerChannel; } }

		/// <summary>
		/// The channels.
		/// </summary>
		public int Channels { get { return mChannels; } }

		/// <summary>
		/// The filename.
		/// </summary>
		public string Filename { get { return mFilename; } }

		/// <summary>
		/// The height in pixel.
		/// </summary>
		public int Height { get { return mHeight; } }

		/// <summary>
		/// The width in pixel.
		/// </summary>
		public int Width { get { return mWidth; } }
		#endregion
		
	    #region Internal members
	    //Constructor
        internal CogDLRuntimeImageInfo(IImageInfo vii)
		{
			// Values are taken once from the runtime object; later changes to that object do not
			// show here.
			mBitsPerChannel = vii.BitsPerChannel;
			mChannels = vii.Channels;
            mFilename = vii.Filename;
			mHeight = vii.Height;
			mWidth = vii.Width;
        }

        //Constructor for internal use
        internal CogDLRuntimeImageInfo()
		{
			mBitsPerChannel = 0;
			mChannels = 0;
			// Filename starts as an empty string, not null, so callers can use it without a null
			// check.
			mFilename = "";
			mHeight = 0;
			mWidth = 0;
        }
        #endregion
	}
  
}
