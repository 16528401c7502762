/*
 * Empty sealed attribute with no members or usage limits; only its name and namespace carry
 * meaning.
 */
namespace Microsoft.CodeAnalysis;

using System;

#nullable enable

internal sealed class EmbeddedAttribute : System.Attribute
{
}
