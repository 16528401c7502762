/*
 * Carries a target feature and path into the upsert and delete handlers and carries the outcome
 * back. The handler calls ReturnSuccess or ReturnError, and the caller then reads Success,
 * ErrorMsg and ResourceError.
 */
namespace Cognex.VisionView.Platform.Internal {
    using System;

    internal sealed class FeatureChangeEventArg : EventArgs {

        // --- Properties

        public Feature TargetFeature { get; private set; }

        public string Path { get; private set; }

        public string ErrorMsg { get; private set; }

        /// <summary>
        /// Stays false until ReturnSuccess is called, so a handler that calls neither method
        /// reports failure with a null ErrorMsg.
        /// </summary>
        public bool Success { get; private set; }

        public bool ResourceError { get; private set; }

        // --- Constructors

        public FeatureChangeEventArg(Feature f, string path) {
            TargetFeature = f;
            Path = path;
        }

        // --- Public Methods

        public void ReturnSuccess() {
            Success = true;
        }

        public void ReturnError(string errorMsg, bool resourceError) {
            Success = false;
            ErrorMsg = errorMsg;
            ResourceError = resourceError;
        }
    }
}
