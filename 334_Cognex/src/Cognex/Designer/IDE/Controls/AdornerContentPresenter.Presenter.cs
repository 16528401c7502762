using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Designer.IDE.Controls
{
    /// <summary>
    /// The adorned-element constructor that AdornerContentPresenter's other constructor and its subclasses (the
    /// find-and-replace bar) chain to: the content goes into one ContentPresenter, the adorner's only visual child.
    /// </summary>
    public partial class AdornerContentPresenter
    {
        private readonly ContentPresenter presenter;

        private readonly VisualCollection visuals;

        public AdornerContentPresenter(UIElement adornedElement)
            : base(adornedElement)
        {
            this.visuals = new VisualCollection(this);
            this.presenter = new ContentPresenter();
            this.visuals.Add(this.presenter);
        }
    }
}
