/*
 * Internal hook that gives a component a settable reference to the editor's ITaskViewModel.
 */
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

internal interface ITaskEditorAware
{
	ITaskViewModel SequenceEditorViewModel { get; set; }
}
