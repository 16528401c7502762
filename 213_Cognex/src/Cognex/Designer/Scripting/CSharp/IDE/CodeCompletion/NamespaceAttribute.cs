/*
 * Declares a member-less marker attribute allowed only on properties.
 */
using System;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{
    [AttributeUsage(AttributeTargets.Property)]
    public class NamespaceAttribute : Attribute
    {
    }
}
