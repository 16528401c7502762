using System;
using System.Windows;
using System.IO;

using Microsoft.VisualBasic.FileIO;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;

using Cognex.Designer.IDE.Internal.Search;



namespace Cognex.Designer.IDE.Internal.Services
{
   /// <summary>
   /// Creates the internal environment used to run the DevEnv within the application.
   /// </summary>
   [DevelopmentModeOnly]
   [Layer(ApplicationLayer.EnvironmentBase, -500000d)]
   public class DevCoreService : ApplicationComponent, IApplicationService
   {
      // =================================================================
      // Member Data
      // =================================================================
      public const String DispatcherID = "DevEnv";
      public const String DisplayName = "System.DevEnv";
      private Boolean fEnabled = false;




      // =================================================================
      // Construction
      // =================================================================
      public DevCoreService() : base()
      {
         // Registers this instance with the host while it is being constructed, before
         // StartService runs, so the host can find it from the start.
         Host.AddService(this);

         // Binds the "DevEnv" dispatcher ID to the current WPF application's dispatcher, so this
         // constructor has to run after the WPF Application exists.
         ThreadDispatcher.Register(DispatcherID, new DevEnvDispatcher(System.Windows.Application.Current.Dispatcher)  );

         // The per-user folder under the current user's application data path; it is created here
         // so that later code can count on it being there.
         String  devPath     = Path.Combine(SpecialDirectories.CurrentUserApplicationData, "DevEnv");

         // Directory.CreateDirectory does nothing if the folder already exists, so this check only
         // skips a needless call.
         if (!Directory.Exists(devPath))
         {
            Directory.CreateDirectory(devPath);
         }
      }



      // =================================================================
      // Properties
      // =================================================================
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
      /// Gets or sets a flag controlling the enabled state of the service.
      /// </summary>
      ///
      /// <value>True if the service is enabled..</value>
      public bool Enabled
      {
         get { return(this.fEnabled); }
         set { this.fEnabled = value; }
      }


      /// <summary>
      /// Gets the name of the service.
      /// </summary>
      ///
      /// <value>The service name is DevCoreService .</value>
      public string ServiceName
      {
         get { return("DevCoreService"); }
      }



      // =================================================================
      // Service Methods
      // =================================================================
      public void StartService()
      {
         // Navigators are created before searchers; this order is kept on every start.
         Navigator.CreateNavigators();

         Searcher.CreateSearchers();
      }


      /// <summary>
      /// Nothing set up in StartService or in the constructor is released here.
      /// </summary>
      public void StopService()
      {
      }
   }
}
