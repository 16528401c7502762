using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.Explorer;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.Explorer.InSight.EZBuilderView.Internal;

using TD.SandBar;
using DevComponents.DotNetBar;

namespace Cognex.InSight.EZBuilderView
{
    //The presenter coordinates the actions of the view and the model.
    //View is what the user sees
    //Model is the underlying information behind the view.
    //The presenter is supposed to handle any events not handled by the view.
    //see http://www.c2.com/cgi/wiki?ModelViewPresenter and Martin Fowler's (Original Martin Fowler Model View Presenter)
    //pattern document for details.
    internal class ApplicationStepsPresenter : Component
    {
        #region Fields
        private IApplicationStepsView _view;
        private EasyBuilderSystem _easyBuilderModel;
        private EasyBuilderState _state;

        #region Enable Lists
        // these lists base there outcomes on what is going on in the system
        // when this system gets complex its getting clearer that creating rule based component would be better
        private Dictionary<SolmetorInSightSecurityAccess, string[]> _accessEnableFlags;

        private Dictionary<bool, string[]> _readyOnlyDisplayEnableFlags;

        private Dictionary<SolmetorHostType, string[]> _hostTypeEnableFlags;

        private Dictionary<EasyBuilderMode, string[]> _EZBModeEnableFlags;

        private Dictionary<SolmetorDisplayState, string[]> _displayStateDisableFlags;

        private bool _loading;
        #endregion

        private IContainer components;
        #endregion


        #region Constructor

        public ApplicationStepsPresenter(EasyBuilderSystem easyBuilderModel, IApplicationStepsView view)
        {
            // InitializeComponent creates the container that Dispose releases.
            InitializeComponent();

            _view = view;
            _easyBuilderModel = easyBuilderModel;

            #region COMPONENT::Guard Clauses
            // guard clauses cause exceptions in the constructor may lead to programs not exiting until explicity shut down.
            if (_easyBuilderModel == null)
            {
                throw new ArgumentNullException(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("easyBuilderModel"), Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("Must have a model"));
            }

            if (_view == null)
            {
                throw new ArgumentNullException(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("view"), Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("Must have a view"));
            }
            #endregion

            // The lists must exist before any event is hooked, because every handler reaches
            // StateEnabled through SetState.
            SetupEnableLists();

            #region COMPONENT::Hookup events
            //both the view and model have things we need to be aware of
            //interesting things from the view
            _view.InSightChanged +=new ChangedInSight(OnInSightChanged);
                //if the applicaiton changes insight state we need to enable and disable buttons
            _easyBuilderModel.Display.StateChanged += new SolmetorDisplayStateChangedEventHandler(OnStateChanged);

            //things we need to be aware of going on in the model
            _easyBuilderModel.BeforeJobChange += new EventHandler(OnBeforeJobChange);
            _easyBuilderModel.EasyBuilderJobChanged +=new EventHandler(OnJobChanged);
            _easyBuilderModel.Display.ReadOnlyChanged +=new EventHandler(OnStateChanged);
            _view.ModeChanged += new EasyBuilderModeChange(OnModeChanged);


            // set up so that when the associated menu or button items are pressed the buttons code is called.
            //"GetStarted" state is initially "checked"
            string getStarted = EasyBuilderState.GetStarted.ToString();
            if (_view.Main != null)
            {
                foreach (ISolmetorActionObject buttonBase in _view.Main.Buttons)
                {
                    // The tag must be the exact name of an EasyBuilderState member, because tags
                    // are compared as strings throughout.
                    if (buttonBase.Tag != null && buttonBase.Tag is string && (string)buttonBase.Tag == getStarted)
                    {
                        buttonBase.CheckedStatus = true;
                    }
                    buttonBase.Activate += new EventHandler(OnMainButtonActivate);
                }
            }

            if (_view.MenuRoot != null)
            {
                // Every item in MenuRoot.Items must be a MenuButtonItem, or the foreach cast
                // throws an InvalidCastException.
                foreach (MenuButtonItem menuButtonItem in _view.MenuRoot.Items)
                {
                    if (menuButtonItem.Tag != null && menuButtonItem.Tag is string && (string)menuButtonItem.Tag == getStarted)
                    {
                        menuButtonItem.Checked = true;
                    }
                    menuButtonItem.Activate += new EventHandler(OnMenuActivate);
                }
            }
            #endregion

            // We initially don't want any buttons to be displayed
            // until a job has been loaded.
            ChangeAllEnabled(false);
            // Everything is disabled first, so the GetStarted check below starts from a clean set
            // of buttons.
            ChangeState(EasyBuilderState.GetStarted);

            //if there is no job after the initial set up then we are under the assumption there
            //is an open connection
            if (_easyBuilderModel.IsEasyBuilderJob == false)
            {
                ChangeEnabled(EasyBuilderState.GetStarted.ToString(), true);
                ChangeState(EasyBuilderState.GetStarted);
            }
        }
        #endregion

