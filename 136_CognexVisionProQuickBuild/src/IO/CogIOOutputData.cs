namespace Cognex.VisionPro.QuickBuild.IO
{
    using System;
    using Cognex.VisionPro;

    /// <summary>
    /// The base class for a kind of data which
    /// may be sent out over an IO Device.
    /// </summary>
    public abstract class CogIOOutputData
    { 
        private CogIODevice _device;

        /// <summary>
        /// The IO Device on which the data resides.
        /// </summary>
        public CogIODevice Device 
        { 
            get { return _device; }
            set 
            {
                if( value == null )
                {
                    throw new ArgumentNullException("Device");
                }

                // The field stays null until a device is assigned; once set it can never be put
                // back to null, since the setter throws first.
                _device = value; 
            }
        }
        
    }
}
