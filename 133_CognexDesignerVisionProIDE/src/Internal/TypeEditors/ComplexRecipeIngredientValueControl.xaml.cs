/*
 * Hosts a complex recipe ingredient value in a XAML user control, exposing an object-typed Value
 * dependency property with a null default that the CogObjectBase type editor binds to.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    public partial class ComplexRecipeIngredientValueControl : UserControl
    {
        public static DependencyProperty ValueProperty;
        static ComplexRecipeIngredientValueControl()
        {
            ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(ComplexRecipeIngredientValueControl), new PropertyMetadata(null));
        }
        public ComplexRecipeIngredientValueControl()
        {
            InitializeComponent();
        }
    }
}
