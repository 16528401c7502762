namespace Cognex.InSight.Sensor
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides physical input and output settings. In addition to the physical I/O
    /// lines, these settings include a "not used" setting.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    [ Serializable ]
    [ Guid("24443BD7-74EB-4478-98C8-6271A92776B9") ]
    public sealed class SolmetorUniversalIOSettings : SolmetorDiscreteIOLines
    {
        /// <summary>
        /// The maximum number of universal input lines supported by the sensor.
        /// </summary>
        private const int MaxUniversalInputs = 10;

        /// <summary>
        /// The maximum number of universal output lines supported by the sensor.
        /// </summary>
        private const int MaxUniversalOutputs = 12;


        /// <summary>
        /// Simple constructor that initializes the base class with the input and output line count
        /// for the CIO-1400 I/O module.
        /// </summary>
        internal SolmetorUniversalIOSettings() : base(SolmetorUniversalIOSettings.MaxUniversalInputs,
          SolmetorUniversalIOSettings.MaxUniversalOutputs, SolmetorIOModule.CIO_1400)
        {
        }


        /// <summary>
        /// Copy constructor which makes a deep copy of this object's data.
        /// </summary>
        /// <param name="original">The SolmetorUniversalIOSettings instance to copy into this one.</param>
        internal SolmetorUniversalIOSettings(SolmetorUniversalIOSettings original) : base(original)
        {
        }


        /// <summary>
        /// Creates a deep copy of this SolmetorUniversalIOSettings object.
        /// </summary>
        public override object Clone()
        {
            // The copy constructor passes this object to the base class, which does the copying of
            // the line settings.
            SolmetorUniversalIOSettings copy = new SolmetorUniversalIOSettings(this);
            return copy;
        }
    }
}
