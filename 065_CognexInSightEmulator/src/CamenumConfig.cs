/*
 * Serializable data contract holding an array of CamenumItem entries as its Cameras member.
 */
using System.Runtime.Serialization;
using Cognex.Controller.Emulator;

namespace Cognex.InSight.Emulator
{
    [DataContract]
    public class CamenumConfig
    {
        [DataMember]
        public CamenumItem[] Cameras { get; set; }
    }
}
