namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// Delegate used to set a property value on a subject at the given path.
    /// </summary>
    /// <param name="subject">The object the property belongs to.</param>
    /// <param name="path">The path of the property.</param>
    /// <param name="value">The value to set.</param>
    public delegate void CustomSetProperty(object subject, string path, object value);
}
