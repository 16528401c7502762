namespace MivaNix.Acquisition
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="CustomPropertyTypeConstants"]/*' />
    public enum CustomPropertyTypeConstants
    {
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="CustomPropertyTypeConstants"]/value[@name="TypeEnum"]/*' />
        TypeEnum = 0,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="CustomPropertyTypeConstants"]/value[@name="TypeInteger"]/*' />
        TypeInteger = 1,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="CustomPropertyTypeConstants"]/value[@name="TypeFloat"]/*' />
        TypeFloat = 2,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="CustomPropertyTypeConstants"]/value[@name="TypeCommand"]/*' />
        TypeCommand = 3,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="CustomPropertyTypeConstants"]/value[@name="TypeBoolean"]/*' />
        TypeBoolean = 4,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="CustomPropertyTypeConstants"]/value[@name="TypeString"]/*' />
        TypeString = 5,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="CustomPropertyTypeConstants"]/value[@name="TypeCategory"]/*' />
        TypeCategory = 6,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="CustomPropertyTypeConstants"]/value[@name="TypeUnknown"]/*' />
        TypeUnknown = -1,
    }
}
