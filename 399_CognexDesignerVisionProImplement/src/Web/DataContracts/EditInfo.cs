/*
 * Declares an empty data contract named EditInfo that serializes with no members.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Implementation.Web.DataContracts
{
  [DataContract(Name = "EditInfo")]
  internal class EditInfo
  {
  }
}
