/*
 * Describes an XML type named "data" in the log4j namespace, holding a name/value pair as
 * attributes.
 */
using System;
using System.Xml.Serialization;

namespace Cognex.Designer.Implementation.Log4J
{
  [Serializable]
  [XmlType(TypeName = "data", Namespace = "http://jakarta.apache.org/log4j/")]
  public class Data
  {
    [XmlAttribute("name")]
    public string Name { get; set; }

    [XmlAttribute("value")]
    public string Value { get; set; }
  }
}
