/*
 * Declares a public class that has no fields, properties or methods.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation.Internal
{
public class CogComanagedToolUtility
{
}
}
