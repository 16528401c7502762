#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Utilities;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.InSight.Internal;
using Cognex.Designer.InSight.Services;
using Cognex.Designer.InSight.Tags;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Remote;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Diagnostics;
using Cognex.InSight;
using Cognex.InSight.Cell;

#endregion Using Directives

namespace Cognex.Designer.InSight
{
	/// <summary>
	/// Provides access to a spreadsheet that is standalone. It is not associated with a device.
	/// </summary>
	[TypeName("StandaloneSheet")]
	public class StandaloneSheet :	ApplicationComponent, 
		                            IRecipeContent,
                                    ISpreadsheetContainer,
                                    ISharedResourceComponent,
                                    IProtectable,
                                    IEncryptable,
                                    IProjectComponent
	{
		#region Fields

		private readonly IDevEnvViewManager viewManager;
		private string name;
		private TaskStartGenerator startGenerator;
		private readonly Spreadsheet spreadsheet;
        private IApplicationComponent parentApplicationComponent;
        private IProjectComponentContainer parentProjectComponent;
        private EventChannel[] eventChannels;

		#endregion Fields

		#region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Cognex.Designer.InSight.StandaloneSheet" /> class.
        /// </summary>
        /// <param name="connectionService">The service that provides connections to a remote host.</param>
        /// <param name="deviceService">The device service used to find devices the spreadsheet might use.</param>
        /// <param name="application">The host application.</param>
        /// <param name="deploymentService">The deployment service for deploying components to other devices.</param>
        /// <param name="sheetDataService">The sheet data service</param>
        /// <param name="register">The object registration service.</param>
        /// <param name="tagFunctionPublisher">The tag publishing service.</param>
        /// <param name="functionManager">the function manager.</param>
        /// <param name="webElementCreator">The web element creator.</param>
        /// <param name="viewManager">The view manager.</param>
        /// <param name="projectSource">the project source.</param>
        /// <param name="acqFactory">The InSight acquisition factory. This can be null.</param>
        /// <param name="overrideDefaultSpreadsheet">Provider of the default cell definitions for the spreadsheet; typically <code>null</code>.</param>
        public StandaloneSheet(
            IRemoteConnectionService connectionService,
            DeviceService deviceService,
            IHostApplication application,
            IDeploymentService deploymentService,
            ISheetDataService sheetDataService,
            IRegister register,
            ITagFunctionPublisher tagFunctionPublisher, 
            IFunctionManager functionManager,
            IWebElementCreator webElementCreator,
            IDevEnvViewManager viewManager,
            IProjectSource projectSource,
            [Import(AllowDefault = true)] ICogSocketAcqFactory acqFactory = null,
            [Import("DefaultSpreadSheet", AllowDefault = true)] Func<IList<ISolmetorSpreadSheetSimpleCellDefinition>> overrideDefaultSpreadsheet = null)
        {
			// The view manager is kept only for IsSpreadsheetView, which reads its current view on
			// every call.
			this.viewManager = viewManager;
            // The spreadsheet is built before the event channels and the device selection below,
            // because SelectedDevice writes straight through to it and would fail on a null
            // spreadsheet.
            spreadsheet = new Spreadsheet(this, connectionService, deviceService, application, deploymentService,
                sheetDataService, register, tagFunctionPublisher, functionManager, webElementCreator, projectSource,
                acqFactory, overrideDefaultSpreadsheet, CreateNamedCells);

			// Configure event channels
			this.EventChannels = new EventChannel[]
			{
				// Triggers
				new EventChannel(TriggerEvent.AcquisitionError, true),

				new EventChannel(TriggerEvent.Discrete0, true),
				new EventChannel(TriggerEvent.Discrete1, true),
				new EventChannel(TriggerEvent.Discrete2, true),
				new EventChannel(TriggerEvent.Discrete3, true),
				new EventChannel(TriggerEvent.Discrete4, true),
				new EventChannel(TriggerEvent.Discrete5, true),
				new EventChannel(TriggerEvent.Discrete6, true),
				new EventChannel(TriggerEvent.Discrete7, true),

				new EventChannel(TriggerEvent.External0, true),
				new EventChannel(TriggerEvent.External1, true),
				new EventChannel(TriggerEvent.External2, true),
				new EventChannel(TriggerEvent.External3, true),
				new EventChannel(TriggerEvent.External4, true),
				new EventChannel(TriggerEvent.External5, true),
				new EventChannel(TriggerEvent.External6, true),
				new EventChannel(TriggerEvent.External7, true),
			};

			// Select the first online device, or none if there is no online device
			var onlineDevice = deviceService.ChildComponents.OfType<IAcquisitionDevice>().FirstOrDefault(device => device.IsConnected);

            // When no connected acquisition device exists this assigns null, so the sheet starts
            // with no device selected rather than a stale name.
            SelectedDevice = onlineDevice?.Handle.Name;

            // The handler is attached last, so name changes made while constructing do not reach
            // the spreadsheet before it is fully set up.
            NameChanged += OnNameChanged;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the name of the component.
        /// </summary>
        public string Name
        {
            // Once a handle is present its short name always wins, and a name stored through the
            // setter is kept but not shown until the handle is gone.
            get
            {
                // We don't want to change the name if we come from a real device.
                // This is used for the display and if we nickname the device report sheet, this would be a bad thing.
                // We test if we are a device report or not by looking for our device handle.
                return Handle == null ? name : Handle.ShortName;
            }
            set
            {
                // Only the backing field changes here; no property change notification is raised
                // from this setter.
                name = value;
            }
        }

        /// <summary>
        /// Gets the spreadsheet proxy object interface.
        /// </summary>
        public Spreadsheet Spreadsheet
        {
            get
            {
                return spreadsheet;
            }
        }

        /// <summary>
        /// Gets or sets the parent object.
        /// </summary>
        public IApplicationComponent Parent
        {
            get
            {
                return parentApplicationComponent;
            }
            set
            {
                parentApplicationComponent = value;
            }
        }

        /// <summary>
        /// The project tree parent is held apart from the application parent, so setting one never
        /// changes the other.
        /// </summary>
        IProjectComponentContainer IProjectComponent.Parent
        {
            get
            {
                return parentProjectComponent;
            }
            set
            {
                parentProjectComponent = value;
            }
        }

        /// <summary>
        /// Gets the InSight proxy object interface.
        /// </summary>
        public SolmetorInSight InSight
        {
            get
            {
                return this.Spreadsheet.InSight;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current UI view is the spreadsheet view.
        /// </summary>
        /// <value>
        /// True if the current UI view is the spreadsheet view.
        /// </value>
        public bool IsSpreadsheetView
        {
            get
            {
                // This throws if the view manager has no current view, since CurrentView is
                // dereferenced without a check.
                return viewManager.CurrentView.LayoutID == XuiConstants.Views.SpreadsheetView;
            }
        }

        /// <summary>
        /// The spreadsheet configuration.
        /// This is used by the facilitator for configuring the sheet.
        /// </summary>
        [Saved]
        public SpreadsheetConfig Config
        {
            get
            {
                return this.Spreadsheet.Config;
            }
            set
            {
                this.Spreadsheet.Config = value;
            }
        }

        /// <summary>
        /// The contents of the spreadsheet's named cells.
        /// This is used by the facilitator to initialize the sheet.
        /// </summary>
        [Saved]
        public NamedCell[] NamedCells
        {
            get
            {
                // Each read asks the spreadsheet for fresh named cell info, so callers should not
                // expect the same array instance twice.
                return this.Spreadsheet.GetNamedCellInfo();
            }
            set
            {
                // Saved state is restored by passing the whole array to the spreadsheet in one
                // call.
                this.Spreadsheet.SetNamedCellInfo(value);
            }
        }

        /// <summary>
        /// The security key for the spreadsheet.
        /// </summary>
        [Saved]
        public string SecurityKey
        {
            get
            {
                return this.Spreadsheet.SecurityKey;
            }
            set
            {
                // The key is stored on the spreadsheet as given; this property does not derive it
                // from a password, unlike GetSecurityKey.
                this.Spreadsheet.SecurityKey = value;
            }
        }

        /// <summary>
        /// Whether the spreadsheet has encrypted contents.
        /// </summary>
        [Saved]
        public bool IsEncrypted
        {
            get
            {
                return this.Spreadsheet.IsEncrypted;
            }
            set
            {
                // Setting this flag only records the state; Encrypt and Decrypt are the calls that
                // take a password.
                this.Spreadsheet.IsEncrypted = value;
            }
        }

        /// <summary>
        /// Gets or sets the sheet name.
        /// </summary>
        [Saved]
        public string SheetName
        {
            get
            {
                return this.Spreadsheet.SheetName;
            }
            set
            {
                this.Spreadsheet.SheetName = value;
            }
        }

        /// <summary>
        /// The IDs of the external data required for loading the spreadsheet.
        /// </summary>
        [Saved]
        public string[] ExternalDataIDs
        {
            get
            {
                return this.Spreadsheet.ExternalDataIDs;
            }
            set
            {
                this.Spreadsheet.ExternalDataIDs = value;
            }
        }

        /// <summary>
		/// Gets or sets the trigger generator associated with the spreadsheet.
		/// </summary>
		/// <value>The start generator.</value>
        [Saved]
		public TaskStartGenerator StartGenerator
		{
			get
			{
				return startGenerator;
			}

            set
			{
                // Assigning the same generator again does nothing, which stops its Triggered
                // handler being attached twice.
                if (startGenerator != value)
                {
                    if (startGenerator != null)
                    {
                        // The old generator is unhooked before the swap so it can no longer call
                        // into this sheet.
                        startGenerator.Triggered -= OnTriggerGeneratorRequest;
                    }

                    startGenerator = value;

                    if (startGenerator != null)
                    {
                        // Null clears the generator; a handler is attached only when there is a
                        // generator.
                        startGenerator.Triggered += OnTriggerGeneratorRequest;
                    }

                    // The notification is raised only when the value really changed.
                    OnPropertyChanged("StartGenerator");
                }
			}
		}

        /// <summary>
        /// Gets or sets the device assigned to the spreadsheet.
        /// </summary>
        [Saved]
        public string SelectedDevice
        {
            get
            {
                return this.Spreadsheet.SelectedDevice;
            }
            set
            {
                // Writing the same device again raises no notification.
                if (this.Spreadsheet.SelectedDevice != value)
                {
                    this.Spreadsheet.SelectedDevice = value;
                    // Name is signalled rather than SelectedDevice, since a device change can
                    // change what Name returns through the handle.
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets the event channels of the spreadsheet.
        /// </summary>
        [Saved]
        public EventChannel[] EventChannels
        {
            get
            {
                return eventChannels;
            }
            set
            {
                // The array is stored as given with no copy, so a caller that changes it
                // afterwards changes this sheet's channels.
                eventChannels = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the ISharedResource is currently shared across a remote 
        /// connection. 
        /// </summary>
        /// <returns> A value of true indicates the resource is shared, a value of false
        /// indicates that it is not.
        /// </returns>
        public bool IsCurrentlyShared
        {
            get
            {
                // This is constant, so the sheet always reports itself as shared.
                return true;
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Retrieves a list of all the editable graphics in the worksheet. This is used to publish
        /// them as tags for the sequence, operator interface, etc.
        /// </summary>
        /// <returns>An array containing the edit graphics</returns>
        public EditGraphicInfo[] GetEditableGraphics()
        {
            return this.Spreadsheet.GetEditableGraphics();
        }

        /// <summary>
        /// Returns the 3D editable graphics that InSightEditGraphic3DTag publishes to 3D displays.
        /// </summary>
        public EditGraphic3DInfo[] GetEditableGraphics3D()
        {
            return this.Spreadsheet.GetEditableGraphics3D();
        }

        /// <summary>
        /// Handles the RegisterComplete event.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            // The trace scope covers both the base call and the spreadsheet call, so the whole
            // registration step is traced together.
            using (this.Spreadsheet.TraceFunction("OnRegisterComplete"))
            {
                // Base registration runs first so the component is fully registered before the
                // spreadsheet does its own completion.
                base.OnRegisterComplete();

                this.Spreadsheet.OnRegisterComplete();
            }
        }

        private void OnNameChanged(object sender, EventArgs e)
        {
            this.Spreadsheet.OnSheetNameChanged();
        }

        private IEnumerable<NamedCell> CreateNamedCells(SolmetorCell cell, string reportName, InSightTag tag)
        {
            // This sheet adds no named cells of its own; the empty list is the callback passed to
            // the spreadsheet when it is built.
            return new List<NamedCell>();
        }
        #endregion Methods

        #region Event Handlers

        /// <summary>
        /// The handler is empty on purpose: subscribing keeps the generator link in step with
        /// StartGenerator, but a trigger does nothing here.
        /// </summary>
        private void OnTriggerGeneratorRequest(object sender, EventArgs e)
        {
        }

        #endregion Event Handlers

        #region IRecipeContent Members

        public object GetValue()
        {
            return this.Spreadsheet.GetValue();
        }

        /// <summary>
        /// The result comes from the spreadsheet, and false means the value was not applied.
        /// </summary>
        public bool SetValue(object value)
        {
            return this.Spreadsheet.SetValue(value);
        }

        public bool SupportsBatchUpdate
        {
            get { return true; }
        }

        public Type DataType
        {
            // Recipe values are spreadsheet configurations, matching the type of Config.
            get { return typeof(SpreadsheetConfig); }
        }

        #endregion IRecipeContent Members

        #region IProtectable Members

        public event ProtectionChangedEventHandler ProtectionChanged
        {
            add
            {
                // Handlers are added straight to the spreadsheet's event, so the sender they see
                // is whatever object the spreadsheet passes.
                this.Spreadsheet.ProtectionChanged += value;
            }
            remove
            {
                this.Spreadsheet.ProtectionChanged -= value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this object is protected.
        /// </summary>
        /// <value>An indicator if the spreadsheet is protected.</value>
        public bool IsProtected
        {
            get 
            { 
                return this.Spreadsheet.IsProtected;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this object can be protected.
        /// </summary>
        /// <value>An indication if the spreadsheet can be protected.</value>
        public bool CanBeProtected
        {
            get
            {
                return this.Spreadsheet.CanBeProtected;
            }
        }

        /// <summary>
        /// Protects the spreadsheet with the specified password.
        /// </summary>
        /// <param name="password">The password to use to protect the spreadsheet.</param>
        public void Protect(string password)
        {
            this.Spreadsheet.Protect(password);
        }

        /// <summary>
        /// Unprotects the spreadheet using the given password.
        /// </summary>
        /// <param name="password">The password to use to unprotect spreadsheet.</param>
        public void Unprotect(string password)
        {
            this.Spreadsheet.Unprotect(password);
        }

        /// <summary>
        /// Determines whether the given password is valid when applies to the protected object.
        /// </summary>
        /// <param name="password">The password to validate.</param>
        /// <returns>
        /// 	<c>true</c> if the password is valid; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPasswordValid(string password)
        {
            return this.Spreadsheet.IsPasswordValid(password);
        }
        #endregion IProtectable Members

        #region IEncryptable Members

        /// <summary>
        /// Gets the security key that is generated when inputing the password.
        /// This is used to encrypt and decrypt the spreadsheet file.
        /// </summary>
        /// <param name="password">
        /// The password to use to generate the security key.
        /// </param>
        /// <returns>The key to used to encrypt and decrypt the spreadsheet.</returns>
        public string GetSecurityKey(string password)
        {
            // The key comes from the spreadsheet and is not stored in SecurityKey by this call.
            return this.Spreadsheet.GetSecurityKey(password);
        }

        /// <summary>
        /// Encrypts a spreadsheet. This should only be called from the IDE after
        /// validating the password.
        /// </summary>
        /// <param name="password">The password to validate.</param>
        public void Encrypt(string password)
        {
            // No password check is made here; the caller must validate the password before
            // calling.
            this.Spreadsheet.Encrypt(password);
        }

        /// <summary>
        /// Decrypts a spreadsheet. This should only be called from the IDE.
        /// It will validate the password against only the internal password, 
        /// and execute the decryption if matching.
        /// </summary>
        /// <param name="password">The password to check.</param>
        public void Decrypt(string password)
        {
            this.Spreadsheet.Decrypt(password);
        }
        #endregion IEncryptable Members
    }
}
