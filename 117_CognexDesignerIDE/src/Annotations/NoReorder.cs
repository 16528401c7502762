/*
 * Declares a memberless marker attribute that may be applied to any code element.
 */
namespace Cognex.Designer.IDE.Annotations
{
    using System;

    [AttributeUsage(AttributeTargets.All)]
    public sealed class NoReorder : Attribute
    {
    }
}
