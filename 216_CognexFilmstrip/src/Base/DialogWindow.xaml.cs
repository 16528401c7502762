namespace Cognex.Filmstrip.Base
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Cognex.Filmstrip.Helpers;

    /// <summary>
    /// Dialog window with customizable OK, cancel and third buttons
    /// </summary>
    [TemplatePart(Name = "PART_OKButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_CancelButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_ThirdButton", Type = typeof(Button))]
    public class DialogWindow : Window
    {
        #region Button Dependency Properties

        /// <summary>
        /// The OK button content property
        /// </summary>
        public static readonly DependencyProperty OkButtonContentProperty = DependencyProperty.Register(
            "OkButtonContent", typeof(object), typeof(DialogWindow), new PropertyMetadata(Cognex.Filmstrip.Properties.Resources.OK));

        /// <summary>
        /// The cancel button content property
        /// </summary>
        public static readonly DependencyProperty CancelButtonContentProperty = DependencyProperty.Register(
            "CancelButtonContent", typeof(object), typeof(DialogWindow), new PropertyMetadata(Cognex.Filmstrip.Properties.Resources.Cancel));

        /// <summary>
        /// The third button content property
        /// </summary>
        public static readonly DependencyProperty ThirdButtonContentProperty = DependencyProperty.Register(
            "ThirdButtonContent", typeof(object), typeof(DialogWindow), new PropertyMetadata(null));

        /// <summary>
        /// The status button content property
        /// </summary>
        public static readonly DependencyProperty StatusContentProperty = DependencyProperty.Register(
            "StatusContent", typeof(object), typeof(DialogWindow), new PropertyMetadata(null));

        /// <summary>
        /// The OK button visible property
        /// </summary>
        public static readonly DependencyProperty OkButtonVisibleProperty = DependencyProperty.Register(
            "OkButtonVisible", typeof(Visibility), typeof(DialogWindow), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// The cancel button visible property
        /// </summary>
        public static readonly DependencyProperty CancelButtonVisibleProperty = DependencyProperty.Register(
            "CancelButtonVisible", typeof(Visibility), typeof(DialogWindow), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// The third button visible property
        /// </summary>
        public static readonly DependencyProperty ThirdButtonVisibleProperty = DependencyProperty.Register(
            "ThirdButtonVisible", typeof(Visibility), typeof(DialogWindow), new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// The OK button is enabled property
        /// </summary>
        public static readonly DependencyProperty OkButtonIsEnabledProperty = DependencyProperty.Register(
            "OkButtonIsEnabled", typeof(bool), typeof(DialogWindow), new PropertyMetadata(true));

        /// <summary>
        /// The cancel button is enabled property
        /// </summary>
        public static readonly DependencyProperty CancelButtonIsEnabledProperty = DependencyProperty.Register(
            "CancelButtonIsEnabled", typeof(bool), typeof(DialogWindow), new PropertyMetadata(true));

        /// <summary>
        /// The third button is enabled property
        /// </summary>
        public static readonly DependencyProperty ThirdButtonIsEnabledProperty = DependencyProperty.Register(
            "ThirdButtonIsEnabled", typeof(bool), typeof(DialogWindow), new PropertyMetadata(true));

        #endregion Button Dependency Properties

        #region Button Routed Events

        /// <summary>
        /// OK button clicked event.
        /// </summary>
        public static RoutedEvent OkButtonClickedEvent = EventManager.RegisterRoutedEvent(
            "OkButtonClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DialogWindow));

        /// <summary>
        /// Cancel button clicked event.
        /// </summary>
        public static RoutedEvent CancelButtonClickedEvent = EventManager.RegisterRoutedEvent(
            "CancelButtonClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DialogWindow));

        /// <summary>
        /// Third button clicked event.
        /// </summary>
        public static RoutedEvent ThirdButtonClickedEvent = EventManager.RegisterRoutedEvent(
            "ThirdButtonClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DialogWindow));

        /// <summary>
        /// Called when [cancel button clicked].
        /// </summary>
        public event RoutedEventHandler CancelButtonClicked
        {
            add
            {
                // Subscribing to this event marks the button as handled by the caller, so a click
                // raises the routed event instead of setting DialogResult to false.
                this._isCancelButtonWired = true;
                this.AddHandler(CancelButtonClickedEvent, value);
                this._cancelButtonHandlerCount++;
            }
            remove
            {
                // The flag is cleared only when the last handler is removed, so the click then
                // falls back to the default DialogResult behaviour unless
                // CancelButtonCommand is set.
                this.RemoveHandler(CancelButtonClickedEvent, value);
                if (--this._cancelButtonHandlerCount <= 0)
                {
                    this._cancelButtonHandlerCount = 0;
                    this._isCancelButtonWired = false;
                }
            }
        }

        /// <summary>
        /// Called when [OK button clicked].
        /// </summary>
        public event RoutedEventHandler OkButtonClicked
        {
            add
            {
                // Once a handler is attached, OK clicks no longer set DialogResult to true; the
                // handler is then responsible for closing the dialog.
                this._isOkButtonWired = true;
                this.AddHandler(OkButtonClickedEvent, value);
                this._okButtonHandlerCount++;
            }
            remove
            {
                // The flag is reset only when the last handler goes, so a second
                // subscriber still attached keeps receiving clicks.
                this.RemoveHandler(OkButtonClickedEvent, value);
                if (--this._okButtonHandlerCount <= 0)
                {
                    this._okButtonHandlerCount = 0;
                    this._isOkButtonWired = false;
                }
            }
        }

        /// <summary>
        /// Called when [third button clicked].
        /// </summary>
        public event RoutedEventHandler ThirdButtonClicked
        {
            add
            {
                // With a handler attached, the third button raises its routed event instead of
                // closing the window with a null DialogResult.
                this._isThirdButtonWired = true;
                this.AddHandler(ThirdButtonClickedEvent, value);
                this._thirdButtonHandlerCount++;
            }
            remove
            {
                // The flag is cleared only when the last handler is removed.
                this.RemoveHandler(ThirdButtonClickedEvent, value);
                if (--this._thirdButtonHandlerCount <= 0)
                {
                    this._thirdButtonHandlerCount = 0;
                    this._isThirdButtonWired = false;
                }
            }
        }

        /// <summary>
        /// The OK button command property
        /// </summary>
        public static readonly DependencyProperty OkButtonCommandProperty = DependencyProperty.Register(
            "OkButtonCommand", typeof(ICommand), typeof(DialogWindow), new PropertyMetadata(null));

        /// <summary>
        /// The cancel button command property
        /// </summary>
        public static readonly DependencyProperty CancelButtonCommandProperty = DependencyProperty.Register(
            "CancelButtonCommand", typeof(ICommand), typeof(DialogWindow), new PropertyMetadata(null));

        /// <summary>
        /// The third button command property
        /// </summary>
        public static readonly DependencyProperty ThirdButtonCommandProperty = DependencyProperty.Register(
            "ThirdButtonCommand", typeof(ICommand), typeof(DialogWindow), new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the OK button command.
        /// </summary>
        public ICommand OkButtonCommand
        {
            get { return (ICommand)GetValue(OkButtonCommandProperty); }
            set { SetValue(OkButtonCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the cancel button command.
        /// </summary>
        public ICommand CancelButtonCommand
        {
            get { return (ICommand)GetValue(CancelButtonCommandProperty); }
            set { SetValue(CancelButtonCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the third button command.
        /// </summary>
        public ICommand ThirdButtonCommand
        {
            get { return (ICommand)GetValue(ThirdButtonCommandProperty); }
            set { SetValue(ThirdButtonCommandProperty, value); }
        }

        /// <summary>
        /// The OK button command parameter property
        /// </summary>
        public static readonly DependencyProperty OkButtonCommandParameterProperty = DependencyProperty.Register(
            "OkButtonCommandParameter", typeof(object), typeof(DialogWindow), new PropertyMetadata(null));

        /// <summary>
        /// The cancel button command parameter property
        /// </summary>
        public static readonly DependencyProperty CancelButtonCommandParameterProperty = DependencyProperty.Register(
            "CancelButtonCommandParameter", typeof(object), typeof(DialogWindow), new PropertyMetadata(null));

        /// <summary>
        /// The third button command parameter property
        /// </summary>
        public static readonly DependencyProperty ThirdButtonCommandParameterProperty = DependencyProperty.Register(
            "ThirdButtonCommandParameter", typeof(object), typeof(DialogWindow), new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the content of the OK button.
        /// </summary>
        public object OkButtonContent
        {
            get { return this.GetValue(OkButtonContentProperty); }
            set { this.SetValue(OkButtonContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the content of the cancel button.
        /// </summary>
        public object CancelButtonContent
        {
            get { return this.GetValue(CancelButtonContentProperty); }
            set { this.SetValue(CancelButtonContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the content of the third button.
        /// </summary>
        public object ThirdButtonContent
        {
            get { return this.GetValue(ThirdButtonContentProperty); }
            set { this.SetValue(ThirdButtonContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the status content, which usually shows at the left bottom corner.
        /// </summary>
        public object StatusContent
        {
            get { return this.GetValue(StatusContentProperty); }
            set { this.SetValue(StatusContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the OK button visibility.
        /// </summary>
        public Visibility OkButtonVisible
        {
            get { return (Visibility)this.GetValue(OkButtonVisibleProperty); }
            set { this.SetValue(OkButtonVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the cancel button visibility.
        /// </summary>
        public Visibility CancelButtonVisible
        {
            get { return (Visibility)this.GetValue(CancelButtonVisibleProperty); }
            set { this.SetValue(CancelButtonVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the third button visiblity.
        /// </summary>
        public Visibility ThirdButtonVisible
        {
            get { return (Visibility)this.GetValue(ThirdButtonVisibleProperty); }
            set { this.SetValue(ThirdButtonVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether OK button is enabled or not.
        /// </summary>
        public bool OkButtonIsEnabled
        {
            get { return (bool)this.GetValue(OkButtonIsEnabledProperty); }
            set { this.SetValue(OkButtonIsEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether cancel button is enabled or not.
        /// </summary>
        public bool CancelButtonIsEnabled
        {
            get { return (bool)this.GetValue(CancelButtonIsEnabledProperty); }
            set { this.SetValue(CancelButtonIsEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the third button is enabled or not.
        /// </summary>
        public bool ThirdButtonIsEnabled
        {
            get { return (bool)this.GetValue(ThirdButtonIsEnabledProperty); }
            set { this.SetValue(ThirdButtonIsEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets the OK button command parameter.
        /// </summary>
        public object OkButtonCommandParameter
        {
            get { return this.GetValue(OkButtonCommandParameterProperty); }
            set { this.SetValue(OkButtonCommandParameterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the cancel button command parameter.
        /// </summary>
        public object CancelButtonCommandParameter
        {
            get { return this.GetValue(CancelButtonCommandParameterProperty); }
            set { this.SetValue(CancelButtonCommandParameterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the third button command parameter.
        /// </summary>
        public object ThirdButtonCommandParameter
        {
            get { return this.GetValue(ThirdButtonCommandParameterProperty); }
            set { this.SetValue(ThirdButtonCommandParameterProperty, value); }
        }

        #endregion Button Routed Events

        #region Fields

        private bool _isCancelButtonWired;
        private bool _isOkButtonWired;
        private bool _isThirdButtonWired;
        private int _cancelButtonHandlerCount;
        private int _okButtonHandlerCount;
        private int _thirdButtonHandlerCount;
        private Button _cancelButton;
        private Button _okButton;
        private Button _thirdButton;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DialogWindow"/> class.
        /// </summary>
        public DialogWindow()
        {
            // The owner is set and the window centred only when the main window exists and is
            // active, so dialogs opened with no active main window keep their default placement.
            if (Application.Current != null &&
                Application.Current.MainWindow != null &&
                Application.Current.MainWindow.IsActive)
            {
                WindowHelper.SetWindowOwnerAndCenter(this);
            }

            // Check for custom dialog style
            this.Style = this.TryFindResource("FilmstripDialogWindowStyle") as Style;

            // A fixed automation id lets UI automation locate any instance of this dialog by the
            // same identifier.
            AutomationProperties.SetAutomationId(this, "CognexDesigner_GenericDialogWindow");
        }

        #endregion Constructors

        #region Methods
        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            // Button lookup is deferred to Loaded because the template's visual children are not
            // in the visual tree yet when OnApplyTemplate runs. Each call adds another Loaded
            // subscription, and the handler detaches old button handlers first so that repeated
            // template applications do not stack Click handlers.
            this.Loaded += this.DialogWindow_Loaded;

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Called when [thidrd button clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void OnThirdButtonClicked(object sender, RoutedEventArgs e)
        {
            // A set command counts as wired even with no event subscriber, so the routed event is
            // raised and the window stays open; the command itself is expected to run through the
            // button's template binding.
            if (this._isThirdButtonWired || this.ThirdButtonCommand != null)
            {
                this.RaiseEvent(new RoutedEventArgs(ThirdButtonClickedEvent));
            }
            else
            {
                // DialogResult null with Close mirrors a dismissal that is neither OK nor cancel.
                // Setting DialogResult requires the window to have been shown with ShowDialog.
                this.DialogResult = null;
                this.Close();
            }
        }

        /// <summary>
        /// Called when [cancel button clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnCancelButtonCicked(object sender, RoutedEventArgs e)
        {
            if (this._isCancelButtonWired || this.CancelButtonCommand != null)
            {
                this.RaiseEvent(new RoutedEventArgs(CancelButtonClickedEvent));
            }
            else
            {
                // Setting DialogResult on a modal window closes it, so no explicit Close call is
                // made here.
                this.DialogResult = false;
            }
        }

        /// <summary>
        /// Called when [OK button clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            if (this._isOkButtonWired || this.OkButtonCommand != null)
            {
                this.RaiseEvent(new RoutedEventArgs(OkButtonClickedEvent));
            }
            else
            {
                // Setting DialogResult to true closes a window shown with ShowDialog and makes
                // ShowDialog return true.
                this.DialogResult = true;
            }
        }

        private void DialogWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Remove handlers
            if (this._okButton != null)
            {
                // Old buttons are unhooked before the lookup so a re-templated window does not
                // keep handlers on buttons that are no longer shown.
                this._okButton.Click -= this.OnOkButtonClicked;
            }

            if (this._cancelButton != null)
            {
                this._cancelButton.Click -= this.OnCancelButtonCicked;
            }

            if (this._thirdButton != null)
            {
                this._thirdButton.Click -= this.OnThirdButtonClicked;
            }

            // Buttons are matched by name across the whole visual tree, so the first button with a
            // PART_ name wins if content also contains a button with that same name.
            var children = DialogWindow.GetDescendents<Button>(this);

            this._okButton = children.FirstOrDefault(p => p.Name == "PART_OKButton");
            this._cancelButton = children.FirstOrDefault(p => p.Name == "PART_CancelButton");
            this._thirdButton = children.FirstOrDefault(p => p.Name == "PART_ThirdButton");

            // Add handlers
            if (this._okButton != null)
            {
                this._okButton.Click += this.OnOkButtonClicked;
            }

            if (this._cancelButton != null)
            {
                this._cancelButton.Click += this.OnCancelButtonCicked;
            }

            if (this._thirdButton != null)
            {
                this._thirdButton.Click += this.OnThirdButtonClicked;
            }
        }

        /// <summary>
        /// Depth-first walk that returns every visual descendant of type T in pre-order, with a
        /// parent listed before its own children. An element with no children yields an empty list.
        /// </summary>
        private static IEnumerable<T> GetDescendents<T>(DependencyObject parent) where T : DependencyObject
        {
            var descendents = new List<T>();
            var count = VisualTreeHelper.GetChildrenCount(parent);

            for (var index = 0; index < count; index++)
            {
                var child = VisualTreeHelper.GetChild(parent, index);

                if (child is T descendent)
                {
                    descendents.Add(descendent);
                }

                // Recursion continues through matching children too, so nested buttons inside a
                // matched button are also collected.
                if (child != null)
                {
                    descendents.AddRange(DialogWindow.GetDescendents<T>(child));
                }
            }

            return descendents;
        }

        #endregion Methods
    }
}
