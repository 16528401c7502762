namespace MivaNix.Acquisition
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="FrameGrabberStatusConstants"]/*' />
    public enum FrameGrabberStatusConstants
    {
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="FrameGrabberStatusConstants"]/value[@name="InActive"]/*' />
        InActive = 0,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="FrameGrabberStatusConstants"]/value[@name="Active"]/*' />
        Active = 1,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="FrameGrabberStatusConstants"]/value[@name="Misconfigured"]/*' />
        Misconfigured = 2,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="FrameGrabberStatusConstants"]/value[@name="NotSupported"]/*' />
        NotSupported = 3,
    }
}
