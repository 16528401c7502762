namespace Cognex.Designer.IDE.Internal.Search;

using System;
using System.Windows.Media;

/// <summary>
///     Represents an entry in the recently opened panel.
/// </summary>
public class NavigationPath : IComparable
{
    /// <summary>
    /// The field is read-only. Callers fill in parameters through the getter, which always returns
    /// this same instance.
    /// </summary>
    private readonly NavigationParameterDictionary _parameters;

    /// <summary>
    ///     Initializes a new instance of the <see cref="NavigationPath"/> class.
    /// </summary>
    /// <param name="path">Path describing the navigation destination.</param>
    /// <param name="description">Descriptive message.</param>
    /// <param name="icon">Optional image.</param>
    public NavigationPath(string path, string description = "", ImageSource icon = null)
    {
        Path = path;
        Description = description;
        Icon = icon;

        _parameters = new NavigationParameterDictionary();
    }

    /// <summary>
    ///     Gets the description.
    /// </summary>
    /// <value>Descriptive message.</value>
    public string Description { get; private set; }

    /// <summary>
    /// The icon is null when none was given.
    /// </summary>
    public ImageSource Icon { get; private set; }

    /// <summary>
    ///     Gets the path the references navigation destination.
    /// </summary>
    /// <value>Path.</value>
    public string Path { get; private set; }

    /// <summary>
    ///     Gets navigation parameters to find the correct destination in the path.
    /// </summary>
    /// <value>Parameters.</value>
    public NavigationParameterDictionary Parameters
    {
        get { return _parameters; }
    }

    /// <summary>
    /// The path is the text shown for this entry.
    /// </summary>
    public override string ToString()
    {
        return Path;
    }

    /// <summary>
    /// obj must be a non-null NavigationPath, or the cast or member access throws. Ordinal
    /// comparison puts "B" before "a".
    /// </summary>
    public int CompareTo(object obj)
    {
        return string.Compare(Path, ((NavigationPath)obj).Path, StringComparison.Ordinal);
    }
}
