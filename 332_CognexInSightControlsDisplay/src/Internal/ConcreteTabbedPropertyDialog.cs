/*
 * Subclass of TabbedPropertyDialog that returns string.Empty as its help topic.
 */
namespace Cognex.InSight.Controls.Display.Internal {
    internal class ConcreteTabbedPropertyDialog : TabbedPropertyDialog {
        protected override string HelpTopic {
            get { return string.Empty; }
        }
    }
}
