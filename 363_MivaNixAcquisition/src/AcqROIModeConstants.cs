namespace MivaNix.Acquisition
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqROIModeConstants"]/*' />
    public enum AcqROIModeConstants : int
    {
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqROIModeConstants"]/value[@name="Automatic"]/*' />
        Automatic = 0,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqROIModeConstants"]/value[@name="Manual"]/*' />
        Manual,
    }
}
