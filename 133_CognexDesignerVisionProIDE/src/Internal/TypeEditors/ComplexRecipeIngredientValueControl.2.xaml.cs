/*
 * Code-behind for a user control whose only addition is a Value dependency property of type
 * object, defaulting to null, for bindings; its layout loads from XAML in the constructor.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class ComplexRecipeIngredientValueControl : UserControl
    {
        public static DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(ComplexRecipeIngredientValueControl),
                new PropertyMetadata(null));

        public ComplexRecipeIngredientValueControl()
        {
            InitializeComponent();
        }
    }
}
