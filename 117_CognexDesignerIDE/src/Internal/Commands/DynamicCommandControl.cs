/*
 * A combo box for choosing a named function as the target of a DynamicCommand, bound through the
 * Value dependency property. The list is rebuilt from the function manager whenever functions,
 * component names or the component catalog change. Those events are attached while the control is
 * loaded, dropped on unload and attached again on the next load. Typing in the editable box is
 * throttled and then narrows the list by substring match. A flag records whether a text change
 * came from picking an item, so the next filter pass can skip it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Composition;
using System.Linq;
using System.Reactive;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Reactive.Linq;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.UI.Utils;
using System.Windows.Input;
using Cognex.Designer.Core.Internal;
using Cognex.ServiceLocator;
using Cognex.Designer.Utils;

namespace Cognex.Designer.IDE.Internal.Commands
{
    /// <summary>
    /// Interaction logic for DynamicCommandControl.xaml
    /// </summary>
    public partial class DynamicCommandControl : UserControl
    {
        /// <summary>
        /// Services are resolved once from the locator; m_View is whichever view is current when
        /// the control is constructed.
        /// </summary>
        readonly IRegister m_Register;
        readonly IFunctionManager m_Manager;
        readonly IUserView m_View;
        IDisposable m_FilterTypingObservable;
        IDisposable m_OnCatalogChangedSubscription;

        /// <summary>
        /// Every change to Value, including one made from inside this control, runs
        /// OnTypedCommandChanged to mirror the new target into the combo.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
                    DependencyProperty.Register("Value", typeof(object), typeof(DynamicCommandControl),
                    new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, OnTypedCommandChanged));

        /// <summary>
        /// Typing must pause this long before the filter is applied, so one filter pass runs per
        /// burst of keystrokes.
        /// </summary>
        readonly private TimeSpan FILTER_DELAY = TimeSpan.FromMilliseconds(500);

        public DynamicCommandControl()
        {
            InitializeComponent();

            // These must be resolved before Subscribe and UpdateList, which both use them.
            m_Register = Locator.Current.GetInstance<IRegister>();
            m_Manager = Locator.Current.GetInstance<IFunctionManager>();
            m_View = Locator.Current.GetInstance<IDevEnvViewManager>().CurrentView;
            Subscribe();

            UpdateList();

            combo.DisplayMemberPath = "Name";
            HookSelectionChanged();
            this.Unloaded += Control_Unloaded;
            this.Loaded += Control_Loaded;
        }

        void Subscribe()
        {
            m_Register.ComponentRenamed += M_Register_ComponentRenamed;
            m_Manager.FunctionsChanged += M_Manager_FunctionsChanged;

            // A burst of catalog changes within 200 ms of each other collapses into a single list
            // refresh.
            m_OnCatalogChangedSubscription = Observable.FromEventPattern<NotifyCollectionChangedEventArgs>(
                    (h) => m_Register.ComponentChanged += h,
                    (h) => m_Register.ComponentChanged -= h)
                    .ObserveOn(this.Dispatcher)
                    .Throttle(TimeSpan.FromMilliseconds(200))
                    .Subscribe(OnCatalogChanged);

            // Throttle comes before ObserveOn here, so FilterDataUpdated runs on the dispatcher
            // 500 ms after the last keystroke.
            m_FilterTypingObservable = Observable
                .FromEventPattern<TextChangedEventHandler, TextChangedEventArgs>(
                    (e) => combo.AddHandler(TextBoxBase.TextChangedEvent, e),
                    (e) => combo.RemoveHandler(TextBoxBase.TextChangedEvent, e))
                    .Throttle(FILTER_DELAY)
                    .ObserveOn(this.Dispatcher)
                    .Subscribe(FilterDataUpdated);
        }

        /// <summary>
        /// A control loaded again after an unload (a tab shown again, a move in the designer)
        /// attaches again what unloading dropped and refreshes the list it missed meanwhile.
        /// </summary>
        void Control_Loaded(object sender, RoutedEventArgs e)
        {
            // The first Loaded after construction finds the flag false and does nothing, because
            // the constructor has already subscribed.
            if (!m_Unloaded)
                return;
            m_Unloaded = false;
            Subscribe();
            UpdateList();
        }

        bool m_Unloaded;

        /// <summary>
        /// Dropping these subscriptions keeps the long-lived register and manager from calling into
        /// a control that is no longer shown.
        /// </summary>
        void Control_Unloaded(object sender, EventArgs e)
        {
            m_Unloaded = true;
            m_OnCatalogChangedSubscription.Dispose();
            m_Register.ComponentRenamed -= M_Register_ComponentRenamed;
            m_Manager.FunctionsChanged -= M_Manager_FunctionsChanged;

            m_FilterTypingObservable?.Dispose();
        }

        private void OnCatalogChanged(EventPattern<NotifyCollectionChangedEventArgs> obj)
        {
            UpdateList();
        }

        private void M_Register_ComponentRenamed(object sender, ComponentEventArgs e)
        {
            UpdateList();
        }

        private void M_Manager_FunctionsChanged(object sender, FunctionDescriptorChangedEventArgs e)
        {
            UpdateList();
        }

        public DynamicCommand Value
        {
            get { return (DynamicCommand)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private string zone;

        public string Zone
        {
            get { return zone; }
            set { zone = value; }
        }

        #region visual feedback

        static private void OnTypedCommandChanged(DependencyObject d,
           DependencyPropertyChangedEventArgs e)
        {
            DynamicCommandControl control = (DynamicCommandControl)d;
            DynamicCommand newValue = e.NewValue as DynamicCommand;
            ComboBox cbControl = control.combo;
            // The item is built from Target alone. Because CommandItem.Equals compares only Name,
            // the combo treats it as equal to the list entry with that name.
            cbControl.SelectedValue = new CommandItem { Name = (newValue == null) ? null : newValue.Target, Target = (newValue == null) ? null : newValue.Target };
        }

        void OnComboSelectionChanged(object sender,
           SelectionChangedEventArgs e)
        {
            // A null SelectedValue never reaches the cast on this branch.
            if (Value == null && combo.SelectedValue != null)
            {
                Value = new DynamicCommand() { Target = ((CommandItem)combo.SelectedValue).Target };
            }
            else if (combo.SelectedValue != null)
            {
                var command = new DynamicCommand() { Target = ((CommandItem)combo.SelectedValue).Target };
                // The comparison ignores case, so a Value of "Run" is kept when the selection is
                // "run". This also stops the echo from OnTypedCommandChanged from reassigning
                // Value.
                if (String.Compare(Value.Target, command.Target, true) != 0)
                {
                    Value = command;
                    // m_CurrentItem is updated only on this branch, not when Value was null.
                    m_CurrentItem = new CommandItem { Name = command.Target, Target = command.Target };
                }
            }
        }

        bool m_SelectionChangedHooked = false;

        TextChangeSource m_TextChangeSource;

        public void UpdateList()
        {
            // A null or empty Zone falls back to the register's default zone.
            string activeZone = m_Register.DefaultZone;
            if (!string.IsNullOrEmpty(Zone))
                activeZone = Zone;
            List<CommandItem> items = new List<CommandItem>();
            // The blank entry is added before the sorted query, so it always stays first and lets
            // the user pick no target.
            items.Add(new CommandItem() { Name = "", Target = "" });
            items.AddRange(
                from f in m_Manager.Functions
                where m_Manager.IsAccessible(f.Name, activeZone)
                && !((f.Handle.Parent?.GetComponent()) is IMemoryTag)
                && m_View.IsDynamicCommandSupported(f)
                select new CommandItem { Name = f.Name, Target = f.Name } into item
                orderby item.Target
                select item
                       );
            // Only the ItemsSource assignment is queued on the combo's dispatcher; the query
            // itself has already run on the calling thread.
            combo.Dispatcher.BeginInvoke(new Action(() => combo.ItemsSource = items));
        }

        void HookSelectionChanged()
        {
            // The guard keeps the handler from being attached twice, which would make each
            // selection set Value twice.
            if (m_SelectionChangedHooked)
                return;
            m_SelectionChangedHooked = true;
            combo.SelectionChanged += OnComboSelectionChanged;
        }
        void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This marks that the next text change comes from picking an item, so ApplyFilter will
            // skip it.
            m_TextChangeSource = TextChangeSource.Selection;
        }
        void OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving with text that matches no item puts back the last accepted item and its
            // text.
            var selected = combo.SelectedValue as CommandItem;
            if (selected != null)
            {
                m_CurrentItem = selected;
            }
            else if (m_CurrentItem != null)
            {
                combo.SelectedValue = (object)m_CurrentItem;
                combo.Text = m_CurrentItem.Target;
            }
        }
        void Combo_Loaded(object sender, RoutedEventArgs e)
        {
            m_TextChangeSource = TextChangeSource.Typing;
        }

        void OnDropDownOpened(object sender, EventArgs e)
        {
            // While an item is selected, the typed filter is replaced with one that passes
            // everything, so the drop-down shows the full list.
            if (combo.SelectedValue is CommandItem)
                combo.Items.Filter = (item) => { return true; };
        }

        CommandItem m_CurrentItem = null;
        #endregion visual feedback

        #region filter combobox

        private void FilterDataUpdated(EventPattern<TextChangedEventArgs> obj)
        {
            ApplyFilter();
        }

        private void ApplyFilter()
        {
            if (!combo.IsLoaded)
                return;
            var textBox = combo.Template.FindName("PART_EditableTextBox", combo) as TextBox;
            if (textBox == null)
                return;

            string typedText = textBox.Text;
            // The caret position is captured before the selection, text and focus are changed, so
            // it can be restored below.
            int pos = textBox.CaretIndex;
            // A selection-driven change is consumed once: the flag goes back to Typing and no
            // filter is applied.
            if (m_TextChangeSource == TextChangeSource.Selection)
            {
                m_TextChangeSource = TextChangeSource.Typing;
                return;
            }

            if (combo.SelectionBoxItem != null && combo.SelectedValue != null)
            {
                // Clearing the selection would overwrite the box's text, so the typed text is
                // written back.
                combo.SelectedItem = null;
                textBox.Text = typedText;
            }

            if (!string.IsNullOrEmpty(typedText))
            {
                // For example, typing "set" keeps "ResetCounter" and hides the blank entry, since
                // an empty name contains no non-empty text.
                combo.Items.Filter = (item) => MatchesFilter(item, typedText);
            }
            else
            {
                // Empty text shows every entry again with nothing selected.
                combo.Items.Filter = null;
                combo.SelectedItem = null;
            }

            // Focus is reset and the drop-down reopened, then the caret goes back to where the
            // user was typing with no text selected.
            Keyboard.ClearFocus();
            Keyboard.Focus(textBox);
            combo.IsDropDownOpen = true;
            textBox.SelectionStart = pos;
            textBox.SelectionLength = 0;
        }

        bool MatchesFilter(object item, string itemSearchText)
        {
            var candidate = item as CommandItem;
            if (candidate == null) return false;
            // The match is a case-insensitive substring test in the current culture, applied to
            // Name only.
            return candidate.Name.IndexOf(itemSearchText, StringComparison.CurrentCultureIgnoreCase) != -1;
        }

        #endregion filter combobox

        private enum TextChangeSource
        {
            Selection,
            Typing
        }

        /// <summary>
        /// Name is displayed and used for equality; Target is what gets copied into
        /// DynamicCommand.Target. Every item built in this control sets both to the same string.
        /// </summary>
        private class CommandItem
        {
            public string Name { get; set; }

            public string Target { get; set; }

            public override string ToString()
            {
                // Returning Name makes the editable box show the function name for a selected
                // item.
                return Name;
            }

            public override bool Equals(object obj)
            {
                var other = obj as CommandItem;
                if (other == null)
                    return false;
                // Equality rests on Name alone, which is what lets the combo match a freshly built
                // item to an existing list entry.
                return other.Name == Name;
            }
        }
    }
}
