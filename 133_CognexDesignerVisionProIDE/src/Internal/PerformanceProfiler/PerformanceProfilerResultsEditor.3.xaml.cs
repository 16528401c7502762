/*
 * Hosts the execution-time results view in an editor window whose title follows its data context.
 * The title starts as a generic resource string. Each time the data context becomes a results view
 * model, the title is copied from that model; any other data context leaves the title unchanged.
 */
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
	/// <summary>
	/// Interaction logic for PerformanceProfilerResultsEditor.xaml
	/// </summary>
	internal partial class PerformanceProfilerResultsEditor
	{
		public PerformanceProfilerResultsEditor(IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
			InitializeComponent();
			Title = Resources.ExecutionTimes;
			DataContextChanged += OnDataContextChanged;
		}

		protected override void OnClosed()
		{
			// Removing the handler here pairs with the subscription in the constructor, so a
			// closed editor stops reacting to data context changes.
			DataContextChanged -= OnDataContextChanged;
			base.OnClosed();
		}

		#region Event Handlers

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			viewModel = DataContext as PerformanceProfilerResultsViewModel;
			if (viewModel != null)
			{
				Title = viewModel.Title;
			}
		}

		#endregion

		#region Member Variables

		private PerformanceProfilerResultsViewModel viewModel;

		#endregion
	}
}
