using System;
using Cognex.VisionPro.Exceptions;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.CNLSearch;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Exceptions 
{
    /// <summary>
    /// The exception that is thrown when <see cref="P:Cognex.VisionPro.CNLSearch.CogCNLSearchPattern.TrainImage"/> does not contain a trainable image (not enough features).
    /// </summary>
    [Serializable]
    [CogDocSummaryAttribute("The exception that is thrown when <see cref=\"P:Cognex.VisionPro.CNLSearch.CogCNLSearchPattern.TrainImage\"/> does not contain a trainable image (not enough features).")]
    public class CogCNLSearchCanNotTrainException : CogException
    {
        /// <summary>
        ///   <para>Constructor used for deserialization.</para>
        /// </summary>
        /// <param name="info">The serialization info from whence to reconstruct this instance.</param>
        /// <param name="ctxt">The serialization stream context.</param>
        protected CogCNLSearchCanNotTrainException(SerializationInfo info, StreamingContext ctxt) : 
            base(info, ctxt)
        {}

  
        /// <summary>
        /// Construct a new exception with the specified message and inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public CogCNLSearchCanNotTrainException(string message, Exception innerException) : 
            base(message, innerException)
        {}


        /// <summary>
        /// Construct a new exception with the specified message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public CogCNLSearchCanNotTrainException(string message) : 
            base(message)
        {}

        /// <summary>
        /// Constructs a new exception with an empty message.
        /// </summary>
        public CogCNLSearchCanNotTrainException() : 
            base() 
        {}
    }
    
 

    /// <summary>
    /// The exception that is thrown when a <see cref="T:Cognex.VisionPro.CNLSearch.CogCNLSearchPattern"/> has not been trained for the algorithm specified in 
    /// <see cref="P:Cognex.VisionPro.CNLSearch.CogCNLSearchRunParams.Algorithm"/>.
    /// </summary>
    [Serializable]
    [CogDocSummaryAttribute("The exception that is thrown when a <see cref=\"T:Cognex.VisionPro.CNLSearch.CogCNLSearchPattern\"/> has not been trained for the algorithm specified in <see cref=\"P:Cognex.VisionPro.CNLSearch.CogCNLSearchRunParams.Algorithm\"/>.")]
    public class CogCNLSearchAlgorithmNotTrainedException : CogException
    {
        /// <summary>
        ///   <para>Constructor used for deserialization.</para>
        /// </summary>
        /// <param name="info">The serialization info from whence to reconstruct this instance.</param>
        /// <param name="ctxt">The serialization stream context.</param>
        protected CogCNLSearchAlgorithmNotTrainedException(SerializationInfo info, StreamingContext ctxt) : 
            base(info, ctxt)
        {}

  
        /// <summary>
        /// Construct a new exception with the specified message and inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public CogCNLSearchAlgorithmNotTrainedException(string message, Exception innerException) : 
            base(message, innerException)
        {}


        /// <summary>
        /// Construct a new exception with the specified message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public CogCNLSearchAlgorithmNotTrainedException(string message) : 
            base(message)
        {}

        /// <summary>
        /// Constructs a new exception with an empty message.
        /// </summary>
        public CogCNLSearchAlgorithmNotTrainedException() : 
            base() 
        {}
    }
    
    
    

    /// <summary>
    /// The exception that is thrown when a <see cref="T:Cognex.VisionPro.CNLSearch.CogCNLSearchPattern"/> has not been trained for the accuracy specified in 
    /// <see cref="P:Cognex.VisionPro.CNLSearch.CogCNLSearchRunParams.Accuracy"/>.
    /// </summary>
    [Serializable]
    [CogDocSummaryAttribute("The exception that is thrown when a <see cref=\"T:Cognex.VisionPro.CNLSearch.CogCNLSearchPattern\"/> has not been trained for the accuracy specified in <see cref=\"P:Cognex.VisionPro.CNLSearch.CogCNLSearchRunParams.Accuracy\"/>.")]
    public class CogCNLSearchAccuracyNotTrainedException : CogException
    {
        /// <summary>
        ///   <para>Constructor used for deserialization.</para>
        /// </summary>
        /// <param name="info">The serialization info from whence to reconstruct this instance.</param>
        /// <param name="ctxt">The serialization stream context.</param>
        protected CogCNLSearchAccuracyNotTrainedException(SerializationInfo info, StreamingContext ctxt) : 
            base(info, ctxt)
        {}

  
        /// <summary>
        /// Construct a new exception with the specified message and inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public CogCNLSearchAccuracyNotTrainedException(string message, Exception innerException) : 
            base(message, innerException)
        {}


        /// <summary>
        /// Construct a new exception with the specified message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public CogCNLSearchAccuracyNotTrainedException(string message) : 
            base(message)
        {}

        /// <summary>
        /// Constructs a new exception with an empty message.
        /// </summary>
        public CogCNLSearchAccuracyNotTrainedException() : 
            base() 
        {}
    }
    
 

    /// <summary>
    /// The exception that is thrown when attempting to read <see cref="P:Cognex.VisionPro.CNLSearch.CogCNLSearchResult.EdgeScore"/> if the containing result was 
    /// was not created using the 'NonLinearCNLPAS' algorithm.
    /// </summary>
    [Serializable]
    [CogDocSummaryAttribute("The exception that is thrown when attempting to read <see cref=\"P:Cognex.VisionPro.CNLSearch.CogCNLSearchResult.EdgeScore\"/> if the containing result was was not created using the 'NonLinearCNLPAS' algorithm.")]
    public class CogCNLSearchEdgeScoreNotComputedException : CogException
    {
        /// <summary>
        ///   <para>Constructor used for deserialization.</para>
        /// </summary>
        /// <param name="info">The serialization info from whence to reconstruct this instance.</param>
        /// <param name="ctxt">The serialization stream context.</param>
        protected CogCNLSearchEdgeScoreNotComputedException(SerializationInfo info, StreamingContext ctxt) : 
            base(info, ctxt)
        {}

  
        /// <summary>
        /// Construct a new exception with the specified message and inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public CogCNLSearchEdgeScoreNotComputedException(string message, Exception innerException) : 
            base(message, innerException)
        {}


        /// <summary>
        /// Construct a new exception with the specified message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public CogCNLSearchEdgeScoreNotComputedException(string message) : 
            base(message)
        {}

        /// <summary>
        /// Constructs a new exception with an empty message.
        /// </summary>
        public CogCNLSearchEdgeScoreNotComputedException() : 
            base() 
        {}
    }
    
 

    /// <summary>
    /// The exception that is thrown when attempting to read <see cref="P:Cognex.VisionPro.CNLSearch.CogCNLSearchResult.Contrast"/> if the containing result 
    /// was was not created using the 'LinearSearch' algorithm.
    /// </summary>
    [Serializable]
    [CogDocSummaryAttribute("The exception that is thrown when attempting to read <see cref=\"P:Cognex.VisionPro.CNLSearch.CogCNLSearchResult.Contrast\"/> if the containing result was was not created using the 'LinearSearch' algorithm.")]
    public class CogCNLSearchContrastNotComputedException : CogException
    {
        /// <summary>
        ///   <para>Constructor used for deserialization.</para>
        /// </summary>
        /// <param name="info">The serialization info from whence to reconstruct this instance.</param>
        /// <param name="ctxt">The serialization stream context.</param>
        protected CogCNLSearchContrastNotComputedException(SerializationInfo info, StreamingContext ctxt) : 
            base(info, ctxt)
        {}

  
        /// <summary>
        /// Construct a new exception with the specified message and inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public CogCNLSearchContrastNotComputedException(string message, Exception innerException) : 
            base(message, innerException)
        {}


        /// <summary>
        /// Construct a new exception with the specified message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public CogCNLSearchContrastNotComputedException(string message) : 
            base(message)
        {}

        /// <summary>
        /// Constructs a new exception with an empty message.
        /// </summary>
        public CogCNLSearchContrastNotComputedException() : 
            base() 
        {}
    }
    
 

    /// <summary>
    /// The exception that is thrown when either the TrainRegion or TrainImage of a 
    /// <see cref="P:Cognex.VisionPro.CNLSearch.CogCNLSearchPattern"/> is too small to train.  The minimum trainable image size is 8x8 pixels.
    /// </summary>
    [Serializable]
    [CogDocSummaryAttribute("The exception that is thrown when either the TrainRegion or TrainImage of a <see cref=\"P:Cognex.VisionPro.CNLSearch.CogCNLSearchPattern\"/> is too small to train. The minimum trainable image size is 8x8 pixels.")]
    public class CogCNLSearchTooSmallToTrainException : CogException
    {
        /// <summary>
        ///   <para>Constructor used for deserialization.</para>
        /// </summary>
        /// <param name="info">The serialization info from whence to reconstruct this instance.</param>
        /// <param name="ctxt">The serialization stream context.</param>
        protected CogCNLSearchTooSmallToTrainException(SerializationInfo info, StreamingContext ctxt) : 
            base(info, ctxt)
        {}

  
        /// <summary>
        /// Construct a new exception with the specified message and inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public CogCNLSearchTooSmallToTrainException(string message, Exception innerException) : 
            base(message, innerException)
        {}


        /// <summary>
        /// Construct a new exception with the specified message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public CogCNLSearchTooSmallToTrainException(string message) : 
            base(message)
        {}

        /// <summary>
        /// Constructs a new exception with an empty message.
        /// </summary>
        public CogCNLSearchTooSmallToTrainException() : 
            base() 
        {}
    }
    
 

    /// <summary>
    /// The exception that is thrown when either the SearchRegion or InputImage of a <see cref="P:Cognex.VisionPro.CNLSearch.CogCNLSearchTool"/> is too small
    /// to contain the pattern.  Note that this error condition may be thrown in cases where a partially matched pattern could fit within the image 
    /// or region.
    /// </summary>
    [Serializable]
    [CogDocSummaryAttribute("The exception that is thrown when either the SearchRegion or InputImage of a <see cref=\"P:Cognex.VisionPro.CNLSearch.CogCNLSearchTool\"/> is too small to contain the pattern.  Note that this error condition may be thrown in cases where a partially matched pattern could fit within the image or region.")]
    public class CogCNLSearchTooSmallToSearchException : CogException
    {
        /// <summary>
        ///   <para>Constructor used for deserialization.</para>
        /// </summary>
        /// <param name="info">The serialization info from whence to reconstruct this instance.</param>
        /// <param name="ctxt">The serialization stream context.</param>
        protected CogCNLSearchTooSmallToSearchException(SerializationInfo info, StreamingContext ctxt) : 
            base(info, ctxt)
        {}

  
        /// <summary>
        /// Construct a new exception with the specified message and inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public CogCNLSearchTooSmallToSearchException(string message, Exception innerException) : 
            base(message, innerException)
        {}


        /// <summary>
        /// Construct a new exception with the specified message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public CogCNLSearchTooSmallToSearchException(string message) : 
            base(message)
        {}

        /// <summary>
        /// Constructs a new exception with an empty message.
        /// </summary>
        public CogCNLSearchTooSmallToSearchException() : 
            base() 
        {}
    }
    
 

    /// <summary>
    /// The exception that is thrown when the supplied starting point for a point search would place the pattern outside
    /// of the input image.  Note that this exception will properly consider any specified partial-match parameters.
    /// </summary>
    [Serializable]
    [CogDocSummaryAttribute("The exception that is thrown when the supplied starting point for a point search would place the pattern outside of the input image.  Note that this exception will properly consider any specified partial-match parameters.")]
    public class CogCNLSearchInvalidSearchPointException : CogException
    {
        /// <summary>
        ///   <para>Constructor used for deserialization.</para>
        /// </summary>
        /// <param name="info">The serialization info from whence to reconstruct this instance.</param>
        /// <param name="ctxt">The serialization stream context.</param>
        protected CogCNLSearchInvalidSearchPointException(SerializationInfo info, StreamingContext ctxt) : 
            base(info, ctxt)
        {}

  
        /// <summary>
        /// Construct a new exception with the specified message and inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public CogCNLSearchInvalidSearchPointException(string message, Exception innerException) : 
            base(message, innerException)
        {}


        /// <summary>
        /// Construct a new exception with the specified message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public CogCNLSearchInvalidSearchPointException(string message) : 
            base(message)
        {}

        /// <summary>
        /// Constructs a new exception with an empty message.
        /// </summary>
        public CogCNLSearchInvalidSearchPointException() : 
            base() 
        {}
    }
    
 

    /// <summary>
    /// The exception that is thrown when a <see cref="T:Cognex.VisionPro.CNLSearch.CogCNLSearchPattern"/> was not trained using
    /// the 'NonLinearCNLPAS' algorithm (the only algorithm that generates an edge image).
    /// </summary>
    [Serializable]
    [CogDocSummaryAttribute("The exception that is thrown when a <see cref=\"T:Cognex.VisionPro.CNLSearch.CogCNLSearchPattern\"/> was not trained using the 'NonLinearCNLPAS' algorithm (the only algorithm that generates an edge image).")]
    public class CogCNLSearchNoTrainedEdgeImageException : CogException
    {
        /// <summary>
        ///   <para>Constructor used for deserialization.</para>
        /// </summary>
        /// <param name="info">The serialization info from whence to reconstruct this instance.</param>
        /// <param name="ctxt">The serialization stream context.</param>
        protected CogCNLSearchNoTrainedEdgeImageException(SerializationInfo info, StreamingContext ctxt) : 
            base(info, ctxt)
        {}

  
        /// <summary>
        /// Construct a new exception with the specified message and inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public CogCNLSearchNoTrainedEdgeImageException(string message, Exception innerException) : 
            base(message, innerException)
        {}


        /// <summary>
        /// Construct a new exception with the specified message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public CogCNLSearchNoTrainedEdgeImageException(string message) : 
            base(message)
        {}

        /// <summary>
        /// Constructs a new exception with an empty message.
        /// </summary>
        public CogCNLSearchNoTrainedEdgeImageException() : 
            base() 
        {}
    }
    
 

    /// <summary>
    /// The exception that is thrown when there was an error reading the contents of the file that 
    /// contains the NORBELOR search model.
    /// </summary>
    [Serializable]
    [CogDocSummaryAttribute("The exception that is thrown when there was an error reading the contents of the file that contains the NORBELOR search model.")]
    public class CogCNLSearchImportFromNORBELORErrorException : CogException
    {
        /// <summary>
        ///   <para>Constructor used for deserialization.</para>
        /// </summary>
        /// <param name="info">The serialization info from whence to reconstruct this instance.</param>
        /// <param name="ctxt">The serialization stream context.</param>
        protected CogCNLSearchImportFromNORBELORErrorException(SerializationInfo info, StreamingContext ctxt) : 
            base(info, ctxt)
        {}

  
        /// <summary>
        /// Construct a new exception with the specified message and inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public CogCNLSearchImportFromNORBELORErrorException(string message, Exception innerException) : 
            base(message, innerException)
        {}


        /// <summary>
        /// Construct a new exception with the specified message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public CogCNLSearchImportFromNORBELORErrorException(string message) : 
            base(message)
        {}

        /// <summary>
        /// Constructs a new exception with an empty message.
        /// </summary>
        public CogCNLSearchImportFromNORBELORErrorException() : 
            base() 
        {}
    }
  
}
