/*
 * A data-contract value type carrying two serialized strings, Source and Name.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.Sequences.Internal
{
  [DataContract(Name = "EventDescriptor")]
  public struct EventDescriptor
  {
    [DataMember]
    public string Source { get; set; }

    [DataMember]
    public string Name { get; set; }
  }
}
