/*
 * Declares a contract for types that expose a read-only source link.
 */
namespace App.Snippets;

using Cognex.InSight.EasyBuilder.ViewModels.Steps.Inspect.Links;

internal interface ISourceLinkProvider
{
    SourceLink SourceLink { get; }
}
