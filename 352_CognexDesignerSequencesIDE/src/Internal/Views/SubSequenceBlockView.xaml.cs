using System;
using System.Composition;
using System.Windows;
using System.Windows.Controls;

using Cognex.Designer.Sequences.IDE.Internal.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
	[Shared]
	public class SubSequenceBlockView : BlockView, IBlockView, System.Windows.Markup.IComponentConnector
	{
		private SmartCanvas _sequenceEditorElementCanvas;
		private bool _contentLoaded;

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			_sequenceEditorElementCanvas = GetTemplateChild("PART_SequenceElementCanvas") as SmartCanvas;
		}
		
		/// <summary>Initializes Sub Sequence Block View.</summary>
		#pragma warning disable CA1502 // Avoid excessive complexity
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}

			_contentLoaded = true;
			System.Windows.Application.LoadComponent(this, new System.Uri("/Cognex.Designer.Sequences.IDE;component/internal/views/subsequenceblockview.xaml", System.UriKind.Relative));
		}
		#pragma warning restore CA1502 // Avoid excessive complexity

		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			this._contentLoaded = true;
		}
		
	}
}
