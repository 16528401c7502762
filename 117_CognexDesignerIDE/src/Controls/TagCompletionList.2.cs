/*
 * Fills an auto-complete box with tag names from the located register. It rebuilds the suggestion
 * list when the view model finishes updating, when the control is initialized or loaded, and when
 * IncludeDollarSign changes after initialization. Each rebuild keeps only names that still exist
 * in the register and whose component is an ITag. It drops tags whose Category casts to -3, drops
 * read-only tags when write access is required, and can prefix each name with "$".
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls
{
	public class TagCompletionList : AutoCompleteBox
	{
		public TagCompletionList()
		{
			this.Register = Locator.Current.GetInstance<IRegister>(null);
			this.FilteredTags = new RegisterItemListViewModel<ITag>(this.Register);
			base.FilterMode = AutoCompleteFilterMode.Contains;
			this.InitializeComponent();
		}

		/// <summary>
		/// UpdateFiltering is the only reader of this value, so a change applies at the next
		/// rebuild.
		/// </summary>
		public bool WriteAccessRequired
		{
			get
			{
				return this.writeAccessRequired;
			}
			set
			{
				this.writeAccessRequired = value;
			}
		}

		private void UpdateInternal(object sender, EventArgs e)
		{
			this.UpdateFiltering();
		}

		private void OnUpdateItemsComplete(object sender, EventArgs e)
		{
			this.UpdateFiltering();
		}

		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			AutoCompleteBox autoCompleteBox = (AutoCompleteBox)sender;
			// If the template has no ListBox named "Selector", nothing is scrolled.
			ListBox listBox = autoCompleteBox.Template.FindName("Selector", autoCompleteBox) as ListBox;
			if (listBox == null)
			{
				return;
			}
			listBox.ScrollIntoView(listBox.SelectedItem);
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			this.UpdateFiltering();
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			TextBox textBox = base.Template.FindName("Text", this) as TextBox;
			if (textBox != null)
			{
				textBox.Focus();
			}
		}

		private void UpdateFiltering()
		{
			List<string> list = new List<string>();
			foreach (string name in this.FilteredTags.Items)
			{
				if (!this.Register.Exists(name))
				{
					continue;
				}
				ITag tag = this.Register.GetComponent(name) as ITag;
				if (tag == null || (int)tag.Category == -3)
				{
					continue;
				}
				if (this.WriteAccessRequired && tag.IsReadOnly)
				{
					continue;
				}
				// For example, the name Speed becomes "$Speed" when IncludeDollarSign is true.
				string text = this.IncludeDollarSign ? ("$" + name) : name;
				list.Add(text);
			}
			// Each rebuild assigns a new list as ItemsSource.
			this.ItemsSource = list;
		}

		/// <summary>
		/// The flag stops the handlers from being attached a second time if this runs again.
		/// </summary>
		private void InitializeComponent()
		{
			if (this.initialized)
			{
				return;
			}
			this.initialized = true;
			this.FilteredTags.UpdateItemsComplete += this.OnUpdateItemsComplete;
			base.Initialized += this.UpdateInternal;
			this.Loaded += this.OnLoaded;
			base.SelectionChanged += this.OnSelectionChanged;
			this.IncludeDollarSignChanged += this.OnIncludeDollarSignChanged;
		}

		public bool IncludeDollarSign
		{
			get
			{
				return (bool)base.GetValue(TagCompletionList.IncludeDollarSignProperty);
			}
			set
			{
				base.SetValue(TagCompletionList.IncludeDollarSignProperty, value);
			}
		}

		public event EventHandler IncludeDollarSignChanged;

		private void OnIncludeDollarSignChanged(object sender, EventArgs e)
		{
			// Before initialization the Initialized handler rebuilds the list anyway, so an
			// earlier change is ignored.
			if (!base.IsInitialized)
			{
				return;
			}
			this.UpdateFiltering();
		}

		private readonly IRegister Register;

		private bool initialized;

		private RegisterItemListViewModel<ITag> FilteredTags;

		/// <summary>
		/// The change callback raises IncludeDollarSignChanged, which is how a new value reaches
		/// OnIncludeDollarSignChanged.
		/// </summary>
		public static readonly DependencyProperty IncludeDollarSignProperty = DependencyProperty.Register("IncludeDollarSign", typeof(bool), typeof(TagCompletionList), new PropertyMetadata(false, (d, e) => ((TagCompletionList)d).IncludeDollarSignChanged?.Invoke(d, EventArgs.Empty)));

		private bool writeAccessRequired;
	}
}
