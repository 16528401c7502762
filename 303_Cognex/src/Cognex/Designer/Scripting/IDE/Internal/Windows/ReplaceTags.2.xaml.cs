/*
 * Collects tag references from the selected application components, groups them by tag name
 * regardless of case, and shows one SingleTagReplacer row per tag in stckItems. The Replace button
 * checks the original and new text with FindReplaceTool, asks for confirmation when a substitution
 * is only questionable, replaces across every collected reference and reports the count. After
 * each replacement, from the dialog or from a row, RefreshData rebuilds the references and rows.
 * SelectedElements must be set before the window loads, because RefreshData iterates it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Designer.Scripting.IDE.Internal.Windows
{
	/// <summary>
	/// Interaction logic for ReplaceTags.xaml
	/// </summary>
	public partial class ReplaceTags : DesignerDialogWindow
	{
		/// <summary>
		/// Keeps the handlers from being attached twice if HookEvents runs again.
		/// </summary>
		private bool _eventsHooked;

		private IApplicationComponent[] _elements;

		/// <summary>
		/// All references found by the last RefreshData; null until the window has loaded.
		/// </summary>
		private LocatedReference[] pillLocatedReferences;

		/// <summary>
		/// Tag name to its references; the case-insensitive comparer set in the constructor makes
		/// "Tag1" and "TAG1" one group.
		/// </summary>
		private Dictionary<string, List<LocatedReference>> tagArray;

		public IApplicationComponent[] SelectedElements
		{
			get
			{
				return this._elements;
			}
			set
			{
				this._elements = value;
			}
		}

		public ReplaceTags()
		{
			InitializeComponent();
			this.tagArray = new Dictionary<string, List<LocatedReference>>(StringComparer.InvariantCultureIgnoreCase);
			HookEvents();
		}

		private void HookEvents()
		{
			if (this._eventsHooked)
			{
				return;
			}
			this._eventsHooked = true;
			this.Loaded += OnLoaded;
			this.OkButtonClicked += OnOkButtonClicked;
			this.ReplaceButton.Click += ReplaceButtonClicked;
		}

		private void OnOkButtonClicked(object sender, RoutedEventArgs e)
		{
			base.DialogResult = true;
		}

		private void ReplaceButtonClicked(object sender, RoutedEventArgs e)
		{
			this.lblMessage.Content = "";
			bool flag = false;
			int num;
			if (this.pillLocatedReferences == null)
			{
				lblMessage.Content = Cognex.Designer.Scripting.IDE.Properties.Resources.ThereAreNoTagsToReplace;
				return;
			}
			if (this.pillLocatedReferences.Length == 0)
			{
				lblMessage.Content = Cognex.Designer.Scripting.IDE.Properties.Resources.ThereAreNoTagsToReplace;
				return;
			}
			if (this.txtNew.Text.Length == 0)
			{
				this.lblMessage.Content = Cognex.Designer.Scripting.IDE.Properties.Resources.NoReplacementTextEntered;
				return;
			}
			if (this.txtOriginal.Text.Length == 0)
			{
				this.lblMessage.Content = Cognex.Designer.Scripting.IDE.Properties.Resources.NoReplacementTextEntered;
				return;
			}
			// When validation fails, flag tells the cases apart: false rejects outright, true
			// means the substitution may still work and the user chooses Yes or No.
			if (!FindReplaceTool.IsReplaceValid(this.pillLocatedReferences, this.txtOriginal.Text, this.txtNew.Text, LocatedReferenceType.All, ref flag))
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
			num = 0;
			// num is filled through ref with the number of instances replaced, which the message
			// then shows.
			FindReplaceTool.Replace(this.pillLocatedReferences, this.txtOriginal.Text, this.txtNew.Text, true, ref num);
			lblMessage.Content = string.Format(Cognex.Designer.Scripting.IDE.Properties.Resources.InstancesReplaced0, num);
			// The replacement changed the tags, so the groups and rows are rebuilt from the
			// components.
			RefreshData();
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			RefreshData();
		}

		private void SingleInstanceReplaced(object sender, SingleTagReplacer.SingleReplacementEventArgs e)
		{
			lblMessage.Content = string.Format(Cognex.Designer.Scripting.IDE.Properties.Resources.InstancesReplaced0, e.InstancesReplaced);
			RefreshData();
		}

		private void RefreshData()
		{
			List<LocatedReference> list = new List<LocatedReference>();
			// A null SelectedElements makes this foreach throw NullReferenceException.
			IApplicationComponent[] array = this._elements;
			foreach (IApplicationComponent element in array)
			{
				list.AddRange(FindReplaceTool.FindTags(element));
			}
			this.pillLocatedReferences = list.ToArray();
			this.tagArray.Clear();
			LocatedReference[] array2 = this.pillLocatedReferences;
			foreach (LocatedReference locatedReference in array2)
			{
				if (!this.tagArray.ContainsKey(locatedReference.Reference))
				{
					List<LocatedReference> list2 = new List<LocatedReference>();
					list2.Add(locatedReference);
					this.tagArray.Add(locatedReference.Reference, list2);
				}
				else
				{
					// The upper-cased key still finds the entry because the comparer ignores case.
					// For example, "Tag1" creates key "Tag1", and a later "tag1" is looked up as
					// "TAG1" and joins that list, so the shown name keeps the first casing seen.
					this.tagArray[locatedReference.Reference.ToUpperInvariant()].Add(locatedReference);
				}
			}
			// Rows are discarded and recreated on every refresh, so each row's data matches the
			// current references.
			this.stckItems.Children.Clear();
			foreach (KeyValuePair<string, List<LocatedReference>> current in this.tagArray)
			{
				SingleTagReplacer singleTagReplacer = new SingleTagReplacer();
				// NaN width lets WPF size the row to its container instead of a fixed width.
				singleTagReplacer.Width = double.NaN;
				singleTagReplacer.Reference = current.Key;
				singleTagReplacer.LocatedReferences = current.Value.ToArray();
				singleTagReplacer.SingleReferenceReplaced += SingleInstanceReplaced;
				this.stckItems.Children.Add(singleTagReplacer);
			}
		}
	}
}
