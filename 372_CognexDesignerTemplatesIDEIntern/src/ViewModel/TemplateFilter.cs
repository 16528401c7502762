/*
 * Plain data holder grouping a search string, two visibility flags and a template type.
 */
using Cognex.Designer.IDE.Internal.Templating;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel;

internal class TemplateFilter
{
  public string SearchString;

  public bool ShowFoldersOnly;

  public bool HideDisabled;

  public TemplateType TemplateType;
}
