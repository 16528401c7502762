namespace XamlGeneratedNamespace {

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class GeneratedInternalTypeHelper : global::System.Windows.Markup.InternalTypeHelper {
        
        internal static GeneratedInternalTypeHelper Instance;
        
        public GeneratedInternalTypeHelper() {
            InitializeBootstrap();
        }
        
        protected override object CreateInstance(global::System.Type type, global::System.Globalization.CultureInfo culture) {
            return ActivateInstance(type, (global::System.Reflection.BindingFlags.Instance | (global::System.Reflection.BindingFlags.Public | (global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.CreateInstance))), null, null, culture);
        }
        
        protected override object GetPropertyValue(global::System.Reflection.PropertyInfo propertyInfo, object target, global::System.Globalization.CultureInfo culture) {
            return propertyInfo.GetValue(target, global::System.Reflection.BindingFlags.Default, null, null, culture);
        }
        
        protected override void SetPropertyValue(global::System.Reflection.PropertyInfo propertyInfo, object target, object value, global::System.Globalization.CultureInfo culture) {
            propertyInfo.SetValue(target, value, global::System.Reflection.BindingFlags.Default, null, null, culture);
        }
        
        protected override global::System.Delegate CreateDelegate(global::System.Type delegateType, object target, string handler) {
            return ((global::System.Delegate)(target.GetType().InvokeMember("_CreateDelegate", (global::System.Reflection.BindingFlags.Instance | (global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.InvokeMethod)), null, target, new object[] {
                        delegateType,
                        handler})));
        }
        
        protected override void AddEventHandler(global::System.Reflection.EventInfo eventInfo, object target, global::System.Delegate handler) {
            AttachEventHandler(eventInfo, target, handler);
        }
        internal static object ActivateInstance(global::System.Type type, global::System.Reflection.BindingFlags flags, object binder, object args, object culture) {
            return global::System.Activator.CreateInstance(type, flags, ((global::System.Reflection.Binder)(binder)), ((object[])(args)), ((global::System.Globalization.CultureInfo)(culture)));
        }
        internal static void AttachEventHandler(object eventInfo, object target, object handler) {
            ((global::System.Reflection.EventInfo)(eventInfo)).AddEventHandler(target, ((global::System.Delegate)(handler)));
        }
        internal static bool IsInstanceNull() {
            return (Instance == null);
        }
        internal static GeneratedInternalTypeHelper GetInstance() {
            return Instance;
        }
        internal static void InitializeBootstrap() {
            global::Bootstrap.Bootstrapper.kP7KfMuzWVE3y();
        }
    }
}
namespace Cognex.Designer.Remote.IDE {
    using System;
    
    
    public class ControllerRuntimeSettingsView : Cognex.Designer.UI.Utils.View, System.Windows.Markup.IComponentConnector {
        private bool _contentLoaded;
        private static ControllerRuntimeSettingsView _instance;
        private void OnDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e) {
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocator;
            resourceLocator = new System.Uri(global::ResourceStrings.StringResources.QW4BSahs73(34), System.UriKind.Relative);
            LoadComponent(this, resourceLocator);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            this._contentLoaded = true;
        }
        internal static void AddDataContextChangedHandler(object element, object handler) {
            ((System.Windows.FrameworkElement)(element)).DataContextChanged += ((System.Windows.DependencyPropertyChangedEventHandler)(handler));
        }
        internal static void LoadComponent(object component, object resourceLocator) {
            System.Windows.Application.LoadComponent(component, ((System.Uri)(resourceLocator)));
        }
        internal static bool IsInstanceNull() {
            return (_instance == null);
        }
        internal static ControllerRuntimeSettingsView GetInstance() {
            return _instance;
        }
        internal static void InitializeBootstrap() {
            global::Bootstrap.Bootstrapper.kP7KfMuzWVE3y();
        }
    }
}
namespace ControllerRuntimeSettingsViewModels {
    using System;
    using System.Composition;
    using System.Windows.Input;
    using Cognex.Designer.Remote.Modes.Internal;
    using Cognex.Designer.UI.Utils;
    
    
    [Export(typeof(ControllerRuntimeSettingsViewModel))]
    internal class ControllerRuntimeSettingsViewModel : ViewModelBase<ControllerRuntimeSettings>, IApplyCancelCommands {
        private bool _enableProcessingWhenRunModeStarts;
        private bool _persistentTagCheckpointEnabled;
        private int _persistentTagCheckpointPeriodSec;
        private ICommand _applyCommand;
        private ICommand _cancelCommand;
        private static ControllerRuntimeSettingsViewModel _instance;
        public ControllerRuntimeSettingsViewModel() {
            InitializeBootstrap();
            ApplyCommand = new RelayCommand(new System.Action<object>(OnApply));
            CancelCommand = new RelayCommand(new System.Action<object>(OnCancel));
        }
        
