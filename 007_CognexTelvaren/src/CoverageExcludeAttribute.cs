/*
 * Defines an empty marker attribute applicable to any code element.
 */
using System;

[AttributeUsage(AttributeTargets.All)]
internal sealed class CoverageExcludeAttribute : Attribute
{
}
