namespace MivaNix.Acquisition
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqTriggerModelConstants"]/*' />
    public enum AcqTriggerModelConstants : int
    {
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqTriggerModelConstants"]/value[@name="Manual"]/*' />
        Manual = 0,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqTriggerModelConstants"]/value[@name="Auto"]/*' />
        Auto,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqTriggerModelConstants"]/value[@name="Semi"]/*' />
        Semi,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqTriggerModelConstants"]/value[@name="Slave"]/*' />
        Slave,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqTriggerModelConstants"]/value[@name="FreeRun"]/*' />
        FreeRun,
    }
}
