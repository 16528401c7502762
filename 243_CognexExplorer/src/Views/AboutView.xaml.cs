using Cognex.Explorer.Views;
using Cognex.Explorer;
using System;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Explorer.Views
{
    [CLSCompliant(true)]
    public partial class AboutView : DesignerDialogWindow
    {
    }
}
