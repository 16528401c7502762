/*
 * Hosts an editor for a SmartLineTool built around a view model that it creates, registers with
 * the base class and uses as its data context. Angle drags on the lineNormal control are written
 * into the view model's Angle. Loading binds the record display's selected key to the view model,
 * unloading suspends view model events, and disposal disposes the view model before the base.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using MivaNix.SmartLine;
using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.Implementation;
using Cognex.VisionProUI.LineMax.Implementation.Internal;
using Cognex.VisionProUI.SmartLine.Controls.Properties;

namespace Cognex.VisionProUI.SmartLine.Controls
{
	/// <summary>
	/// Interaction logic for SmartLineEdit.xaml
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(SmartLineEdit))]
	[ToolToToolEditorMap(typeof(SmartLineTool), typeof(SmartLineEdit), typeof(Resources), "SmartLineEdit", "Geometry - Finding & Fitting")]
	public partial class SmartLineEdit : WpfToolEditBase<SmartLineTool>, IComponentConnector
	{
		private readonly SmartLineEditViewModel _viewModel;

		public override double DesiredHeight
		{
			get
			{
				return 700.0;
			}
		}

		public override double DesiredWidth
		{
			get
			{
				return 850.0;
			}
		}

		public override double DesiredMinHeight
		{
			get
			{
				return 630.0;
			}
		}

		public SmartLineEdit()
		{
			InitializeComponent();
			_viewModel = new SmartLineEditViewModel();
			base.ViewModel = _viewModel;
			base.DataContext = _viewModel;
			lineNormal.AngleManipulated += LineNormal_AngleManipulated;
			// The binding is made on each load, and the null-conditional skips it when no record
			// display exists.
			Loaded += delegate
			{
				RecordCollectionDisplay?.SetBinding(RecordCollectionDisplayControl.SelectedRecordKeyProperty, "SelectedRecordKey");
			};
			// Unloading only suspends events; it does not dispose the view model, which Dispose
			// does.
			Unloaded += delegate
			{
				_viewModel.SuspendEvents();
			};
		}

		private void LineNormal_AngleManipulated(object sender, AngleManipulatedEventArgs e)
		{
			_viewModel.Angle = e.ManipulatedAngle;
		}

		public override void Dispose()
		{
			((IDisposable)base.ViewModel)?.Dispose();
			base.Dispose();
		}
	}
}
