/*
 * Exposes the property sheet service to the images page by reaching through the page's
 * configuration, which must be a ClassifyViewModel, and reading that object's service on every
 * access.
 */
using Cognex.Designer.Utils;
using Cognex.Foundations.Mvvm;
using Cognex.InSight.Services;
using Cognex.InSight.MiroDor;
using Cognex.InSight.MiroDor.ViewModels;
using Cognex.ServiceLocator;
using System.CodeDom.Compiler;
using System.Reactive;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

#pragma warning disable 8019
#pragma warning disable 219
#pragma warning disable 168

namespace Cognex.InSight.MiroDor.ViewModels.PropertySheets
{
    public class ImagesViewModel : Cognex.InSight.Controls.ViewModels.PropertySheetChildViewModel
    {
        public IPropertySheetService PropertySheetService
        {
            // The cast throws InvalidCastException when PropertySheetConfiguration is some other
            // type, and a null configuration makes the member access throw NullReferenceException.
            [MethodImpl(MethodImplOptions.NoInlining)] get => ((ClassifyViewModel)PropertySheetConfiguration).PropertySheetService;
        }
    }
}
