/*
 * Document editor for profiler results that takes its title from a
 * PerformanceProfilerResultsViewModel whenever one becomes its data context.
 */
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
	internal partial class PerformanceProfilerResultsEditor : DocumentEditor
	{
		private PerformanceProfilerResultsViewModel _viewModel;

		public PerformanceProfilerResultsEditor(IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{
			InitializeComponent();
			DataContextChanged += OnDataContextChanged;
			Title = Cognex.Designer.VisionPro.IDE.Properties.Resources.VisionFileVersionControl;
		}

		protected override void OnClosed()
		{
			// Unsubscribing keeps the closed editor from reacting to later data context changes.
			DataContextChanged -= OnDataContextChanged;
			base.OnClosed();
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Any other data context clears the cached view model but leaves the current title
			// unchanged.
			_viewModel = DataContext as PerformanceProfilerResultsViewModel;
			if (_viewModel == null)
				return;

			Title = _viewModel.Title;
		}
	}
}