        public ICommand ApplyCommand {
            get {
                return _applyCommand;
            }
            private set {
                _applyCommand = value;
            }
        }
        
        public ICommand CancelCommand {
            get {
                return _cancelCommand;
            }
            private set {
                _cancelCommand = value;
            }
        }
        
        public bool EnableProcessingWhenRunModeStarts {
            get {
                return _enableProcessingWhenRunModeStarts;
            }
            set {
                _enableProcessingWhenRunModeStarts = value;
                RaisePropertyChanged(this, global::ResourceStrings.StringResources.QW4BSahs73(182));
            }
        }
        
        public bool PersistentTagCheckpointEnabled {
            get {
                return _persistentTagCheckpointEnabled;
            }
            set {
                _persistentTagCheckpointEnabled = value;
                RaisePropertyChanged(this, global::ResourceStrings.StringResources.QW4BSahs73(252));
            }
        }
        
        public int PersistentTagCheckpointPeriodSec {
            get {
                return _persistentTagCheckpointPeriodSec;
            }
            set {
                _persistentTagCheckpointPeriodSec = value;
                RaisePropertyChanged(this, GetString(316));
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether the persistent tags are supported.
        /// </summary>
        public bool PersistentTagsSupported {
            get {
                return ((Cognex.Designer.IDE.Internal.IUserView)(GetCurrentView(((Cognex.ServiceLocator.IServiceLocator)(GetCurrentServiceLocator())).GetInstance<Cognex.Designer.IDE.Internal.IDevEnvViewManager>(null)))).IsTemplateTypeSupported(Cognex.Designer.IDE.Internal.Templating.TemplateType.Tag);
            }
        }
        
        public override ControllerRuntimeSettings UpdateModel(bool throwIfModelMissing = true) {
            if ((base.Model == null)) {
                if (throwIfModelMissing) {
                    throw new System.NullReferenceException(((string)(GetString(384))));
                }
                return null;
            }
            SetEnableProcessingWhenRunModeStarts(base.Model, EnableProcessingWhenRunModeStarts);
            base.Model.PersistentTagCheckpointEnabled = PersistentTagCheckpointEnabled;
            SetPersistentTagCheckpointPeriodSec(base.Model, PersistentTagCheckpointPeriodSec);
            return base.Model;
        }
        
        public override void RefreshFromModel() {
            if ((base.Model == null)) {
                return;
            }
            EnableProcessingWhenRunModeStarts = GetEnableProcessingWhenRunModeStarts(base.Model);
            PersistentTagCheckpointEnabled = base.Model.PersistentTagCheckpointEnabled;
            PersistentTagCheckpointPeriodSec = GetPersistentTagCheckpointPeriodSec(base.Model);
        }
        
        protected override bool ValidateProperty(string propertyName, out string error) {
            error = null;
            return string.IsNullOrEmpty(error);
        }
        private void OnApply(object parameter) {
            UpdateModel(true);
        }
        private void OnCancel(object parameter) {
            RefreshFromModel();
        }
        internal static void InitializeBootstrap() {
            global::Bootstrap.Bootstrapper.kP7KfMuzWVE3y();
        }
        internal static object GetCurrentServiceLocator() {
            return Cognex.ServiceLocator.Locator.Current;
        }
        internal static object GetCurrentView(object viewManager) {
            return ((Cognex.Designer.IDE.Internal.IDevEnvViewManager)(viewManager)).CurrentView;
        }
        internal static bool GetEnableProcessingWhenRunModeStarts(object settings) {
            return ((Cognex.Designer.Remote.Modes.Internal.ControllerRuntimeSettings)(settings)).EnableProcessingWhenRunModeStarts;
        }
        internal static int GetPersistentTagCheckpointPeriodSec(object settings) {
            return ((Cognex.Designer.Remote.Modes.Internal.ControllerRuntimeSettings)(settings)).PersistentTagCheckpointPeriodSec;
        }
        internal static void SetEnableProcessingWhenRunModeStarts(object settings, bool value) {
            ((Cognex.Designer.Remote.Modes.Internal.ControllerRuntimeSettings)(settings)).EnableProcessingWhenRunModeStarts = value;
        }
        internal static object GetString(int index) {
            return global::ResourceStrings.StringResources.QW4BSahs73(index);
        }
        internal static void RaisePropertyChanged(object viewModel, object propertyName) {
            ((Cognex.Designer.UI.Utils.ViewModelBase)(viewModel)).OnPropertyChanged(((string)(propertyName)));
        }
        internal static bool IsInstanceNull() {
            return (_instance == null);
        }
        internal static ControllerRuntimeSettingsViewModel GetInstance3() {
            return _instance;
        }
        internal static void SetPersistentTagCheckpointPeriodSec(object settings, int value) {
            ((Cognex.Designer.Remote.Modes.Internal.ControllerRuntimeSettings)(settings)).PersistentTagCheckpointPeriodSec = value;
        }
    }
}
namespace Cognex.Designer.Remote.IDE {

