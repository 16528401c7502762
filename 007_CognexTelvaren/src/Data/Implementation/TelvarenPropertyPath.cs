
namespace Cognex.Telvaren.Data.Implementation
{
/// <summary>
/// <para>A property path string/property combination for representing critical
/// dynamic values in the interface.</para>
/// </summary>
/// <seealso cref="TelvarenDynamicValueProperty{T}" />
public sealed class TelvarenPropertyPath
{
    /// <summary>
    /// Provide a literal property path.
    /// </summary>
    /// <param name="path">The property path of the object.</param>
    /// <param name="pathParameters">Parameters that can be formatted using <c>"{0}"</c> in
    /// <paramref name="path"/>.  These are so that group indices and item indices and the like
    /// can be specified in the property path.</param>
    public TelvarenPropertyPath(string path, params object[] pathParameters)
    {
        // The path parameters, when given, are formatted into the path.
        _path = (pathParameters != null && pathParameters.Length > 0)
            ? string.Format(path, pathParameters)
            : path;
    }

    /// <summary>
    /// Get or set the property path.  Only components can modify it and
    /// the property value is read/write on the telvaren server.
    /// </summary>
    /// <preliminary/>
    public string Path
    {
        get
        {
            return _path;
        }
        set
        {
            // Setting the path raises no change event.
            _path = value;
        }
    }

    #region Private Instance Data

    //Backing store for the Path property.
    private string _path;

    #endregion
}
}