        #region PropertiesPublicMethods

        public EasyBuilderState State
        {
            get
            {
                return _state;
            }
        }

        #endregion

        #region PrivateMethods
        //then setting up the enable and disable rules for the buttons.
        private void SetupEnableLists()
        {
            //converter for getting enums to strings
            Converter<EasyBuilderState, string> EZBConvert = 
                new Converter<EasyBuilderState,string>(EZBToString);
        
            _accessEnableFlags = new Dictionary<SolmetorInSightSecurityAccess, string[]>();
            _readyOnlyDisplayEnableFlags = new Dictionary<bool, string[]>();
            _hostTypeEnableFlags = new Dictionary<SolmetorHostType, string[]>();
            _displayStateDisableFlags = new Dictionary<SolmetorDisplayState, string[]>();
            _EZBModeEnableFlags = new Dictionary<EasyBuilderMode, string[]>();

            // Full access lists every state. Protected and Locked list only RunMyJob and
            // GetStarted, and None lists only GetStarted.
            _accessEnableFlags.Add(SolmetorInSightSecurityAccess.Full, Array.ConvertAll
                (Enum.GetValues(typeof(EasyBuilderState)) as EasyBuilderState[], EZBConvert));

            _accessEnableFlags.Add(SolmetorInSightSecurityAccess.Protected, new
                string[] { EasyBuilderState.RunMyJob.ToString(),
                    EasyBuilderState.GetStarted.ToString()});
            _accessEnableFlags.Add(SolmetorInSightSecurityAccess.Locked, new
                string[] { EasyBuilderState.RunMyJob.ToString(),
                    EasyBuilderState.GetStarted.ToString()});
            _accessEnableFlags.Add(SolmetorInSightSecurityAccess.None, new string[] { EZBToString(EasyBuilderState.GetStarted) });

            _readyOnlyDisplayEnableFlags.Add(false, Array.ConvertAll(Enum.GetValues(typeof(EasyBuilderState))
                as EasyBuilderState[], EZBConvert));

            _readyOnlyDisplayEnableFlags.Add(true, new string[] { EasyBuilderState.RunMyJob.ToString(), EasyBuilderState.GetStarted.ToString() });

            // With no sensor, InsightTypeAndSecurity reports Unknown, which leaves only GetStarted
            // through this table.
            _hostTypeEnableFlags.Add(SolmetorHostType.Unknown, new string[] { EZBToString(EasyBuilderState.GetStarted) });
            _hostTypeEnableFlags.Add(SolmetorHostType.Emulated, Array.ConvertAll(Enum.GetValues(typeof(EasyBuilderState))
                as EasyBuilderState[], EZBConvert));
            // In5100 omits SetUpDiscreteOutputs, so ChangeState never calls ShowIO for this host
            // type.
            _hostTypeEnableFlags.Add(SolmetorHostType.In5100, new string[] { EZBToString(EasyBuilderState.GetStarted), EZBToString(EasyBuilderState.SetUpImage), 
                EZBToString(EasyBuilderState.FindMyPart), EZBToString(EasyBuilderState.InspectMyPart),EZBToString(EasyBuilderState.SetUpCommunication),
                    EZBToString(EasyBuilderState.DisplayAndRecord), EZBToString(EasyBuilderState.SaveMyJob), EZBToString(EasyBuilderState.RunMyJob)});

            // An empty array means every tag is disabled while the display is in this state.
            _displayStateDisableFlags.Add(SolmetorDisplayState.Offline, new string[0]);
            _displayStateDisableFlags.Add(SolmetorDisplayState.Pending, new string[0]);

            // Despite the field name, a match here disables the tag (see the Array.Exists == false
            // test in StateEnabled).
            _EZBModeEnableFlags.Add(EasyBuilderMode.LockedStep, Array.ConvertAll(Enum.GetValues(typeof(EasyBuilderState))
                    as EasyBuilderState[], EZBConvert));
        }