    using System;
    using System.Windows.Controls;
    using DeviceStatus;
    
    
    /// <summary>
    /// IdeRunModeIndicator
    /// </summary>
    public class IdeRunModeIndicator : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.TextBlock txtStatus;
        
        private bool _contentLoaded;
        private static IdeRunModeIndicator _instance;
        public IdeRunModeIndicator() {
            InitializeBootstrap();
            this.InitializeComponent();
            this.DataContext = new DevEnvStatusViewModel();
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocator;
            resourceLocator = new System.Uri(global::ResourceStrings.StringResources.QW4BSahs73(494), System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocator);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            if ((connectionId == 1)) {
                this.txtStatus = ((System.Windows.Controls.TextBlock)(target));
                return;
            }
            this._contentLoaded = true;
        }
        internal static void InitializeBootstrap() {
            global::Bootstrap.Bootstrapper.kP7KfMuzWVE3y();
        }
        internal static bool IsInstanceNull() {
            return (_instance == null);
        }
        internal static IdeRunModeIndicator GetInstance() {
            return _instance;
        }
    }
}
namespace Cognex.Designer.Remote.IDE {
    using System;
    
    
    /// <summary>
    /// AssemblyReference
    /// </summary>
    public abstract class AssemblyReference {
        
        /// <summary>
        /// Get
        /// </summary>
        public static readonly System.Reflection.Assembly Get;
        private static AssemblyReference _instance;
        static AssemblyReference() {
            InitializeBootstrap();
            Get = ((System.Reflection.Assembly)(GetExecutingAssembly()));
        }

        internal static void InitializeBootstrap() {
            global::Bootstrap.Bootstrapper.kP7KfMuzWVE3y();
        }
        internal static object GetExecutingAssembly() {
            return System.Reflection.Assembly.GetExecutingAssembly();
        }
        internal static bool IsInstanceNull() {
            return (_instance == null);
        }
        internal static AssemblyReference GetInstance() {
            return _instance;
        }
    }
}
