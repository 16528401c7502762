using System;

namespace Cognex.Designer.Remote.Editor.ProjectSelection
{
    /// <summary>
    /// Gives the address of the online sample projects that the sample projects page links to (a product
    /// exports it; the page shows no link without one).
    /// </summary>
    public interface ISampleProjectsUrlProvider
    {
        Uri Samples { get; }
    }
}
