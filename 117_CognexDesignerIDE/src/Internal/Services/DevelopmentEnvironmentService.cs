using System;
using System.Windows;
using System.Collections.Generic;
using System.ComponentModel;

using NLog;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Internal.Services
{
   /// <summary>
   /// Creates the internal environment used to run the DevEnv within the application.
   /// </summary>
   [DevelopmentModeOnly]
   [Layer(ApplicationLayer.DesignerBase, -500000d)]
   public class DevelopmentEnvironmentService : ApplicationComponent, IApplicationService
   {
      // =================================================================
      // Member Data
      // =================================================================
      public const String DisplayName = "System.Designer";
      public delegate void WorkspaceLoadedEventHandler(Object sender, EventArgs e);
      public event WorkspaceLoadedEventHandler WorkspaceLoaded;



      // =================================================================
      // Private Data
      // =================================================================
      private readonly List<IDevService>  mrDevServices;

      /// <summary>
      /// The logger is created in the constructor before any other setup, so LoadServices can
      /// always log.
      /// </summary>
      private readonly Logger             mpLogger;
      private Boolean                     fEnabled     = false;
      private DevEnvironment              mpMainWindow;
      private bool                         mDesignMode;
      private bool                         mDevServicesLoaded;




      // =================================================================
      // Construction
      // =================================================================
      public DevelopmentEnvironmentService()  : base()
      {
         this.mpLogger  = LogManager.GetCurrentClassLogger();

         Host.AddService(this);

         mrDevServices  = new List<IDevService>();

         // Closing can be cancelled from the handler by setting e.Cancel, which keeps the
         // application open.
         Host.ApplicationShutdownInitiated += OnApplicationShutdownInitiated;
      }



      // =================================================================
      // Properties
      // =================================================================
      public IEnumerable<IDevService> DevServices
      {
         get {return(this.mrDevServices);}
      }


      /// <summary>
      /// Gets a value indicating if the service is available as a development only service.
      /// </summary>
      ///
      /// <value>True if the service is available in "design" mode only.</value>
      public bool DevelopmentModeEnabled
      {
         get
         {
            return(true);
         }
      }



      /// <summary>
      /// Gets the state of the service.
      /// </summary>
      ///
      /// <value>True if the service is in design mode.</value>
      public bool DevelopmentMode
      {
         get { return(this.mDesignMode); }
      }



      /// <summary>
      /// Gets or sets a flag controlling the enabled state of the service.
      /// </summary>
      ///
      /// <value>True if the service is enabled..</value>
      public bool Enabled
      {
         get { return(this.fEnabled); }
         set
         {
            this.fEnabled  = value;

            // Setting this flag pushes the inverted value to every dev service already loaded;
            // services added later do not receive it until the flag is set again.
            EnableDevServices();
         }
      }


      /// <summary>
      /// Gets the name of the service.
      /// </summary>
      ///
      /// <value>The service name is DevEnv .</value>
      public String ServiceName
      {
         get {return("DevEnv");}
      }


      /// <summary>
      /// Gets the main window of the application.
      /// </summary>
      ///
      /// <value>The main window as a DevEnvironment object.</value>
      public Window MainWindow
      {
         get {return(mpMainWindow);}
      }



      // =================================================================
      // Service Methods
      // =================================================================
      public void StartService()
      {
         // The main window is created here but stays hidden until LoadServices shows it, once the
         // add-ins have started.
         mpMainWindow   = new DevEnvironment();

         mDesignMode    = true;

         // Subscribe to the event which is raised when the application has started.
         Host.LoadingComplete += OnLoadingComplete;
      }


      public void StopService()
      {
      }


      private void OnApplicationShutdownInitiated(object sender, CancelEventArgs e)
      {
         // If test mode is active, the user must agree to stop it first; a closed or cancelled
         // dialog gives null or false, which aborts the shutdown.
         if (Actions.Project.TestModeActive)
         {
            ApplicationClosingStopTestModeDialog dialog = new ApplicationClosingStopTestModeDialog();

            dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            bool? rv = dialog.ShowDialog();
            if (rv ?? false)
            {
               Actions.Project.CloseTest();
            }
            else
            {
               e.Cancel = true;
               return;
            }
         }

         // The save prompt is shown on every shutdown that gets this far, whether or not test mode
         // was active.
         ApplicationClosingDialog acDialog = new ApplicationClosingDialog();
         acDialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
         acDialog.ShowDialog();
         if (acDialog.Result == SaveDialogResult.Save)
         {
            // A failed save cancels the shutdown so that unsaved work is not lost; documents are
            // closed only after a successful save.
            if (!Actions.Project.Save())
            {
               e.Cancel = true;
               return;
            }
            DocumentManager.CloseAllDocuments();
         }
         else if (acDialog.Result==SaveDialogResult.Cancel)
         {
            e.Cancel = true;
            return;
         }
      }


      private void EnableDevServices()
      {
         foreach(IDevService service in this.mrDevServices)
         {
            // Services are enabled when this service is disabled, and the other way round.
            service.Enabled   = !this.fEnabled;
         }
      }


      private void OnLoadingComplete(object sender, EventArgs e)
      {
         // LoadingComplete may be raised more than once; this guard makes sure the add-ins are
         // loaded only one time.
         if (this.mDevServicesLoaded)
            return;

         LoadServices();
      }

      private void LoadServices()
      {
         IDevService devService;

         // The flag is set before the loop, so the services count as loaded even when some add-ins
         // throw.
         this.mDevServicesLoaded = true;

         this.mpLogger.Info("Starting the development services");

         Addin[] rrServices = Host.Addins.FindCompatibleAddins(typeof(IDevService));

         // Process the application extension objects.
         for (int iService = 0; iService < rrServices.Length; iService++)
         {
            // Here we create the IDevService components from the addins
            Addin addinService = rrServices[iService];

            // An add-in that fails to create or start is logged and left out of the list, and the
            // remaining add-ins still load.
            try
            {
               devService = (IDevService) addinService.CreateInstance();

               devService.Start();

               this.mrDevServices.Add(devService);
            }
            catch (Exception ex)
            {
               this.mpLogger.WarnException("LoadServices : Exception in " + addinService.FullName + "\n", ex);
            }
         }

         this.mpLogger.Info("All development services were started");

         // The main window is hidden until now
         mpMainWindow.Show();

         // Force a flush of the UI queue so that other windows will appear instantly
         WpfApplication.DoEvents();

         // The layout is loaded after the window is shown and the UI queue is flushed, and it is
         // flushed again before listeners are told.
         DocumentManager.LoadLayout(Cognex.Designer.IDE.Windows.WindowLayout);

         WpfApplication.DoEvents();

         this.mpLogger.Info("The workspace was loaded");

         // The handler is copied to a local so a listener that unsubscribes between the null check
         // and the call cannot cause a null call; the event args are null.
         WorkspaceLoadedEventHandler handler = WorkspaceLoaded;
         if (handler != null)
            handler(this, null);

         mpMainWindow.Activate();
      }

   }
}
