/*
 * Declares a marker attribute with no members, usable only on classes.
 */
using System;

namespace Cognex.Designer.Sequences
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ConditionalTagAttribute : Attribute
    {
    }
}
