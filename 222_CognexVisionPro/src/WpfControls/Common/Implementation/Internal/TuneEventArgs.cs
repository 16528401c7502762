namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System;

    using Cognex.VisionPro.Display;

    /// <summary>
    /// Tune 이벤트 인자. 색상표.
    /// </summary>
    public class TuneEventArgs : EventArgs
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets 미리 정의된 색상표.
        /// </summary>
        public CogDisplayColorMapPredefinedConstants PredefinedMap { get; set; }

        #endregion Public Properties
    }
}
