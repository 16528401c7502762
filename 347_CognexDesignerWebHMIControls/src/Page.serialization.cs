using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;

using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;

using Cognex.Designer.Core.Tags;
using System.Diagnostics.CodeAnalysis;


namespace Cognex.Designer.WebHMI.Controls
{
    public partial class WebPage
    {
    }
}
