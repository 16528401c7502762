/*
 * Exports an IView for the project location content step; Supports matches it only to
 * ProjectLocationContentViewModel by exact type.
 */
using System.Composition;
using System;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels;
using Cognex.Designer.Remote.Editor.ProjectSelection;
using System.Windows;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Views
{
	/// <summary>
	/// Interaction logic for ProjectLocationContentView.xaml
	/// </summary>
	[Export(typeof(IView))]
	public partial class ProjectLocationContentView : IView
	{
		public bool Supports(Type viewModelType) => viewModelType == typeof(ProjectLocationContentViewModel);
		/// <summary>
		/// Unsubscribes itself on its first call, so while attached it handles at most one
		/// DataContext change and does nothing else.
		/// </summary>
		private void ProjectLocationContentView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			this.DataContextChanged -= this.ProjectLocationContentView_DataContextChanged;
		}
	}
}
