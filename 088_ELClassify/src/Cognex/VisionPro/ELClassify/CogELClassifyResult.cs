/*
 * Bundles what one classification run produced: the sampled input image, the per-class results, an
 * overall tool result code and an optional message. The internal constructor stores the given
 * objects as they are. The public copy constructor duplicates the image and the class-results
 * collection rather than sharing them. All members are read-only once constructed.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ELClassify
{
	[Serializable]
	public class CogELClassifyResult : CogSerializableObjectBase
	{
		internal CogELClassifyResult(ICogImage sampledInputImage, CogELClassifyClassResults classResults, CogToolResultConstants toolResult, string toolResultMessage)
		{
			bool flag = sampledInputImage == null;
			if (flag)
			{
				throw new ArgumentNullException("sampledInputImage");
			}
			bool flag2 = classResults == null;
			if (flag2)
			{
				throw new ArgumentNullException("classResults");
			}
			// References are kept, not copied, so later changes the caller makes to these objects
			// show through; toolResultMessage may be null.
			this.mClassResults = classResults;
			this.mSampledInputImage = sampledInputImage;
			this.mToolResult = toolResult;
			this.mToolResultMessage = toolResultMessage;
		}

		protected CogELClassifyResult(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public CogELClassifyResult(CogELClassifyResult other)
		{
			bool flag = other == null;
			if (flag)
			{
				throw new ArgumentNullException("other");
			}
			// The image must support ICloneable; otherwise the copy fails with
			// CogInternalErrorException rather than sharing the source image.
			ICloneable cloneable = other.mSampledInputImage as ICloneable;
			bool flag2 = cloneable == null;
			if (flag2)
			{
				throw new CogInternalErrorException();
			}
			this.mSampledInputImage = (cloneable.Clone() as ICogImage);
			this.mClassResults = new CogELClassifyClassResults(other.mClassResults);
			this.mToolResult = other.mToolResult;
			this.mToolResultMessage = other.mToolResultMessage;
		}

		public CogELClassifyClassResults ClassResults
		{
			get
			{
				return this.mClassResults;
			}
		}

		public ICogImage SampledInputImage
		{
			get
			{
				return this.mSampledInputImage;
			}
		}

		public CogToolResultConstants ToolResult
		{
			get
			{
				return this.mToolResult;
			}
		}

		public string ToolResultMessage
		{
			get
			{
				return this.mToolResultMessage;
			}
		}

		private ICogImage mSampledInputImage;

		private CogELClassifyClassResults mClassResults;

		private CogToolResultConstants mToolResult;

		private string mToolResultMessage;
	}
}
