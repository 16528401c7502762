using System.Windows;

namespace Cognex.Filmstrip
{
    /// <summary>
    /// Workaround to get binding source inside data grid.  Code copied from:
    /// http://stackoverflow.com/questions/9099112/bind-to-a-property-of-the-current-datacontext-from-a-column-header-in-a-datagri
    /// </summary>
    public class BindingProxy : Freezable
    {
        /// <summary>
        /// Freezable requires this override to create copies. As a Freezable, the proxy can be
        /// placed in resources and expose Data to elements outside the visual tree, such as data
        /// grid column headers.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        #region Data

        /// <summary>
        /// Data Dependency Property
        /// </summary>
        public static readonly DependencyProperty DataProperty =
                DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the Data property. 
        /// </summary>
        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
        #endregion
    }
}
