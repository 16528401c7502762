/*
 * Registers the HMI layer's startup services: a thread dispatcher under the name "UI", the WPF
 * Color type under "Color", four brush kinds in the brush library, and a content factory for
 * project elements. Initialize always reports success.
 */
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.HMI.Internal.Init
{
    public class Initialization : Cognex.Designer.Core.IInitialization
    {
        #region IInitialization Members

        public bool Initialize()
        {
            // The solid brush is built first because the dispatcher of its InternalBrush is
            // registered as "UI". The same instance is then registered as a brush as well.
            AdvBrushes.Internal.AdvSolidColorBrush advSolidColorBrush = new AdvBrushes.Internal.AdvSolidColorBrush();

            ThreadDispatcher.Register("UI", new UIDispatcher(advSolidColorBrush.InternalBrush.Dispatcher));
            SystemTypeResolver.Add("Color", typeof(System.Windows.Media.Color));
            Cognex.Designer.HMI.AdvBrushes.Internal.BrushLibrary.RegisterBrush(advSolidColorBrush);
            Cognex.Designer.HMI.AdvBrushes.Internal.BrushLibrary.RegisterBrush(new AdvBrushes.Internal.AdvLinearGradientBrush());
            Cognex.Designer.HMI.AdvBrushes.Internal.BrushLibrary.RegisterBrush(new AdvBrushes.Internal.AdvRadialGradientBrush());
            Cognex.Designer.HMI.AdvBrushes.Internal.BrushLibrary.RegisterBrush(new AdvBrushes.Internal.AdvImageBrush());

            Cognex.Designer.Core.Project.ProjectContentFactories.RegisterFactory(new ElementContentFactory());
            return true;
        }

        #endregion IInitialization Members
    }
}
