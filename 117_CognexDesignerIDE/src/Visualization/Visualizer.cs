/*
 * Base for visualizers. Assigning Subject calls the derived OnValueChanged, which builds the
 * display and hands it to UpdateContent, and VisualizerContent then exposes the result.
 * DefaultSize and IconSize come from virtual getters that return Size.Empty unless a subclass
 * overrides them.
 */
namespace Cognex.Designer.IDE.Visualization
{
    using System.Windows;

    public abstract class Visualizer : IVisualizer
    {
        private object visualizerContent;
        private object subject;

        public object VisualizerContent
        {
            get
            {
                return this.visualizerContent;
            }
        }

        public bool IsActionVisualizer
        {
            get { return false; }
        }

        public bool IsComplex
        {
            get { return this.IsComplexVisualizer(); }
        }

        public Size DefaultSize
        {
            get { return this.GetSize(); }
        }

        public Size IconSize
        {
            get { return this.GetIconSize(); }
        }

        public object Subject
        {
            get { return this.subject; }
            set
            {
                // OnValueChanged runs on every assignment, including when the same value is
                // assigned again.
                this.subject = value;
                this.OnValueChanged();
            }
        }

        public void Visualize() { }

        protected virtual Size GetSize()
        {
            // Size.Empty in WPF has negative-infinity width and height, which is not the same as a
            // zero size.
            return Size.Empty;
        }

        protected virtual Size GetIconSize()
        {
            return Size.Empty;
        }

        protected void UpdateContent(object newContent)
        {
            // This compares references, so passing the instance already stored leaves the content
            // unchanged.
            if (newContent == this.visualizerContent)
            {
                return;
            }

            this.visualizerContent = newContent;
        }

        protected abstract bool IsComplexVisualizer();

        protected abstract void OnValueChanged();
    }
}
