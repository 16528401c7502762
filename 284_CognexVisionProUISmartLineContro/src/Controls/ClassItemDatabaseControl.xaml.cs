/*
 * Exposes four dependency properties on a WPF edit control and forwards each new value into a
 * ClassItemDatabaseViewModel created in the constructor. A binding or code sets ClassItems,
 * ClassItemToShapeAssignments, LastRunRecord or SmartResults. WPF then calls the registered static
 * callback, which casts the sender back to this control and hands the value to the matching view
 * model property. The view model is also the DataContext of the element named root, so the inner
 * XAML reads its data from the view model and not from these properties.
 */
namespace Cognex.VisionProUI.SmartLine.Controls.Controls
{
    using System.Windows;
    using MivaNix;
    using MivaNix.ELCore;
    using MivaNix.SmartLine;
    using Cognex.VisionProUI.Controls.Internal.Controls;
    using Cognex.VisionProUI.SmartLine.Controls.ViewModels;

    /// <summary>Interaction logic for ClassItemDatabaseControl.xaml</summary>
    public partial class ClassItemDatabaseControl : WpfEditBase<ClassItemDatabaseViewModel>
    {
        /// <summary>Constructor for ClassItemDatabaseControl</summary>
        public ClassItemDatabaseControl()
        {
            this.InitializeComponent();
            // The view model is given the Dispatcher of the thread that owns this control's UI.
            this.ViewModel = new ClassItemDatabaseViewModel(this.Dispatcher);
            // The DataContext is set on root and not on the control itself. The control keeps the
            // DataContext it inherits from its parent, so bindings the parent places on these
            // dependency properties still resolve against the parent's data.
            this.root.DataContext = this.ViewModel;
        }

        #region Dependency Property: ClassItems

        /// <summary>The ClassItems Dependency Property.</summary>
        public static readonly DependencyProperty ClassItemsProperty =
            DependencyProperty.Register(
                "ClassItems",
                typeof(ClassItemCollection),
                typeof(ClassItemDatabaseControl),
                new PropertyMetadata(null, ClassItemDatabaseControl.OnClassItemsChanged));

        /// <summary>Gets or sets the current ClassItems.</summary>
        public ClassItemCollection ClassItems
        {
            // GetValue returns the effective value, which WPF picks from local values, bindings
            // and styles by precedence.
            get
            {
                return (ClassItemCollection)this.GetValue(ClassItemsProperty);
            }

            set
            {
                // Going through SetValue makes WPF invoke OnClassItemsChanged when the effective
                // value changes.
                this.SetValue(ClassItemsProperty, value);
            }
        }

        /// <summary>This must match the PropertyChangedCallback signature.</summary>
        private static void OnClassItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // d is the object whose property changed. The as-cast yields null for any other type,
            // and the null check then skips the forward.
            ClassItemDatabaseControl thisWotd = (d as ClassItemDatabaseControl);
            if (thisWotd != null)
            {
                thisWotd.OnClassItemsChanged(e);
            }
        }

        /// <summary>Called when the Dependency Property ClassItems is updated.</summary>
        private void OnClassItemsChanged(DependencyPropertyChangedEventArgs e)
        {
            // The comparison is by object reference. A different collection instance is forwarded
            // even if it holds the same items.
            if (e.NewValue != e.OldValue)
            {
                // Resetting the property to its default of null passes null on to the view model,
                // clearing its collection.
                this.ViewModel.ClassItems = e.NewValue as ClassItemCollection;
            }
        }

        #endregion

        #region Dependency Property: ClassItemToShapeAssignments

        /// <summary>The ClassItemToShapeAssignments Dependency Property.</summary>
        public static readonly DependencyProperty ClassItemToShapeAssignmentsProperty =
            DependencyProperty.Register(
                "ClassItemToShapeAssignments",
                typeof(ClassItemToShapeAssignmentCollection),
                typeof(ClassItemDatabaseControl),
                new PropertyMetadata(null, ClassItemDatabaseControl.OnClassItemToShapeAssignmentsChanged));

