using System;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Filmstrip
{
    /// <summary>
    /// The control that shows a filmstrip's frames. Its acquisitions are drawn with the view template type it
    /// names (<see cref="AcquisitionViewTemplateSelector"/> reads it); none means the default template.
    /// </summary>
    public class FilmstripControl : UserControl
    {
        public static readonly DependencyProperty AcquisitionViewTemplateTypeProperty =
            DependencyProperty.Register(nameof(AcquisitionViewTemplateType), typeof(Type), typeof(FilmstripControl));

        public Type AcquisitionViewTemplateType
        {
            get => (Type)GetValue(AcquisitionViewTemplateTypeProperty);
            set => SetValue(AcquisitionViewTemplateTypeProperty, value);
        }
    }
}
