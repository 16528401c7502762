/*
 * Builds an auto-complete list of tag names from the register. The constructor resolves the
 * register, creates a list view model over its tags and hooks the events. PopulateList then
 * rebuilds ItemsSource when the control is initialized or loaded, when IncludeDollarSign changes,
 * and when the view model finishes an item update. Each rebuild keeps only keys that resolve to a
 * tag with a defined category. It drops read-only tags when WriteAccessRequired is set and can
 * prefix each name with a dollar sign. Matching uses Contains, so typed text can hit any part of a
 * name.
 */
namespace Cognex.Designer.IDE.Controls;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

public class TagCompletionList : AutoCompleteBox
{
    private readonly IRegister register;

    private bool isInitialized;

    private ViewModel.RegisterItemListViewModel<ITag> viewModel;

    private bool writeAccessRequired;

    /// <summary>
    /// Defaults to false; its change callback forwards the change to the instance's
    /// IncludeDollarSignChanged event, which the constructor wires to a list rebuild.
    /// </summary>
    public static readonly DependencyProperty IncludeDollarSignProperty =
        DependencyProperty.Register(
        nameof(IncludeDollarSign),
        typeof(bool),
        typeof(TagCompletionList),
        new PropertyMetadata(false, OnIncludeDollarSignChanged));

    public event EventHandler IncludeDollarSignChanged;

    private static void OnIncludeDollarSignChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((TagCompletionList)d).IncludeDollarSignChanged?.Invoke(d, EventArgs.Empty);
    }

    public TagCompletionList()
    {
        this.register = Cognex.ServiceLocator.Locator.Current.GetInstance<IRegister>();

        if (!this.isInitialized)
        {
            this.FilterMode = AutoCompleteFilterMode.Contains;
            this.viewModel = new Cognex.Designer.IDE.Controls.ViewModel.RegisterItemListViewModel<ITag>(this.register);

            this.Initialized += this.TagCompletionList_Initialized;

            this.Loaded += this.TagCompletionList_Loaded;

            this.SelectionChanged += this.TagCompletionList_SelectionChanged;

            this.isInitialized = true;
        }

        // re-populate the list if the includeDollarSign property is changed
        this.IncludeDollarSignChanged += this.TagCompletionList_IncludeDollarSignChanged;
        this.viewModel.UpdateItemsComplete += this.ViewModel_UpdateItemsComplete;
    }

    /// <summary>
    /// This is a plain property, not a dependency property, so setting it does not rebuild the
    /// list; it takes effect at the next Initialized, Loaded, dollar-sign change or view-model
    /// update.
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

    public bool IncludeDollarSign
    {
        get
        {
            return (bool)this.GetValue(IncludeDollarSignProperty);
        }

        set
        {
            this.SetValue(IncludeDollarSignProperty, value);
        }
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // Focuses the search box only when the template supplies a TextBox named
        // PART_SearchTextBox; other templates are left as they are.
        if (this.Template.FindName("PART_SearchTextBox", this) is TextBox edit)
        {
            edit.Focus();
        }
    }

    /// <summary>
    /// Get called when the TagCompleationTextBox and its tags are loaded and ready to display/use.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event arguments.</param>
    private void TagCompletionList_Initialized(object sender, EventArgs e)
    {
        this.PopulateList();
    }

    private void TagCompletionList_Loaded(object sender, RoutedEventArgs e)
    {
        this.PopulateList();
    }

    private void TagCompletionList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        var box = (AutoCompleteBox)sender;
        // Keeps the selected suggestion scrolled into view; a template without an element named
        // Selector is passed over by the null check.
        var selector = (ListBox)box.Template.FindName("Selector", box);
        if (selector != null)
        {
            selector.ScrollIntoView(selector.SelectedItem);
        }
    }

    private void PopulateList()
    {
        var items = new List<string>();
        foreach (var key in this.viewModel.Items)
        {
            // Keys that do not resolve to a component, or that resolve to a component that is not
            // a tag, are silently left out.
            if (this.register.TryGetComponent(key, out IApplicationComponent component) && component is ITag item)
            {
                if (item.Category == TagCategory.Undefined)
                {
                    continue;
                }

                if (this.WriteAccessRequired)
                {
                    if (item.IsReadOnly)
                    {
                        continue;
                    }
                }

                if (this.IncludeDollarSign)
                {
                    // For example, the key Cam1.Exposure becomes $Cam1.Exposure.
                    items.Add($"${key}");
                }
                else
                {
                    items.Add(key);
                }
            }
        }

        // A new list is assigned each time, replacing the previous suggestions rather than merging
        // with them.
        this.ItemsSource = items;
    }

    private void TagCompletionList_IncludeDollarSignChanged(object sender, EventArgs e)
    {
        // Uses the framework IsInitialized state, not the private isInitialized flag; before
        // initialization the Initialized handler populates the list anyway.
        if (this.IsInitialized)
        {
            this.PopulateList();
        }
    }

    private void ViewModel_UpdateItemsComplete(object sender, EventArgs e)
    {
        this.PopulateList();
    }
}
