using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ImageProcessing.Internal;
using Cognex.VisionPro.OCRMax.Implementation.Internal;
using Cognex.VisionPro.OCRMax.Implementation.Resources;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Schema;
using System.Xml.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.OCRMax
{
	/// <summary>
	/// Represents the result of a call to related to performing OCRMax operations.
	/// </summary>
	[Serializable()]
	public class CogOCRMaxFieldingPositionResult : CogSerializableObjectBase, IDisposable
	{
		/// <summary>
		/// Indicates whether the object has been explicitly or implicitly disposed.
		/// </summary>
		[NonSerialized()]
		private bool mIsDisposed;

		// Field and various classifier results
		private CogOCRMaxFieldingStatusConstants mStatus;
		private CogOCRMaxClassifierPositionResult mPreFieldingClassifierResult;
		private CogOCRMaxClassifierPositionResult mPostFieldingClassifierResult;

		/// <summary>
		/// Initializes a new instance of the <see cref="Cognex.VisionPro.OCRMax.CogOCRMaxFieldingPositionResult"/> class with the supplied parameters.
		/// </summary>
		/// <param name="status">Indicates the status of the fielding.</param>
		/// <param name="preFieldingClassifierResult">The results of classifying the input image.</param>
		/// <param name="postFieldingClassifierResult">The results of classifying the field. Equivalent to the input image if
		/// fielding was not successful.</param>
		internal CogOCRMaxFieldingPositionResult(CogOCRMaxFieldingStatusConstants status, CogOCRMaxClassifierPositionResult preFieldingClassifierResult, CogOCRMaxClassifierPositionResult postFieldingClassifierResult)
		{
			this.mIsDisposed = false;
			this.mStatus = status;
			this.mPreFieldingClassifierResult = preFieldingClassifierResult;
			this.mPostFieldingClassifierResult = postFieldingClassifierResult;
		}
		/// <summary>
		/// Intitalizes a new instance of a CogOCRMaxFieldingPositionResult that had no results.
		/// </summary>
		internal CogOCRMaxFieldingPositionResult()
		{
			this.mIsDisposed = false;
			this.mStatus = CogOCRMaxFieldingStatusConstants.NoMatch;
			this.mPreFieldingClassifierResult = null;
			this.mPostFieldingClassifierResult = null;
		}

		#region Binary Serialization Support

		/// <summary>
		/// This constructor is used by binary serialization to read an instance of this class from a serialization
		/// stream.
		/// </summary>
		/// <param name="Info">The SerializationInfo parameter contains the serialized data.</param>
		/// <param name="Ctxt">The source StreamingContext parameter.</param>
		protected CogOCRMaxFieldingPositionResult(SerializationInfo Info, StreamingContext Ctxt):
			base(Info, Ctxt)
		{
			this.mIsDisposed = false;
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the CogOCRMaxFieldingPositionResult class with the same parameter values as another instance.
		/// </summary>
		/// <param name="other">The CogOCRMaxFieldingPositionResult to be copied.</param>
		public CogOCRMaxFieldingPositionResult(CogOCRMaxFieldingPositionResult other)
		{
			// Fields are reset before the null check so the object is consistent even when
			// construction throws.
			this.mIsDisposed = false;
			this.mStatus = CogOCRMaxFieldingStatusConstants.NoMatch;
			this.mPreFieldingClassifierResult = null;
			this.mPostFieldingClassifierResult = null;

			if (other == null)
			{
				throw new ArgumentNullException("other");
			}

			this.mStatus = other.mStatus;

			// Each classifier result is copied only when present, so null results stay null in the
			// copy.
			if (other.mPreFieldingClassifierResult != null)
			{
				this.mPreFieldingClassifierResult = new CogOCRMaxClassifierPositionResult(other.mPreFieldingClassifierResult);
			}
			if (other.mPostFieldingClassifierResult != null)
			{
				this.mPostFieldingClassifierResult = new CogOCRMaxClassifierPositionResult(other.mPostFieldingClassifierResult);
			}
		}
		#endregion

		#region IDisposable Support

		private void DisposeExplicit()
		{
			DisposeResults();
		}

		/// <summary>
		/// Releasing only drops references; it is safe to call repeatedly and always leaves the
		/// object marked disposed.
		/// </summary>
		private void DisposeResults()
		{
			// If this object wasn't already disposed
			if (!(this.mIsDisposed))
			{
				this.mPreFieldingClassifierResult = null;
				this.mPostFieldingClassifierResult = null;
			}
			this.mIsDisposed = true;
		}
		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool A_0)
		{
			if (A_0)
			{
				DisposeExplicit();
			}
			else
			{
				try
				{
					DisposeResults();
				}
				finally
				{
					// Finalize the parent .NET class
					base.Finalize();
				}
			}
		}

		#region Dispose()
		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
		#endregion

		#region Accessors

		/// <summary>
		/// Gets the value of the Status property.
		/// </summary>
		public CogOCRMaxFieldingStatusConstants Status
		{
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("Status");
				}
				return (this.mStatus);
			}
		}
		/// <summary>
		/// Gets the result of the classifier first run on the input image.
		/// </summary>
		/// <value>
		/// A <see cref="Cognex.VisionPro.OCRMax.CogOCRMaxClassifierPositionResult"/> representing the result of the
		/// classifier first run on the input image.  This value will be null if the fielder
		/// is operating in the "Classifier" mode.
		/// </value>
		public CogOCRMaxClassifierPositionResult PreFieldingClassifierResult
		{
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("PreFieldingClassifierResult");
				}
				return (this.mPreFieldingClassifierResult);
			}
		}

		/// <summary>
		/// Gets the result of the classifier run on the input final image.
		/// </summary>
		/// <value>
		/// A <see cref="Cognex.VisionPro.OCRMax.CogOCRMaxClassifierPositionResult"/> containing the results of the
		/// classifier run on the input final image.  This value will be null if the fielding
		/// was not successful.
		/// </value>
		public CogOCRMaxClassifierPositionResult PostFieldingClassifierResult
		{
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("PostFieldingClassifierResult");
				}
				return (this.mPostFieldingClassifierResult);
			}
		}
		/// <summary>
		/// A null or empty marker throws; a missing post-fielding result yields an empty string
		/// rather than an exception.
		/// </summary>
		public string GetString(string unknownCharacterMarker)
		{
			if (unknownCharacterMarker == null)
			{
				throw new ArgumentNullException(string.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkBlankCannotBeNull), "unknownCharacterMarker"));
			}
			if (string.IsNullOrEmpty(unknownCharacterMarker))
			{
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkBlankCannotBeEmpty), "unknownCharacterMarker"));
			}
			// Reads through the property, so calling this after disposal throws
			// ObjectDisposedException.
			if (this.PostFieldingClassifierResult == null)
			{
				return "";
			}
			else
			{
				return (this.PostFieldingClassifierResult.GetString(unknownCharacterMarker));
			}
		}
		/// <summary>
		/// Uses "?" as the marker for characters that could not be read.
		/// </summary>
		public string GetString()
		{
			return (this.GetString("?"));
		}
		#endregion

		#region Mutators
		/// <summary>
		/// Sets the value of the Status property to the supplied value.
		/// </summary>
		internal void SetStatus(CogOCRMaxFieldingStatusConstants NewValue)
		{
			this.mStatus = NewValue;
			return;
		}


		internal void SetPreFieldingClassifierResult(CogOCRMaxClassifierPositionResult NewValue)
		{
			this.mPreFieldingClassifierResult = NewValue;
			return;
		}


		internal void SetPostFieldingClassifierResult(CogOCRMaxClassifierPositionResult NewValue)
		{
			this.mPostFieldingClassifierResult = NewValue;
			return;
		}
		#endregion
	}
}
