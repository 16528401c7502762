namespace Cognex.Designer.IDE.Internal.Search;

using System;
using System.Collections.Generic;
using Cognex.Designer.Core;

/// <summary>
///     Navigation parameter dictionary.
/// </summary>
[TypeName("NavigationParameterDictionary")]
public class NavigationParameterDictionary : Dictionary<string, object>
{
    /// <summary>
    ///     Initializes a new instance of the <see cref = "NavigationParameterDictionary" /> class.
    /// </summary>
    public NavigationParameterDictionary()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="NavigationParameterDictionary"/> class.
    /// </summary>
    /// <param name="existingDictionary">A dictionary of navigation parameters to copy.</param>
    /// <exception cref="ArgumentNullException">Thrown if <paramref name="existingDictionary"/> is <see langword="null"/>.</exception>
    public NavigationParameterDictionary(Dictionary<string, object> existingDictionary)
    {
        // Each entry is copied into a dictionary that uses the default key comparer, not the
        // source's comparer. Values are not cloned, so both dictionaries hold the same objects.
        foreach (var pair in existingDictionary)
        {
            Add(pair.Key, pair.Value);
        }
    }
}
