namespace Cognex.Designer.IDE.Internal.Search;

using Cognex.Designer.Core;

/// <summary>
///     Navigation parameter.
/// </summary>
[TypeName("NavigationParameter")]
public class NavigationParameter
{
    /// <summary>
    ///     Initializes a new instance of the <see cref = "NavigationParameter" /> class.
    /// </summary>
    /// <param name="key">Key to find the parameter in the path.</param>
    /// <param name="value">Value of the parameter.</param>
    public NavigationParameter(string key, object value)
    {
        // ErrorInformation uses Key as a dictionary key, so it must be unique among the parameters
        // passed together. Value is shown with its ToString.
        Key = key;
        Value = value;
    }

    /// <summary>
    ///     Gets the key to find the parameter in the path.
    /// </summary>
    public string Key { get; }

    /// <summary>
    ///     Gets the value of the parameter.
    /// </summary>
    public object Value { get; }
}
