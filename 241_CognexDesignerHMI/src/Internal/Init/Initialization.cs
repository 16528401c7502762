/*
 * Registers this layer's runtime services at startup: a UI dispatcher under "MODUI", the Color
 * type for name lookup, four brush kinds in the brush library, and an element content factory for
 * projects. Initialize always returns true.
 */
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.AdvBrushes.Internal;

namespace Cognex.Designer.HMI.Internal.Init
{
    public class Initialization : IInitialization
    {
        public bool Initialize()
        {
            AdvSolidColorBrush solidColorBrush = new AdvSolidColorBrush();

            ThreadDispatcher.Register("MODUI", new UIDispatcher(solidColorBrush.InternalBrush.Dispatcher));

            SystemTypeResolver.Add("Color", typeof(Color));

            // The brush that supplied the dispatcher above is reused here rather than creating a
            // fifth instance.
            BrushLibrary.RegisterBrush(solidColorBrush);
            BrushLibrary.RegisterBrush(new AdvLinearGradientBrush());
            BrushLibrary.RegisterBrush(new AdvRadialGradientBrush());
            BrushLibrary.RegisterBrush(new AdvImageBrush());

            ProjectContentFactories.RegisterFactory(new ElementContentFactory());

            return true;
        }
    }
}
