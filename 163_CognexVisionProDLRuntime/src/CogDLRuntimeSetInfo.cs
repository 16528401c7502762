using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;

namespace Cognex.VisionPro.DLRuntime
{
	/// <summary>
	/// A set information.
	/// </summary>
	[Serializable]
	public class CogDLRuntimeSetInfo : CogSerializableObjectBase
	{
		#region Private data members
		private string mColor;
		private string mName;
		#endregion

        #region Constructors
        /// <summary>
        /// Create a new <see cref="CogDLRuntimeSetInfo"/> that is a copy of another instance.
        /// </summary>
        /// <param name="other">The object being copied from.</param>
        public CogDLRuntimeSetInfo(CogDLRuntimeSetInfo other)
		{
            if (other == null)
				throw (new ArgumentNullException("other"));
            // Strings are immutable, so copying the references yields an independent copy.
            mColor = other.mColor;
			mName = other.mName;
		}

		/// <summary>
		/// Create a new <see cref="CogDLRuntimeSetInfo"/> from a <see cref="SerializationInfo"/>
		/// and <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info"> The serialization data.</param> 
		/// <param name="ctxt">The streaming context.</param> 
		protected CogDLRuntimeSetInfo(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		#endregion

		#region Public properties, static methods
		/// <summary>
		/// The (RGB) color of the region in the form of "AARRGGBB" in hexadecimal notation.
		/// </summary>
		public string Color { get { return mColor; } }
		
		/// <summary>
		/// The set name.
		/// </summary>
		public string Name { get { return mName; } }
		#endregion

	    #region Internal members
	    //Constructor
        internal CogDLRuntimeSetInfo(ISetInfo vsi)
		{
            // Color is copied as given, in the AARRGGBB hexadecimal form described on the
            // property, and is not parsed here.
            mColor = vsi.Color;
			mName = vsi.Name;
        }

        //Constructor for internal use
        internal CogDLRuntimeSetInfo()
		{
			// Empty strings rather than nulls keep Color and Name usable without a null check.
			mColor = "";
			mName = "";
        }
        #endregion
	}
  
}