        private void SetState()
        {
            SolmetorInSightState insightState = SolmetorInSightState.Stopped;
            // While a job is loading, everything stays disabled until OnJobChanged clears
            // _loading.
            if (_loading == true)
            {
                ChangeAllEnabled(false);
                return; //don't mess with current options when were going to change Job
            }

            // With no sensor, the state stays Stopped, so only GetStarted is offered.
            if (_easyBuilderModel.InSight != null)
            {
                insightState = _easyBuilderModel.InSight.State;
            }
            
            if (insightState == SolmetorInSightState.Stopped || _easyBuilderModel.IsEasyBuilderJob == false)
            {
                ChangeAllEnabled(false);
                ChangeEnabled(EasyBuilderState.GetStarted.ToString(), true);
                ChangeState(EasyBuilderState.GetStarted);
            }
            else
            {
                // Read-only display forces RunMyJob. ChangeAllEnabled(true) still filters each
                // item through StateEnabled, so the read-only list limits what actually becomes
                // enabled.
                if (_easyBuilderModel.Display.ReadOnly == true)
                {
                    ChangeAllEnabled(true);
                    ChangeState(EasyBuilderState.RunMyJob);
                }
                else
                {
                    ChangeAllEnabled(true);
                    UpdateControls();
                }
            }
        }
        #endregion

        #region EventHandlerMethods

        #region ModelEvents
        private void OnBeforeJobChange(object sender, EventArgs e)
        {
            _loading = true;
            _view.AppStateActive = false;
            SetState();
        }

        private void OnJobChanged(object sender, EventArgs e)
        {
            _loading = false;
            // AppStateActive stays false after a load that yields no EasyBuilder job, unless the
            // view is on GetStarted.
            if (_easyBuilderModel.IsEasyBuilderJob == true || _view.State == EasyBuilderState.GetStarted)
            {
                _view.AppStateActive = true;
            }
            SetState();
        }


        private void OnStateChanged(object sender, EventArgs e)
        {
            SetState();
        }

        private void OnInSightStateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            SetState();
        }
        #endregion

        #region ViewEvents

        private void OnModeChanged(object sender, EasyBuilderMode mode)
        {
            SetState();
        }

        private void OnInSightChanged(object sender, SolmetorInSight oldSight, SolmetorInSight newInSight)
        {
            //events created by the view are pertinant to the sensor as well
            // this is done as such because its eaiser to pass handles to the view object
            // then to hook and unhook events from the presenter.
            // they dont always have to be the case.
            if (oldSight != null)
            {
                // A new delegate built from the same target and method removes the earlier
                // subscription, because delegates compare equal by target and method.
                oldSight.StateChanged -= new SolmetorStateChangedEventHandler(OnInSightStateChanged);
            }

            // SetState reads the sensor from the model, not from newInSight.
            SetState();

            if (newInSight != null)
            {
                newInSight.StateChanged += new SolmetorStateChangedEventHandler(OnInSightStateChanged);
            }
        }

        private void OnMainButtonActivate(object sender, EventArgs e)
        {
            if (sender is ButtonX)
            {
                ButtonX button = (ButtonX)sender;
                // Clicking the already checked button does nothing. Only ButtonX senders are
                // handled, although the constructor subscribes every ISolmetorActionObject.
                if (button.Checked == false && button.Tag != null)
                {
                    ChangeState(StringToEZB(button.Tag.ToString()));
                }
            }
        }

        private void OnMenuActivate(object sender, EventArgs e)
        {
            // this code was some of the earliest code written to handle the concept of enabled and
            // disabled rules.
            // if the tag of the menu item matches the state we intend to go to permit the change.

            if (sender is MenuButtonItem)
            {
                MenuButtonItem menuButton = (MenuButtonItem)sender;
                if (menuButton.Tag != null && menuButton.Tag is string)
                {
                    // An unknown tag string falls back to GetStarted in StringToEZB.
                    ChangeState(StringToEZB((string)menuButton.Tag));
                }
            }
        }

        private void ChangeAllEnabled(bool enabled)
        {
            // A simple way to enable/disable all the buttons in the view based on
            // wether there is a sensor and a job

            if (_view.Main != null && _view.Main.Visible)
            {
                foreach (ISolmetorActionObject buttonBase in _view.Main.Buttons)
                {
                    buttonBase.Enabled = enabled && StateEnabled(buttonBase.Tag);
                }
            }

            if (_view.MenuRoot != null && _view.MenuRoot.Visible)
            {
                foreach (MenuButtonItem menuButtonItem in _view.MenuRoot.Items)
                {
                    menuButtonItem.Enabled = enabled && StateEnabled(menuButtonItem.Tag);
                }
            }
        }

