using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.Scripting;

namespace Cognex.Designer.HMI.Controls
{
	using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	/// <summary>
	/// Interaction logic for Slider.xaml
	/// </summary>
	[CategoryAttribute(typeof(Resources), "UserInputs", "User Inputs")]
	[DisplayNameAttribute(typeof(Resources), "Slider")]
	[DescriptionAttribute(typeof(Resources), "EnablesTheUserToChooseBetweenARangeOfValuesBy")]
	[TypeNameAttribute("WPFSlider")]
	public partial class Slider : Element, IComponentConnector
	{
		private bool scriptPointesSubscribed;
		private bool integerStep;

		/// <summary>
		///     Initializes a new instance of the <see cref="Slider"/> class.
		/// </summary>
		public Slider()
		{
			InitializeComponent();
			// Subscribing after InitializeComponent is required because editSlider is only created
			// there.
			InitialzeScriptPoints();
		}

		/// <summary>
		/// Will truncate the Value to an Integer
		/// </summary>
		[DisplayNameAttribute(typeof(Resources), "IntegerStep")]
		[EditableAttribute(0)]
		[CategoryAttribute(typeof(Resources), "Behavior")]
		public bool IntegerStep
		{
			get { return integerStep; }
			set { integerStep = value; }
		}

		/// <summary>
		/// Gets/Sets large change of the Slider
		/// </summary>
		[DisplayNameAttribute(typeof(Resources), "LargeChange")]
		[EditableAttribute(0)]
		[CategoryAttribute(typeof(Resources), "Behavior")]
		public double LargeChange
		{
			get { return editSlider.LargeChange; }
			set { editSlider.LargeChange = value; }
		}

		/// <summary>
		/// Gets/Sets Maximum of the Slider
		/// </summary>
		[DisplayNameAttribute(typeof(Resources), "MaximumValue")]
		[BindableAttribute]
		[EditableAttribute(0)]
		[CategoryAttribute(typeof(Resources), "FrequentlyUsed")]
		public double MaximumValue
		{
			get { return editSlider.Maximum; }
			set { editSlider.Maximum = value; }
		}

		/// <summary>
		/// Gets/Sets Minimum of the Slider
		/// </summary>
		[DisplayNameAttribute(typeof(Resources), "MinimumValue")]
		[BindableAttribute]
		[EditableAttribute(0)]
		[CategoryAttribute(typeof(Resources), "FrequentlyUsed")]
		public double MinimumValue
		{
			get { return editSlider.Minimum; }
			set { editSlider.Minimum = value; }
		}

		/// <summary>
		/// Gets/Sets small change of the Slider
		/// </summary>
		[DisplayNameAttribute(typeof(Resources), "SmallChange")]
		[EditableAttribute(0)]
		[CategoryAttribute(typeof(Resources), "Behavior")]
		public double SmallChange
		{
			get { return editSlider.SmallChange; }
			set { editSlider.SmallChange = value; }
		}

		/// <summary>
		/// Gets/Sets a tab index of the Slider
		/// </summary>
		[DisplayNameAttribute(typeof(Resources), "TabIndex")]
		[EditableAttribute(0)]
		[BindableAttribute]
		[CategoryAttribute(typeof(Resources), "Behavior")]
		public int TabOrder
		{
			get { return editSlider.TabIndex; }
			set { editSlider.TabIndex = value; }
		}

		/// <summary>
		/// Gets/Sets Value of the Slider
		/// </summary>
		[DisplayNameAttribute(typeof(Resources), "Value")]
		[BindableAttribute]
		[EditableAttribute(0)]
		[CategoryAttribute(typeof(Resources), "FrequentlyUsed")]
		[DispatcherAttribute("UI")]
		[PublishedAttribute()]
		public double Value
		{
			get 
			{ 
				// With IntegerStep on, the getter truncates toward zero but the inner slider keeps
				// its fractional value, so 3.7 reads as 3 and -2.5 reads as -2. Turning
				// IntegerStep on or off raises no change notification.
				if (IntegerStep)
					return (int)editSlider.Value;
				else 
					return editSlider.Value;
			}
			set 
			{ 
				// The inner slider coerces the value into the range from Minimum to Maximum, so a
				// bound value of 150 on a 0-100 slider is stored and read back as 100.
				editSlider.Value = value;
				// This notification is raised even when the value has not changed. An actual
				// change also raises ValueChanged, which notifies a second time and runs the
				// script.
				OnPropertyChanged(nameof(Value));
			}
		}


		/// <summary>
		/// Gets all the ScriptPoints prepared for this Control.
		/// </summary>
		protected override ScriptablePoint[] GetAllScriptPoints()
		{
			// The script receives the sender and the event args in that order, as built in the
			// change handler.
			var args = new[]
			{
				new ArgumentDescriptor("obj", typeof(object)),
				new ArgumentDescriptor("e", typeof(EventArgs))
			};

			var sp = new ScriptablePoint("ValueChanged", nameof(Cognex.Designer.HMI.Controls.Properties.Resources.RunsTheScriptWhenTheSliderValueHasChanged), Cognex.Designer.HMI.Controls.Properties.Resources.RunsTheScriptWhenTheSliderValueHasChanged, args, typeof(void), false);

			// The ValueChanged name here must match the name passed to RunScript in the change
			// handler.
			return new[] {sp, MouseMoveScriptPoint, MouseEnterScriptPoint, MouseLeaveScriptPoint};
		}

		/// <summary>
		/// Set an initial focus to the inner editing control
		/// </summary>
		protected override void SetFocus()
		{
			editSlider.Focus();
		}

		private void editSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			// Notifying before the script runs means bindings already hold the new value when the
			// script reads it.
			OnPropertyChanged(nameof(Value));
			RunScript("ValueChanged", new object[] { sender, e });
		}

		private void InitialzeScriptPoints()
		{
			// The guard keeps the ValueChanged handler from being attached twice, which would
			// notify bindings and run the script twice for every change.
			if (scriptPointesSubscribed) return;

			scriptPointesSubscribed = true;
			editSlider.ValueChanged += editSlider_ValueChanged;
		}

	}

}
