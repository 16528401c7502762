using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// The exception that is thrown when there are too few points to fit the selected shape.
	/// </summary>
	[Serializable]
	[CogDocSummary(Summary="The exception that is thrown when there are too few points to fit the chosen shape.")]
	public class CogFitInsufficientPointsException : CogException
	{
		// Name: CogFitInsufficientPointsException
		// Visibility: Protected
		// Shared: no
		// Parameters:
		//	info (type System.Runtime.Serialization.SerializationInfo): 
		// ctxt (type System.Runtime.Serialization.StreamingContext): 
		// Return Type: CogFitInsufficientPointsException
		// Description: Init Constructor - Used if Exception needs to cross AppDomain boundary.
		protected CogFitInsufficientPointsException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CogFitInsufficientPointsException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		/// <param name="innerException">An exception that is the cause of this exception.</param>
		public CogFitInsufficientPointsException (string message, Exception innerException) : base (message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogFitInsufficientPointsException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		public CogFitInsufficientPointsException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogFitInsufficientPointsException"/> class.
		/// </summary>
		public CogFitInsufficientPointsException()
		{
		}
	}
	/// <summary>
	/// The exception that is thrown when a shape cannot be fit to the supplied set of points.
	/// </summary>
	[Serializable]
	[CogDocSummary(Summary="The exception that is thrown when a shape cannot be fit to the supplied set of points.")]
	public class CogFitAmbiguousDataException : CogException
	{
		// Name: CogFitAmbiguousDataException
		// Visibility: Protected
		// Shared: no
		// Parameters:
		//	info (type System.Runtime.Serialization.SerializationInfo): 
		// ctxt (type System.Runtime.Serialization.StreamingContext): 
		// Return Type: CogFitAmbiguousDataException
		// Description: Init Constructor - Used if Exception needs to cross AppDomain boundary.
		protected CogFitAmbiguousDataException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CogFitAmbiguousDataException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		/// <param name="innerException">An exception that is the cause of this exception.</param>
		public CogFitAmbiguousDataException (string message, Exception innerException) : base (message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogFitAmbiguousDataException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		public CogFitAmbiguousDataException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogFitAmbiguousDataException"/> class.
		/// </summary>
		public CogFitAmbiguousDataException()
		{
		}
	}
	/// <summary>
	/// The exception that is thrown when you attempt to access certain properties of <see cref="CogStatistics"/> while
	/// RunningNumSamples is 0.
	/// </summary>
	[Serializable]
	[CogDocSummary(Summary="The exception that is thrown when you attempt to access certain properties of <see cref=\"T:Cognex.VisionPro.CogStatistics\"/> while <see cref=\"P:Cognex.VisionPro.CogStatistics.RunningNumSamples\"/> is 0.")]
	public class CogDataAnalysisNoSamplesException : CogException
	{
		// Name: CogDataAnalysisNoSamplesException
		// Visibility: Protected
		// Shared: no
		// Parameters:
		//	info (type System.Runtime.Serialization.SerializationInfo): 
		// ctxt (type System.Runtime.Serialization.StreamingContext): 
		// Return Type: CogDataAnalysisNoSamplesException
		// Description: Init Constructor - Used if Exception needs to cross AppDomain boundary.
		protected CogDataAnalysisNoSamplesException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CogDataAnalysisNoSamplesException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		/// <param name="innerException">An exception that is the cause of this exception.</param>
		public CogDataAnalysisNoSamplesException (string message, Exception innerException) : base (message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogDataAnalysisNoSamplesException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		public CogDataAnalysisNoSamplesException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogDataAnalysisNoSamplesException"/> class.
		/// </summary>
		public CogDataAnalysisNoSamplesException()
		{
		}
	}
	/// <summary>
	/// The exception that is thrown when you attempt to access certain properties of <see cref="CogStatistics"/> while
	/// all of the buffered values within the supplied range are invalid.
	/// </summary>
	[Serializable]
	[CogDocSummary(Summary="The exception that is thrown when you attempt to access certain properties of <see cref=\"T:Cognex.VisionPro.CogStatistics\"/> while all of the buffered values within the supplied range are invalid.")]
	public class CogDataAnalysisAllInvalidValuesException : CogException
	{
		// Name: CogDataAnalysisAllInvalidValuesException
		// Visibility: Protected
		// Shared: no
		// Parameters:
		//	info (type System.Runtime.Serialization.SerializationInfo): 
		// ctxt (type System.Runtime.Serialization.StreamingContext): 
		// Return Type: CogDataAnalysisAllInvalidValuesException
		// Description: Init Constructor - Used if Exception needs to cross AppDomain boundary.
		protected CogDataAnalysisAllInvalidValuesException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CogDataAnalysisAllInvalidValuesException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		/// <param name="innerException">An exception that is the cause of this exception.</param>
		public CogDataAnalysisAllInvalidValuesException (string message, Exception innerException) : base (message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogDataAnalysisAllInvalidValuesException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		public CogDataAnalysisAllInvalidValuesException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogDataAnalysisAllInvalidValuesException"/> class.
		/// </summary>
		public CogDataAnalysisAllInvalidValuesException()
		{
		}
	}
	/// <summary>
	/// The exception that is thrown when the <see cref="CogMaximizer.Evaluate"/> event handler did not set 
	/// <see cref="CogMaximizerEvaluateEventArgs.ContinueRunning"/> to true.
	/// </summary>
	[Serializable]
	[CogDocSummary(Summary="The exception that is thrown when the <see cref=\"E:Cognex.VisionPro.CogMaximizer.Evaluate\"/> event handler did not set <see cref=\"P:Cognex.VisionPro.CogMaximizerEvaluateEventArgs.ContinueRunning\"/> to true.")]
	public class CogMaximizerCancelledException : CogException
	{
		// Name: CogMaximizerCancelledException
		// Visibility: Protected
		// Shared: no
		// Parameters:
		//	info (type System.Runtime.Serialization.SerializationInfo): 
		// ctxt (type System.Runtime.Serialization.StreamingContext): 
		// Return Type: CogMaximizerCancelledException
		// Description: Init Constructor - Used if Exception needs to cross AppDomain boundary.
		protected CogMaximizerCancelledException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CogMaximizerCancelledException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		/// <param name="innerException">An exception that is the cause of this exception.</param>
		public CogMaximizerCancelledException (string message, Exception innerException) : base (message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogMaximizerCancelledException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		public CogMaximizerCancelledException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogMaximizerCancelledException"/> class.
		/// </summary>
		public CogMaximizerCancelledException()
		{
		}
	}
	/// <summary>
	/// The exception that is thrown when <see cref="CogShapeExtract.RankMode"/> is set to "Proximity" but 
	/// <see cref="CogShapeExtract.ProximityShape"/> is null.
	/// </summary>
	[Serializable]
	[CogDocSummary(Summary="The exception that is thrown when <see cref=\"P:Cognex.VisionPro.CogShapeExtract.RankMode\"/> is set to \'Proximity\' but <see cref=\"P:Cognex.VisionPro.CogShapeExtract.ProximityShape\"/> is null.")]
	public class CogShapeExtractNoProximityShapeException : CogException
	{
		// Name: CogShapeExtractNoProximityShapeException
		// Visibility: Protected
		// Shared: no
		// Parameters:
		//	info (type System.Runtime.Serialization.SerializationInfo): 
		// ctxt (type System.Runtime.Serialization.StreamingContext): 
		// Return Type: CogShapeExtractNoProximityShapeException
		// Description: Init Constructor - Used if Exception needs to cross AppDomain boundary.
		protected CogShapeExtractNoProximityShapeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CogShapeExtractNoProximityShapeException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		/// <param name="innerException">An exception that is the cause of this exception.</param>
		public CogShapeExtractNoProximityShapeException (string message, Exception innerException) : base (message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogShapeExtractNoProximityShapeException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		public CogShapeExtractNoProximityShapeException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogShapeExtractNoProximityShapeException"/> class.
		/// </summary>
		public CogShapeExtractNoProximityShapeException()
		{
		}
	}
	/// <summary>
	/// The exception that is thrown when <see cref="CogShapeExtract.Closure"/> is set to either "Open" or "DontCare" 
	/// but <see cref="CogShapeExtract.Vocabulary"/> specifies no open shapes.
	/// </summary>
	[Serializable]
	[CogDocSummary(Summary="The exception that is thrown when <see cref=\"P:Cognex.VisionPro.CogShapeExtract.Closure\"/> is set to either \'Open\' or \'DontCare\' but <see cref=\"P:Cognex.VisionPro.CogShapeExtract.Vocabulary\"/> specifies no open shapes.")]
	public class CogShapeExtractNoOpenShapesException : CogException
	{
		// Name: CogShapeExtractNoOpenShapesException
		// Visibility: Protected
		// Shared: no
		// Parameters:
		//	info (type System.Runtime.Serialization.SerializationInfo): 
		// ctxt (type System.Runtime.Serialization.StreamingContext): 
		// Return Type: CogShapeExtractNoOpenShapesException
		// Description: Init Constructor - Used if Exception needs to cross AppDomain boundary.
		protected CogShapeExtractNoOpenShapesException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CogShapeExtractNoOpenShapesException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		/// <param name="innerException">An exception that is the cause of this exception.</param>
		public CogShapeExtractNoOpenShapesException (string message, Exception innerException) : base (message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogShapeExtractNoOpenShapesException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		public CogShapeExtractNoOpenShapesException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogShapeExtractNoOpenShapesException"/> class.
		/// </summary>
		public CogShapeExtractNoOpenShapesException()
		{
		}
	}
}
