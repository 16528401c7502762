/*
 * Declares the common contract for view layers, each exposing a settable URL.
 */
namespace Cognex.Designer.VisionPro.Implementation.Web.DataContracts
{
  interface ILayer
  {
    string Url { get; set; }
  }
}
