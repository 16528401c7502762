using System;
using Cognex;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Cognex.Designer.Scripting.IDE.Internal.Actions;
using Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace;
using Cognex.Designer.Scripting.IDE.Properties;
using System.Windows.Markup;

namespace Cognex.Designer.Scripting.IDE.Internal.Windows
{
	public class SingleTagReplacer : UserControl, IComponentConnector
	{
		public class SingleReplacementEventArgs : EventArgs
		{
			private int InstancesReplaced_Field;

			public int InstancesReplaced
			{
				get
				{
					return InstancesReplaced_Field;
				}
				set
				{
					InstancesReplaced_Field = value;
				}
			}

			public SingleReplacementEventArgs(int instancesReplaced)
			{
				InstancesReplaced = instancesReplaced;
			}
		}

		private bool _contentLoaded;

		private LocatedReference[] LocatedReferences_Field;

		private string Reference_Field;

		private EventHandler<SingleReplacementEventArgs> eSingleReferenceReplaced;

		internal TextBox txtOriginal;

		internal Button ReplaceButton;

		internal TextBox txtNew;

		internal Label Label1;

		public event EventHandler<SingleReplacementEventArgs> SingleReferenceReplaced
		{
			add
			{
				EventHandler<SingleReplacementEventArgs> eventHandler = eSingleReferenceReplaced;
				EventHandler<SingleReplacementEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<SingleReplacementEventArgs> value2 = (EventHandler<SingleReplacementEventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref eSingleReferenceReplaced, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<SingleReplacementEventArgs> eventHandler = eSingleReferenceReplaced;
				EventHandler<SingleReplacementEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<SingleReplacementEventArgs> value2 = (EventHandler<SingleReplacementEventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref eSingleReferenceReplaced, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public LocatedReference[] LocatedReferences
		{
			get
			{
				return LocatedReferences_Field;
			}
			set
			{
				LocatedReferences_Field = value;
			}
		}

		public string Reference
		{
			get
			{
				return Reference_Field;
			}
			set
			{
				Reference_Field = value;
				txtOriginal.Text = Reference_Field;
				txtNew.Text = Reference_Field;
			}
		}

		public SingleTagReplacer()
		{
			InitializeComponent();
			ReplaceButton.Click += ReplaceButton_Click;
		}

		private void ReplaceButton_Click(object sender, RoutedEventArgs e)
		{
			bool flag = false;
			if (!FindReplaceTool.IsReplaceValid(LocatedReferences, txtOriginal.Text, txtNew.Text, LocatedReferenceType.All, ref flag))
			{
				if (!flag)
				{
					MessageBox.Show(Cognex.Designer.Scripting.IDE.Properties.Resources.TheRequestedSubstitutionIsNotValid);
					return;
				}
				if (MessageBox.Show(Cognex.Designer.Scripting.IDE.Properties.Resources.TheRequestedSubstitutionMayNotBeValidWouldYouLike, Cognex.Designer.Scripting.IDE.Properties.Resources.Replace__2, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
				{
					return;
				}
			}
			int instancesReplaced = 0;
			FindReplaceTool.Replace(LocatedReferences, txtOriginal.Text, txtNew.Text, true, ref instancesReplaced);
			if (eSingleReferenceReplaced != null)
			{
				this.eSingleReferenceReplaced(this, new SingleReplacementEventArgs(instancesReplaced));
			}
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (!_contentLoaded)
			{
				_contentLoaded = true;
				Uri resourceLocator = new Uri("/Cognex.Designer.Scripting;component/ide/internal/windows/singletagreplacer.xaml", UriKind.Relative);
				Application.LoadComponent(this, resourceLocator);
			}
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				txtOriginal = (TextBox)target;
				break;
			case 2:
				ReplaceButton = (Button)target;
				break;
			case 3:
				txtNew = (TextBox)target;
				break;
			case 4:
				Label1 = (Label)target;
				break;
			default:
				_contentLoaded = true;
				break;
			}
		}
	}
}
