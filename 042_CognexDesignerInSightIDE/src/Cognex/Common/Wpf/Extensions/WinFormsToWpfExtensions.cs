/*
 * Converts a Windows Forms key event into a WPF KeyEventArgs that can be raised as the given
 * routed event. The presentation source comes from the given visual or, if that has none, from the
 * document manager's current document; null is returned when neither yields one.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.IDE.Documents;
using Cognex.ServiceLocator;

namespace Cognex.Common.Wpf.Extensions
{
    public static class WinFormsToWpfExtensions
    {
        public static KeyEventArgs ToWpfKeyEventArgs(this System.Windows.Forms.KeyEventArgs self, Visual visualItem,
            RoutedEvent routedEvent)
        {
            PresentationSource presentationSource = visualItem != null ? PresentationSource.FromVisual(visualItem) : null;
            if (presentationSource == null)
            {
                IDocumentManager service = Locator.Current.GetInstance<IDocumentManager>(null);
                visualItem = service != null ? (Visual)service.CurrentDocument : null;

                if (visualItem != null)
                    presentationSource = PresentationSource.FromVisual(visualItem);
                if (presentationSource == null)
                    return null;
            }

            // The timestamp is 0, and the WPF key is mapped from the Forms virtual-key code held
            // in KeyValue.
            KeyEventArgs keyEventArgs = new KeyEventArgs(Keyboard.PrimaryDevice, presentationSource, 0,
                KeyInterop.KeyFromVirtualKey(self.KeyValue))
            {
                RoutedEvent = routedEvent
            };
            return keyEventArgs;
        }
    }
}
