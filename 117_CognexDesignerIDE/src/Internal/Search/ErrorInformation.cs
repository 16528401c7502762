namespace Cognex.Designer.IDE.Internal.Search;

using System;
using System.Linq;
using Cognex.Designer.Core;

/// <summary>
///     Error information that matches the error list panel items.
/// </summary>
[TypeName("ErrorInformation")]
public class ErrorInformation
{
    /// <summary>
    /// Even the parameterless constructor creates an empty dictionary, so Parameters is null only
    /// if a caller assigns null.
    /// </summary>
    public ErrorInformation()
    {
        Parameters = new NavigationParameterDictionary();
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref = "ErrorInformation" /> class.
    /// </summary>
    /// <param name="category">The category of the error.</param>
    /// <param name="description">The descriptive error message</param>
    /// <param name="source">The component that is the source of the error message.</param>
    /// <param name="isError">A value indicating if the selected error is a true error or a warning.</param>
    /// <param name="parameters">Navigation parameters as extra error detail.</param>
    public ErrorInformation(string category, string description, string source, bool isError, params NavigationParameter[] parameters)
    {
        Parameters = new NavigationParameterDictionary();

        Category = category;
        Description = description;
        Source = source;
        IsError = isError;

        // Keys must be unique. Dictionary.Add throws ArgumentException when two parameters share a
        // key.
        foreach (var parameter in parameters)
        {
            Parameters.Add(parameter.Key, parameter.Value);
        }
    }

    /// <summary>
    ///     Gets or sets the category of the error.
    /// </summary>
    /// <value>The category of the error.</value>
    public string Category { get; set; }

    /// <summary>
    ///     Gets or sets the descriptive error message
    /// </summary>
    /// <value>The error message.</value>
    public string Description { get; set; }

    /// <summary>
    ///     Gets or sets the component that is the source of the error.
    /// </summary>
    /// <value>The error source.</value>
    public string Source { get; set; }

    /// <summary>
    ///     Gets or sets a value indicating if the selected error is a true error or a warning.
    /// </summary>
    /// <value><c>true</c> if is an error; <c>false</c> otherwise.</value>
    public bool IsError { get; set; }

    /// <summary>
    ///     Gets or sets navigation parameters as extra error detail.
    /// </summary>
    /// <value>The navigation parameters or an empty dictionary if there are none.</value>
    public NavigationParameterDictionary Parameters { get; set; }

    public override string ToString()
    {
        // Parameters has a public setter, so it can be null. Null and empty both give the
        // three-column form, which keeps its trailing tab.
        if (Parameters is null || Parameters is NavigationParameterDictionary { Count: 0 })
        {
            return $"{Category}\t{Description}\t{Source}\t";
        }
        else
        {
            // For example, {"Row": 3, "Col": 5} gives "    Row: 3" and "    Col: 5" on separate
            // lines, after the tab that follows Source.
            string extra = string.Join(Environment.NewLine, Parameters.Select((pair) => $"    {pair.Key}: {pair.Value}"));
            return $"{Category}\t{Description}\t{Source}\t{extra}";
        }
    }
}