        private bool StateEnabled(Object tag)
        {
            // The access level and host type are read from the sensor each time, once for every
            // item being checked.
            InsightTypeAndSecurity insightTypeSecurity =
                InsightTypeAndSecurity.Create(_easyBuilderModel);
            EasyBuilderMode currentMode = _view.Mode;

            // this is complicated just because 
            // need to make sure so many enumrations are all correct
            // nesting if's would have been cleaner, chose to dodge the jump to line fixes
            // because of else clause handeling couldn't use early returns
            // just generation a lot of composite sub directions 
            // which is always bad and normally followed by refactoring.
            if (tag != null && tag is string && 
                _accessEnableFlags.ContainsKey(insightTypeSecurity.Access) &&
                Array.IndexOf(_accessEnableFlags[insightTypeSecurity.Access], tag) != -1 &&
                _readyOnlyDisplayEnableFlags.ContainsKey(_easyBuilderModel.Display.ReadOnly) &&
                Array.IndexOf(_readyOnlyDisplayEnableFlags[_easyBuilderModel.Display.ReadOnly], tag) != -1 &&
                _hostTypeEnableFlags.ContainsKey(insightTypeSecurity.HostType) &&
                Array.IndexOf(_hostTypeEnableFlags[insightTypeSecurity.HostType], tag) != -1 &&
                Array.Exists(EnumToList<EasyBuilderMode>().ToArray(), (EasyBuilderMode mode) => {
                // A mode counts as active when all of its bits are set in currentMode. Only
                // LockedStep has a list, and it holds every state, so locking the step disables
                // all buttons and menu items.
                return (((currentMode & mode) == mode) 
                        && _EZBModeEnableFlags.ContainsKey(mode) 
                        && Array.IndexOf(_EZBModeEnableFlags[mode], tag) != -1);
                }) == false )
            {
                // Offline and Pending map to empty arrays, so IndexOf is always -1 and nothing is
                // enabled in those display states. Any other display state passes this check.
                if (!_displayStateDisableFlags.ContainsKey(_easyBuilderModel.Display.State) || 
                        Array.IndexOf(_displayStateDisableFlags[_easyBuilderModel.Display.State],
                                tag) != -1)
                {
                    return true;
                }
            }
            return false;
        }

        private void ChangeEnabled(string tag, bool enabled)
        {
            //find the buttons with the tag
            if (_view.Main != null && _view.Main.Visible)
            {
                // Only the first item with the tag is changed. Enabling it still depends on
                // StateEnabled, so this cannot turn on a state the rules disable.
                foreach (ISolmetorActionObject bb in _view.Main.Buttons)
                {
                    if (bb.Tag != null && bb.Tag is string && (string)bb.Tag == tag)
                    {
                        bb.Enabled = enabled && StateEnabled(bb.Tag);
                        break;
                    }
                }
            }

            if (_view.MenuRoot != null && _view.MenuRoot.Visible)
            {
                foreach (MenuButtonItem menuButtonItem in _view.MenuRoot.Items)
                {
                    if (menuButtonItem.Tag != null && menuButtonItem.Tag is string && (string)menuButtonItem.Tag == tag)
                    {
                        menuButtonItem.Enabled = enabled && StateEnabled(menuButtonItem.Tag);
                        break;
                    }
                }
            }
        }
        #endregion

        #endregion

        #region PublicMethods
        /// <summary>
        /// Returns false when the state is already current or the rules disable it. UpdateControls
        /// still runs for a rejected change, as long as the requested state differs from the
        /// current one.
        /// </summary>
        public bool ChangeState(EasyBuilderState state)
        {
            bool success = false;

            //if the state we are changing to is the same as our current
            // just exit. no changes are needed.
            if (_state != state)
            {
                //make sure the sensor state permijs this state
                if (StateEnabled(state.ToString()))
                {
                    // _state is set before the check marks are updated and before the tab switch,
                    // because both read the new value.
                    _state = state;
                    if (_view.Main != null && _view.Main.Visible)
                    {
                        foreach (ISolmetorActionObject bb in _view.Main.Buttons)
                        {
                            if (bb.Tag != null && bb.Tag is string && 
                                    (string)bb.Tag == state.ToString())
                            {
                                bb.CheckedStatus = true;
                            }
                            else
                            {
                                bb.CheckedStatus = false;
                            }
                        }
                    }

                    if (_view.MenuRoot != null && _view.MenuRoot.Visible)
                    {
                        foreach (MenuButtonItem menuButtonItem in _view.MenuRoot.Items)
                        {
                            if ((menuButtonItem as MenuButtonItem).Tag != null && 
                                    (menuButtonItem as MenuButtonItem).Tag is string && 
                                    (string)(menuButtonItem as MenuButtonItem).Tag == state.ToString())
                            {
                                (menuButtonItem as ButtonItemBase).Checked = true;
                            }
                            else
                            {
                                (menuButtonItem as ButtonItemBase).Checked = false;
                            }
                        }
                    }

                    //some states are required to switch the view to a specific tab.
                    if (_state == EasyBuilderState.InspectMyPart ||
                        _state == EasyBuilderState.FindMyPart)
                    {
                        _view.ShowResults();
                    }
                    else if (_state == EasyBuilderState.RunMyJob)
                    {
                        InsightTypeAndSecurity insightTypeSecurity =
                            InsightTypeAndSecurity.Create(_easyBuilderModel);
                        // The I/O view is shown only for host types whose list includes
                        // SetUpDiscreteOutputs, for example Emulated, which lists every state.
                        if (_hostTypeEnableFlags.ContainsKey(insightTypeSecurity.HostType) &&
                                Array.IndexOf(_hostTypeEnableFlags[insightTypeSecurity.HostType],
                                    EasyBuilderState.SetUpDiscreteIO.ToString()) != -1)
                        {
                            _view.ShowIO();
                        }
                    }
                    // The view learns the new state only after the check marks and tabs have been
                    // updated.
                    _view.SetAppState(state);
                    success = true;
                }
                UpdateControls();
            }
            return success;
        }

