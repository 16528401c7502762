namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System;

    /// <summary>
    /// 예외 확장 메소드.
    /// </summary>
    public static class ExceptionExtensions
    {
        /// <summary>
        /// This lock object is declared here, but the Log method below never takes it.
        /// </summary>
        private static readonly object SYNC_OBJECT = new object();

        #region Public Methods

        /// <summary>
        /// 예외 내용을 기록한다.
        /// </summary>
        /// <param name="exception">예외.</param>
        public static void Log(this Exception exception)
        {
        }

        #endregion Public Methods
    }
}
