using System;
using System.ComponentModel;
using System.Windows.Controls;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Visualization
{
    /// <summary>
    /// Hosts a <see cref="IVisualizer"/> and displays the visualized value.
    /// </summary>
    /// <remarks>
    /// This class is intended for internal use only.
	/// Do not use in customer code.
    /// </remarks>
    public partial class VisualizerHost : UserControl, INotifyPropertyChanged, IDisposable
    {
        #region Data Members

        private Type _typeToVisualize;
        private IVisualizer _visualizer;
        private readonly IVisualizationService _service;
        private object _value;
        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates a new VisualizerHost using the specified visualization service.
        /// </summary>
        /// <param name="service">
        /// The visualizer service to use for resolving visualizers.
        /// If service == null, the default service is used.
        /// </param>
        /// <remarks>
        /// This class is intended for internal use only.
        /// Do not use in customer code.
        /// </remarks>
        public VisualizerHost(IVisualizationService service = null)
        {
            // When no service is passed, the one registered with the locator is used, so every
            // later visualizer lookup goes through _service.
            _service = service ?? Locator.Current.GetInstance<IVisualizationService>();

            InitializeComponent();
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // This detaches whatever the visualizer put in the label before the visualizer itself
            // is disposed.
            TextContent.Content = null;
            
            if (_visualizer is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the displayed label item (usually a property name).
        /// </summary>
        public String Item
        {
            get
            {
                return this.ItemName.Text;
            }
            set
            {
                this.ItemName.Text = value;
            }
        }

        /// <summary>
        /// Gets whether this host supports visualization for the type.
        /// </summary>
        public bool SupportsVisualization
        {
            get
            {
                return _visualizer != null;
            }
        }

        /// <summary>
        /// Gets the <see cref="IVisualizer"/> hosted by this instance.
        /// </summary>
        public IVisualizer Visualizer
        {
            get
            {
                return _visualizer;
            }
        }

        /// <summary>
        /// Gets or sets the type of the to visualize.
        /// </summary>
        /// <value>
        /// The type of the to visualize.
        /// </value>
        public Type TypeToVisualize
        {
            get
            {
                return _typeToVisualize;
            }
            set
            {
                // Only a different type rebuilds the visualizer. The current Value is not pushed
                // to the new visualizer until Value is set again.
                if (_typeToVisualize != value)
                {
                    _typeToVisualize = value;
                    this.CreateVisualizer();
                    
                    if (SystemTypeResolver.HasShortName(value))
                    {
                        this.TypeName.Content = string.Format(Cognex.Designer.IDE.Properties.Resources.VisualizerHost_Type_column_label, SystemTypeResolver.TypeToName(value));
                    }
                    else
                    {
                        this.TypeName.Content = string.Format(Cognex.Designer.IDE.Properties.Resources.VisualizerHost_Type_column_label, Core.Internal.TypeHelper.GetFriendlyName(value));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the value that will be visualized.
        /// </summary>
        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                // Every assignment re-runs visualization, even when the same value is set again.
                this.VisualizeValue();
            }
        }

        /// <summary>
        /// Boolean flag indicating if the built-in visualizer is complex.
        /// </summary>
        public bool IsComplex
        {
            get
            {
                // Action visualizers count as complex here even when their IsComplex is false.
                return _visualizer != null && (_visualizer.IsComplex || _visualizer.IsActionVisualizer);
            }
        }
        #endregion

        #region Private Methods

        private void CreateVisualizer()
        {
            // A null result means no visualizer handles this type, and SupportsVisualization then
            // reports false.
            this.TextContent.Content = null;
            this.Sep.Visibility = System.Windows.Visibility.Visible;

            if (_visualizer is IDisposable disposable)
            {
                disposable.Dispose();
            }

            _visualizer = _service.CreateVisualizer(_typeToVisualize);

            if (_visualizer == null)
            {
                return;
            }

            // Simple visualizers show their content inline through VisualizeValue. Complex ones
            // only get a hint text, and the separator is Hidden, so it still takes up space in the
            // layout.
            if (!_visualizer.IsComplex)
            {
                return;
            }

            this.TextContent.Content = Cognex.Designer.IDE.Properties.Resources.RightclickToVisualize;
            this.TextContent.Visibility = System.Windows.Visibility.Visible;
            this.Sep.Visibility = System.Windows.Visibility.Hidden;
        }

        private void VisualizeValue()
        {
            if (_visualizer == null)
            {
                return;
            }

            try
            {
                _visualizer.Subject = _value;
                // Complex visualizers receive the subject but leave the hint text in place of
                // content.
                if (_visualizer.IsComplex) return;

                this.TextContent.Content = _visualizer.VisualizerContent;

                // Size.Empty means the visualizer asks for no fixed size, so the label keeps its
                // layout size.
                if(_visualizer.DefaultSize != System.Windows.Size.Empty)
                {
                    this.TextContent.Width = _visualizer.DefaultSize.Width;
                    this.TextContent.Height = _visualizer.DefaultSize.Height;
                }
            }
            catch (Exception ex)
            {
                if (!_visualizer.IsComplex)
                {
                    this.TextContent.Content = ex.Message;
                }
            }
        }

        #endregion
    }
}