        /// <summary>Gets or sets the current ClassItemToShapeAssignments.</summary>
        public ClassItemToShapeAssignmentCollection ClassItemToShapeAssignments
        {
            get
            {
                return (ClassItemToShapeAssignmentCollection)this.GetValue(ClassItemToShapeAssignmentsProperty);
            }

            set
            {
                this.SetValue(ClassItemToShapeAssignmentsProperty, value);
            }
        }

        /// <summary>This must match the PropertyChangedCallback signature.</summary>
        private static void OnClassItemToShapeAssignmentsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Same pattern as the ClassItems callback: only an instance of this control gets the
            // value.
            ClassItemDatabaseControl thisWotd = (d as ClassItemDatabaseControl);
            if (thisWotd != null)
            {
                thisWotd.OnClassItemToShapeAssignmentsChanged(e);
            }
        }

        /// <summary>Called when the Dependency Property ClassItemToShapeAssignments is updated.</summary>
        private void OnClassItemToShapeAssignmentsChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != e.OldValue)
            {
                // The as-cast turns a value of any other type into null, so the view model
                // receives either a ClassItemToShapeAssignmentCollection or null.
                this.ViewModel.ClassItemToShapeAssignments = e.NewValue as ClassItemToShapeAssignmentCollection;
            }
        }

        #endregion

        #region Dependency Property: LastRunRecord

        /// <summary>The LastRunRecord Dependency Property.</summary>
        public static readonly DependencyProperty LastRunRecordProperty =
            DependencyProperty.Register(
                "LastRunRecord",
                typeof(Record),
                typeof(ClassItemDatabaseControl),
                new PropertyMetadata(null, ClassItemDatabaseControl.OnLastRunRecordChanged));

        /// <summary>Gets or sets the current LastRunRecord.</summary>
        public Record LastRunRecord
        {
            get
            {
                return (Record)this.GetValue(LastRunRecordProperty);
            }

            set
            {
                this.SetValue(LastRunRecordProperty, value);
            }
        }

        /// <summary>This must match the PropertyChangedCallback signature.</summary>
        private static void OnLastRunRecordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ClassItemDatabaseControl thisWotd = (d as ClassItemDatabaseControl);
            if (thisWotd != null)
            {
                thisWotd.OnLastRunRecordChanged(e);
            }
        }

        /// <summary>Called when the Dependency Property LastRunRecord is updated.</summary>
        private void OnLastRunRecordChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != e.OldValue)
            {
                // This is a direct cast and not an as-cast. Null still passes through, but a
                // non-Record value would throw instead of becoming null.
                this.ViewModel.LastRunRecord = (Record)e.NewValue;
            }
        }

        #endregion
        #region Dependency Property: SmartResults

        /// <summary>The SmartResults Dependency Property.</summary>
        public static readonly DependencyProperty SmartResultsProperty =
            DependencyProperty.Register(
                "SmartResults",
                typeof(SmartLineResults),
                typeof(ClassItemDatabaseControl),
                new PropertyMetadata(null, SmartResults_Changed));

        /// <summary>Gets or sets the current SmartResults.</summary>
        public SmartLineResults SmartResults
        {
            get
            {
                return (SmartLineResults)this.GetValue(SmartResultsProperty);
            }

            set
            {
                this.SetValue(SmartResultsProperty, value);
            }
        }

        /// <summary>
        /// Unlike the other three callbacks, this one has no instance method and no old-versus-new
        /// check. Every change notification writes the new value, including null, straight to the
        /// view model's Results.
        /// </summary>
        private static void SmartResults_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var thisWotd = d as ClassItemDatabaseControl;
            if (thisWotd != null)
            {
                // The cast throws if the new value is not a SmartLineResults. The property's
                // registered type normally keeps other values out.
                thisWotd.ViewModel.Results = (SmartLineResults)e.NewValue;
            }
        }

        #endregion
    }
}
