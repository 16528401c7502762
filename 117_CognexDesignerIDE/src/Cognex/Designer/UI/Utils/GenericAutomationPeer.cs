using System.Windows;
using System.Windows.Automation.Peers;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// An automation peer for a framework element that UI automation finds under the given name;
    /// without a name it falls back to the element's own.
    /// </summary>
    public class GenericAutomationPeer : FrameworkElementAutomationPeer
    {
        private readonly string name;

        public GenericAutomationPeer(FrameworkElement owner, string name)
            : base(owner)
        {
            this.name = name;
        }

        protected override string GetNameCore()
        {
            return string.IsNullOrEmpty(this.name) ? base.GetNameCore() : this.name;
        }

        protected override string GetClassNameCore()
        {
            return this.Owner.GetType().Name;
        }
    }
}
