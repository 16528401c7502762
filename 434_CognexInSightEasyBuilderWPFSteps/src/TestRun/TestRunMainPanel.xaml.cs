namespace Cognex.InSight.EasyBuilder.WPF.Steps.TestRun
{
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.InSight.EasyBuilder.ViewModels;

    /// <summary>
    /// Interaction logic for TestRunMainPanel.xaml
    /// </summary>
    public partial class TestRunMainPanel : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunMainPanel"/> class.
        /// </summary>
        public TestRunMainPanel()
        {
            var stopwatch = Stopwatch.StartNew();
            // The trace scope closes when the constructor returns, so it spans
            // InitializeComponent.
            using (SolmetorTraceEzb.Info.TraceFunction())
            {
                this.InitializeComponent();
                // WPF raises Loaded each time the control joins a visual tree, so this message can
                // appear more than once per instance.
                this.Loaded += (c, d) =>
                {
                    SolmetorTraceEzb.Info.TraceMessage(string.Format("{0}: Loaded after {1}.", this.GetType().Name, stopwatch.Elapsed));
                };
            }
        }
    }
}
