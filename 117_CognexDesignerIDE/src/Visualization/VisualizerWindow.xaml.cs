/*
 * Code-behind for a window that loads its XAML and then attaches OnSizeChanged to its own
 * SizeChanged event. The handler has an empty body.
 */
using System.Windows;

namespace Cognex.Designer.IDE.Visualization
{
    /// <summary>
    /// Interaction logic for VisualizerWindow.xaml
    /// </summary>
    public partial class VisualizerWindow : System.Windows.Window
    {
        #region Data Members

        /// <summary>
        /// Guards Initialize so the SizeChanged handler is attached only once. Without it, a
        /// repeated call would attach the handler again and run it twice per resize.
        /// </summary>
        private bool _initialized = false;

        #endregion

        #region Constructors

        public VisualizerWindow()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the event wiring happens once the XAML-defined
            // window has been built.
            this.Initialize();
        }

        #endregion

        #region Event Handlers

        private void OnSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {

        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            if (!this._initialized)
            {
                this._initialized = true;
                this.SizeChanged += this.OnSizeChanged;
            }
        }

        #endregion
    }
}
