namespace Cognex.Designer.Communications.Internal.Blocks.Helpers
{
    using Cognex.Designer.Core;
    using System;
    
    
    /// <summary>
    ///Type descriptor to describe how a ReceiveMessage block waits for a message to arrive.
    ///</summary>
    public enum ReceiveBlockRunMode {
        
        /// <summary>
        ///Indicates that the block does not wait for a message, and return immediately if the connection has no message waiting.
        ///</summary>
        [DisplayName(typeof(Cognex.Designer.Communications.Properties.Resources), "DontWait")]
        NoWait = 0,
        
        /// <summary>
        ///Indiates that the block waits until a new message arrives before completing execution.
        ///</summary>
        [DisplayName(typeof(Cognex.Designer.Communications.Properties.Resources), "WaitUntilDataReceived")]
        WaitUntilDataReceived = 1,
    }
}
