/*
 * Defines the performance profiler results document. The provider builds the editor with a view
 * model made from the document path. The editor takes its title from any results view model set as
 * its data context.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.PerformanceProfiler;
using Cognex.Designer.VisionPro.IDE.Internal.Editors.ImageRecorder;
using Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
	/// <summary>
	/// Interaction logic for PerformanceProfilerResultsEditor.xaml
	/// </summary>
	internal partial class PerformanceProfilerResultsEditor : DocumentEditor
	{
		protected override void OnClosed( )
		{
			// Detaching the handler stops a closed editor from reacting to later data context
			// changes.
			DataContextChanged -= OnDataContextChanged;
			base.OnClosed( );
		}

		private void OnDataContextChanged( object a, DependencyPropertyChangedEventArgs b )
		{
			// Any other data context type gives null here, and the title then stays as it was.
			viewModel = DataContext as PerformanceProfilerResultsViewModel;
			if( viewModel != null ) {
				base.Title = viewModel.Title;
			}
		}
	}

	[Shared]
	[Export( typeof( IDocumentProvider ) )]
	internal class ProfilerResultsDocumentProvider : DocumentProvider<IPerformanceProfilerService>
	{
		public override DocumentEditor CreateDocument( IApplicationComponent subject, string path )
		{
			PerformanceProfilerResultsEditor performanceProfilerResultsEditor = new PerformanceProfilerResultsEditor( _modeProvider )
			{
				Subject = subject,
				Path = path,
				DataContext = new PerformanceProfilerResultsViewModel( path, _backgroundWaiter )
			};
			return performanceProfilerResultsEditor;
		}

		/// <summary>
		/// This document type supplies no property-editing content, and the toolbox override below
		/// likewise supplies none.
		/// </summary>
		protected override EditorContent GetPropertyEdit( )
		{
			return null;
		}

		protected override EditorContent GetToolboxEdit( )
		{
			return null;
		}
	}
}
