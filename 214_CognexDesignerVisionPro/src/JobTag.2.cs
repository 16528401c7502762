using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro
{
    /// <summary>
    /// Our data contract
    /// </summary>
    [DataContract(Name = "VisionProJobTag")]
    public class JobTag
    {
        #region Properties
#pragma warning disable 1591
        /// <summary>
        /// Tag Name
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Path of the Job
        /// </summary>
        [DataMember]
        public string Path { get; set; }
#pragma warning restore 1591
        #endregion
    }
}
