/*
 * A WPF combo box that lets the user pick a function name as the target of a DynamicCommand bound
 * through the Value dependency property. The items are rebuilt from the function manager whenever
 * the register or the function manager raises a change. Handlers on those shared services are
 * attached in the constructor, removed on Unloaded and attached again on Loaded. Typing in the
 * editable box is throttled through Rx and then filters the items and opens the drop-down. A
 * selection writes a new DynamicCommand back to Value only when its target differs, ignoring case,
 * from the current one.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.ServiceLocator;
using NotifyCollectionChangedEventArgs = System.Collections.Specialized.NotifyCollectionChangedEventArgs;

namespace Cognex.Designer.IDE.Internal.Commands;

/// <summary>
/// Interaction logic for DynamicCommandControl.xaml
/// </summary>
public partial class DynamicCommandControl
{
    /// <summary>
    /// Both services come from the locator at construction and outlive the control, so every
    /// handler attached to them must be detached in OnUnloaded.
    /// </summary>
    private readonly IRegister register = Locator.Current.GetInstance<IRegister>();
    private readonly IFunctionManager functionManager = Locator.Current.GetInstance<IFunctionManager>();

    /// <summary>
    /// Last good selection, put back on lost focus when the combo ends up with no selection, for
    /// example after typed text that matches no item.
    /// </summary>
    private DynamicCommandValueDefinition savedSelectedValue;
    private bool setupEvents;
    /// <summary>
    /// Set to Selection when the selection changes, so that the next throttled Search skips
    /// filtering once and resets it to User.
    /// </summary>
    private TextChangeOrigin textChangeOrigin;

    private string zone;
    public DynamicCommandControl()
    {
        InitializeComponent();

        register.ComponentRenamed += Register_ComponentRenamed;
        register.ComponentChanged += RegisterComponentChanged;
        functionManager.FunctionsChanged += FunctionManagerFunctionsChanged;

        UpdateList();
        combo.DisplayMemberPath = nameof(DynamicCommandValueDefinition.Name);
        SetupEvents();
        Unloaded += OnUnloaded;
        Loaded += OnLoaded;

        initialChangeWatchDisposable = SetupTextSearchOfComboboxUsingPreviewTextInputEvent();
    }

    public DynamicCommand Value
    {
        get => (DynamicCommand)this.GetValue(ValueProperty);
        set => this.SetValue(ValueProperty, value);
    }

    public string Zone
    {
        get => zone;
        set => zone = value;
    }

    /// <summary>
    /// Uses Zone when it is set and otherwise the register's default zone. Functions whose parent
    /// component is a memory tag are left out. A leading item with an empty name lets the user
    /// choose no target, and the rest are ordered by function name.
    /// </summary>
    public void UpdateList()
    {
        var accessZone = register.DefaultZone;
        if (!string.IsNullOrEmpty(Zone))
        {
            accessZone = Zone;
        }

        var emptyItem = new DynamicCommandValueDefinition { Name = "" };
        emptyItem.SetValue("");

        var items = new List<DynamicCommandValueDefinition>();
        items.Add(emptyItem);

        items.AddRange(functionManager.Functions
            .Where(f => functionManager.IsAccessible(f.Name, accessZone) && f.Handle.Parent?.GetComponent() is not IMemoryTag)
            .Select(f =>
            {
                var item = new DynamicCommandValueDefinition { Name = f.Name };
                item.SetValue(f.Name);
                return item;
            })
            .OrderBy(f => f.GetValue()));

        // BeginInvoke queues the assignment on the combo's dispatcher, so service events raised on
        // another thread do not touch the control; the new list appears only after this method
        // returns.
        combo.Dispatcher.BeginInvoke(new Action(() => combo.ItemsSource = items));
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Attaches to the shared services again after an unload; removing first keeps one handler each.
        register.ComponentRenamed -= Register_ComponentRenamed;
        functionManager.FunctionsChanged -= FunctionManagerFunctionsChanged;
        register.ComponentChanged -= RegisterComponentChanged;
        register.ComponentRenamed += Register_ComponentRenamed;
        functionManager.FunctionsChanged += FunctionManagerFunctionsChanged;
        register.ComponentChanged += RegisterComponentChanged;
        // The previous text subscription is disposed before a new one is made, so reloading never
        // leaves two searches running.
        initialChangeWatchDisposable?.Dispose();
        initialChangeWatchDisposable = SetupTextSearchOfComboboxUsingPreviewTextInputEvent();
        UpdateList();
    }

    private void OnUnloaded(object sender, EventArgs e)
    {
        register.ComponentRenamed -= Register_ComponentRenamed;
        functionManager.FunctionsChanged -= FunctionManagerFunctionsChanged;
        register.ComponentChanged -= RegisterComponentChanged;
        initialChangeWatchDisposable?.Dispose();
    }

    private void RegisterComponentChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        UpdateList();
    }

    private void Register_ComponentRenamed(object sender, ComponentEventArgs e)
    {
        UpdateList();
    }

    private void FunctionManagerFunctionsChanged(object sender, FunctionDescriptorChangedEventArgs e)
    {
        UpdateList();
    }

    /// <summary> 
    /// Identifies the Value dependency property. 
    /// </summary> 
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value),
        typeof(object), typeof(DynamicCommandControl), new FrameworkPropertyMetadata(null,
            FrameworkPropertyMetadataOptions.None, OnValuePropertyChanged));

    /// <summary>
    /// Builds a fresh definition rather than looking one up; selection still works because Equals
    /// compares names, so a Target of "Run" selects the list item named "Run".
    /// </summary>
    private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var commandControl = (DynamicCommandControl)d;
        var newValue = e.NewValue as DynamicCommand;

        var newSelectedValue = new DynamicCommandValueDefinition { Name = newValue?.Target };
        newSelectedValue.SetValue(newValue?.Target);

        commandControl.combo.SelectedValue = newSelectedValue;
    }

    private void ComboLostFocus(object sender, RoutedEventArgs e)
    {
        // A definition here means a real list item is selected, so it is remembered.
        if (combo.SelectedValue is DynamicCommandValueDefinition selectedValue)
        {
            savedSelectedValue = selectedValue;
        }
        else
        {
            if (this.savedSelectedValue != null)
            {
                combo.SelectedValue = this.savedSelectedValue;
                combo.Text = this.savedSelectedValue.GetValue();
            }
        }
    }

    /// <summary>
    /// While Value is null, any selection creates the first command without the case check or
    /// updating savedSelectedValue. Later, setting Value re-enters OnValuePropertyChanged, which
    /// selects the same name again, and that second SelectionChanged stops at the comparison below.
    /// </summary>
    private void ComboOnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (Value == null)
        {
            if (combo.SelectedValue is DynamicCommandValueDefinition selected)
            {
                Value = new DynamicCommand { Target = selected.GetValue() };
            }

            return;
        }

        if (combo.SelectedValue == null)
        {
            return;
        }

        var newValue = new DynamicCommand { Target = ((DynamicCommandValueDefinition)combo.SelectedValue).GetValue() };

        var oldValue = Value.Target;
        // Case-insensitive: picking "run" while the target is "Run" keeps the existing Value.
        if (string.Compare(oldValue, newValue.Target, true) == 0)
        {
            return;
        }

        Value = newValue;

        var newSavedValue = new DynamicCommandValueDefinition { Name = newValue.Target };
        newSavedValue.SetValue(newValue.Target);
        savedSelectedValue = newSavedValue;
    }

    /// <summary>
    /// The flag keeps ComboOnSelectionChanged attached exactly once however often this is called.
    /// </summary>
    private void SetupEvents()
    {
        if (setupEvents)
        {
            return;
        }

        setupEvents = true;

        combo.SelectionChanged += ComboOnSelectionChanged;
    }

    private void ComboOnLoaded(object sender, RoutedEventArgs e)
    {
        textChangeOrigin = TextChangeOrigin.User;
    }

    private void ComboSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        textChangeOrigin = TextChangeOrigin.Selection;
    }

    private IDisposable? initialChangeWatchDisposable;
    /// <summary>
    /// Search runs only after typing has paused for 500 ms, not on every keystroke.
    /// </summary>
    private TimeSpan textChangedThrottle = TimeSpan.FromMilliseconds(500);

    private IDisposable SetupTextSearchOfComboboxUsingPreviewTextInputEvent()
    {
        // Disposing the returned subscription removes the TextChanged handler. ObserveOn moves the
        // throttled timer callback onto the UI thread before Search touches the combo.
        return Observable.FromEventPattern<TextChangedEventHandler, TextChangedEventArgs>(a => this.combo.AddHandler(TextBox.TextChangedEvent, a),
                a => this.combo.RemoveHandler(TextBox.TextChangedEvent, a))
            .Throttle(textChangedThrottle)
            .ObserveOn(this.Dispatcher)
            .Subscribe(_ => Search());
    }

    /// <summary>
    /// Returns early when the combo is not loaded or its template has no editable text box.
    /// </summary>
    private void Search()
    {
        if (!combo.IsLoaded)
        {
            return;
        }

        var textBox = combo.Template.FindName("PART_EditableTextBox", combo) as TextBox;
        if (textBox == null)
        {
            return;
        }

        var searchString = textBox.Text;
        var oldcursor = textBox.CaretIndex;

        // Choosing an item writes its name into the text box and raises TextChanged; that one
        // change must not be treated as a search.
        if (textChangeOrigin == TextChangeOrigin.Selection)
        {
            textChangeOrigin = TextChangeOrigin.User;
            return;
        }

        // Clearing the selection would replace the typed text, so the captured text is written
        // back to keep what the user typed.
        if (combo.SelectionBoxItem != null && combo.SelectedValue != null)
        {
            combo.SelectedItem = null;
            textBox.Text = searchString;
        }

        // Empty text shows every item again and drops the selection; otherwise only matching items
        // stay visible.
        if (string.IsNullOrEmpty(searchString))
        {
            combo.Items.Filter = null;
            combo.SelectedItem = null;
        }
        else
        {
            combo.Items.Filter = item => FilterText(item, searchString);
        }

        // Refocusing the text box keeps keyboard input there while the drop-down opens, and the
        // caret captured earlier is restored with nothing selected so typing continues in place.
        Keyboard.ClearFocus();
        Keyboard.Focus(textBox);
        combo.IsDropDownOpen = true;

        textBox.SelectionStart = oldcursor;
        textBox.SelectionLength = 0;
    }

    private enum TextChangeOrigin
    {
        Selection,
        User
    }

    /// <summary>
    /// List item pairing a display Name with a stored value; the code here always sets both to the
    /// same function name. Equality uses only Name.
    /// </summary>
    private class DynamicCommandValueDefinition
    {
        string target;

        public string Name { get; set; }
        public string GetValue()
        {
            return target;
        }
        
        public void SetValue(string value) {
            target = value;
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            if (obj is not DynamicCommandValueDefinition item)
            {
                return false;
            }

            return (string)item.Name == Name;
        }
    }

    /// <summary>
    /// Case-insensitive substring match on Name under the current culture, so "run" keeps
    /// "StopRunning". Anything that is not a definition is hidden, and the empty item never matches
    /// a non-empty search.
    /// </summary>
    private bool FilterText(object item, string searchString)
    {
        var comboItem = item as DynamicCommandValueDefinition;

        if (comboItem == null)
        {
            return false;
        }

        return comboItem.Name.IndexOf(searchString, 0, StringComparison.CurrentCultureIgnoreCase) != -1;
    }

    /// <summary>
    /// Opening the list with an item selected replaces any leftover search filter with one that
    /// accepts every item, so the full list shows.
    /// </summary>
    private void ComboOnDropDownOpened(object? sender, EventArgs e)
    {
        if (combo.SelectedValue is DynamicCommandValueDefinition)
        {
            combo.Items.Filter = _ => true;
        }
    }
}
