/*
 * Carries one output result: an initialized flag, an image ID and string values keyed by ushort.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;
    using System.Collections.Generic;

    [CLSCompliant(false), Serializable]
    internal struct TelvarenIntellectSmartLinkOutput
    {
        public bool Initialized;
        public int ImageId;
        /// <summary>
        /// This is a reference, so copies of the struct share one dictionary, and it is null in a
        /// default instance.
        /// </summary>
        public Dictionary<ushort, string> Values;
    }
}
