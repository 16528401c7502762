/*
 * Class-only attribute that derives from System.Composition's ExportAttribute without adding any
 * members.
 */
using System;
using System.Composition;
using System.Runtime.CompilerServices;
namespace Cognex.Designer.Remote
{
    /// <summary>
    /// Restricted to classes, so applying it to other targets fails compilation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ExportRemoteImageProviderAttribute : ExportAttribute
    {
    }

}
