using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Designer.Controls
{
    /// <summary>
    /// What makes an <see cref="ExtendedDataGrid"/> validate its rows again.
    /// </summary>
    [Flags]
    public enum DataGridLevelValidation
    {
        ItemPropertyChanged = 1,
        INotifyDataErrorInfoChanged = 2,
        INotifyDataChange = 4
    }

    /// <summary>
    /// Tells whether the grid's last validation found an invalid row.
    /// </summary>
    public class DataGridValidationResultEventArgs : EventArgs
    {
        public DataGridValidationResultEventArgs(bool hasValidationError)
        {
            HasValidationError = hasValidationError;
        }

        public bool HasValidationError { get; private set; }
    }

    /// <summary>
    /// The grid's error marker: a button at the grid's top right corner that asks the grid to move to
    /// its first invalid row.
    /// </summary>
    public class DataGridValidationAdorner : Adorner
    {
        private readonly Button _button;

        public DataGridValidationAdorner(UIElement adornedElement) : base(adornedElement)
        {
            _button = new Button { Content = "!", Foreground = Brushes.Red, FontWeight = FontWeights.Bold, Width = 18, Height = 18, Padding = new Thickness(0) };
            _button.Click += (sender, e) => MoveToErrorClicked?.Invoke(this, EventArgs.Empty);
            AddVisualChild(_button);
        }

        public event EventHandler MoveToErrorClicked;

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index)
        {
            return _button;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _button.Measure(constraint);
            return AdornedElement.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double left = Math.Max(0, AdornedElement.RenderSize.Width - _button.Width);
            _button.Arrange(new Rect(left, 0, _button.Width, _button.Height));
            return finalSize;
        }
    }
}
