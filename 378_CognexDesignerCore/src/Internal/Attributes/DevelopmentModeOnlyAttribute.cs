/*
 * A marker attribute with no data, applied once to an assembly or class.
 */
using System;
namespace Cognex.Designer.Core.Internal.Attributes
{
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = false)]
    public sealed class DevelopmentModeOnlyAttribute : Attribute
    {
    }
}
