/*
 * Carries a runtime mode transition as a data contract, serialized as newMode and oldMode.
 */
using Cognex.Designer.Core;
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
    [DataContract(Name = "ModeChangedEventArgs")]
    internal class ModeChangedEventArgs
    {
        [DataMember(Name = "newMode")]
        public RuntimeMode NewMode { get; set; }

        [DataMember(Name = "oldMode")]
        public RuntimeMode OldMode { get; set; }
    }
}