        private void UpdateControls()
        {
            // Tool editing is turned off in FindMyPart and InspectMyPart, which show the results
            // view, and whenever the display is read-only.
            if (_state == EasyBuilderState.InspectMyPart ||
                            _state == EasyBuilderState.FindMyPart ||
                            _easyBuilderModel.Display.ReadOnly == true)
            {
                _view.EnableToolEdit(false);
            }
            else
            {
                _view.EnableToolEdit(true);
            }
        }
        #endregion

        #region HelperMethods

        //basic helper converetrs from stings to enums, etc
        private static EasyBuilderState StringToEZB(string name)
        {
            // Any name that matches no member yields GetStarted.
            EasyBuilderState ezb = EasyBuilderState.GetStarted;

            foreach (EasyBuilderState e in Enum.GetValues(typeof(EasyBuilderState)))
            {
                if (name == e.ToString())
                {
                    ezb = e;
                    break;
                }
            }
            return ezb;
        }

        private static string EZBToString(EasyBuilderState e)
        {
            return e.ToString();
        }

        private static List<T> EnumToList<T>()
        {
            Type enumType = typeof(T);
            // Only types that derive directly from System.Enum pass this check.
            if (enumType.BaseType != typeof(Enum))
            {
                throw new ArgumentException(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("T must be of type System.Enum"));
            }
            Array enumValArray = Enum.GetValues(enumType);
            List<T> enumValList = new List<T>(enumValArray.Length);
            // The foreach casts each value to int, so this works only for enums with an int
            // underlying type. Each value is then parsed back from its numeric string.
            foreach (int val in enumValArray)
            {
                enumValList.Add((T)Enum.Parse(enumType, val.ToString()));
            }
            return enumValList;
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion

        /// <summary>
        /// This is a snapshot of the sensor's access level and host type at the moment Create is
        /// called.
        /// </summary>
        public class InsightTypeAndSecurity
        {
            //used only in this class. all other classes should be persuing or different object models.
            private SolmetorInSightSecurityAccess _access;
            private SolmetorHostType _hostType;

            public SolmetorInSightSecurityAccess Access
            {
                get
                {
                    return _access;
                }
            }

            public SolmetorHostType HostType
            {
                get
                {
                    return _hostType;
                }
            }

            public static InsightTypeAndSecurity Create(EasyBuilderSystem system)
            {
                // With no sensor, this falls back to Locked access and Unknown host. With a sensor
                // but no Sensor object, the host type stays Unknown.
                SolmetorInSightSecurityAccess insightSecurityAccess = SolmetorInSightSecurityAccess.Locked;
                SolmetorHostType hostType = SolmetorHostType.Unknown;
                if (system.InSight != null)
                {
                    insightSecurityAccess = system.InSight.Access;
                    if (system.InSight.Sensor != null)
                    {
                        hostType = system.InSight.Sensor.SystemType;
                    }
                }

                return new InsightTypeAndSecurity(insightSecurityAccess, hostType);
            }

            private InsightTypeAndSecurity() { }

            private InsightTypeAndSecurity(SolmetorInSightSecurityAccess access, SolmetorHostType hostType)
            {
                _access = access;
                _hostType = hostType;
            }
        }
    }
}
