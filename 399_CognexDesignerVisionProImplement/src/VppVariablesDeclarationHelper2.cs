namespace Cognex.Designer.VisionPro.Implementation
{
    /// <summary>
    /// Application function.
    /// </summary>
    /// <param name="target">Target object.</param>
    /// <param name="parameters">Function parameters.</param>
#pragma warning disable CA1009 // Declare event handlers correctly
    public delegate object ApplicationFunction(object target, object[] parameters);
#pragma warning restore CA1009 // Declare event handlers correctly

    /// <summary>
    /// Getter.
    /// </summary>
    /// <param name="target">Target object.</param>
#pragma warning disable CA1009 // Declare event handlers correctly
    public delegate object Getter(object target);
#pragma warning restore CA1009 // Declare event handlers correctly

    /// <summary>
    /// Setter.
    /// </summary>
    /// <param name="target">Target object.</param>
    /// <param name="value">Setting value.</param>
#pragma warning disable CA1009 // Declare event handlers correctly
    public delegate void Setter(object target, object value);
#pragma warning restore CA1009 // Declare event handlers correctly
}
