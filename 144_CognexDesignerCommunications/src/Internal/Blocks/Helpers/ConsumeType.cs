namespace Cognex.Designer.Communications.Internal.Blocks.Helpers
{
    using Cognex.Designer.Core;
    using System;
    
    
    /// <summary>
    ///Type descriptor to describe the strategy that is used when reading bytes from the communication device.
    ///</summary>
    public enum ConsumeType {
        
        /// <summary>
        ///Indicates that only one buffer of data should be consumed when the block runs.
        ///</summary>
        [DisplayName(typeof(Cognex.Designer.Communications.Properties.Resources), "OneBuffer")]
        OneBuffer = 0,
        
        /// <summary>
        /// Indicates that all buffers of data should be consumed when the block runs.
        ///</summary>
        [DisplayName(typeof(Cognex.Designer.Communications.Properties.Resources), "AllBuffers")]
        AllBuffers = 1,
    }
}
