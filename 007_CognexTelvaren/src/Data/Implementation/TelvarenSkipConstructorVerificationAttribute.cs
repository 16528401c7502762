using System;

using System.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{

/// <summary>
/// <para><b>Internal usage only.</b></para>
/// <para>This attribute exempts the 
/// constructor from the requirement that all user-written
/// constructors of components end with <c>using (new ComponentLoader(this)) { ... }</c>
/// </para>
/// </summary>
[AttributeUsage(AttributeTargets.Constructor)]
[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class TelvarenSkipConstructorVerificationAttribute : Attribute
{
    /// <summary>
    /// Creates a new attribute.
    /// </summary>
    public TelvarenSkipConstructorVerificationAttribute()
	{
	}
}

}
