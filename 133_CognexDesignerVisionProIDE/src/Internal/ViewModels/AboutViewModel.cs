using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;

using Cognex.Designer.Core;
using Cognex.Designer.Plugin;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Internal.Telemetry;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
   internal class AboutViewModel : INotifyPropertyChanged
   {
      /// <summary>
      /// Passes nulls, so this constructor only gets past the design-mode branch when running
      /// inside the designer; elsewhere the null arguments are dereferenced.
      /// </summary>
      public AboutViewModel()
         : this(null, null)
      {
      }

      public AboutViewModel(ISystemInformation systemInformation, ITelemetryProperties telemetryProperties)
      {
         // Both identifiers start empty so the design-mode path, which returns early, still leaves
         // them at Guid.Empty.
         this.projectId = Guid.Empty;
         this.installationId = Guid.Empty;

         // In design mode the early return also leaves both copy commands null.
         // ProductDisplayVersion and ProductArchitecture are assigned only here.
         if (WpfApplication.IsInDesignMode() == true)
         {
            this.ProductName = "Cognex VisionPro Designer ";
            this.ProductDisplayVersion = "4.6.0.800";
            this.ProductArchitecture = "(64-bit)";
            this.Plugins = new PluginConfig[]{ new PluginConfig { Name = "Solutions Builder", CompanyName = "Cognex Corporation", DisplayVersion = "4.6.0.0" } };

            this.CopyrightNotice = "Copyright © Cognex Corporation. All rights reserved.";
            this.TrademarkMessage = "Cognex is a trademark, and VisionPro a registered trademark, of Cognex Corporation.";
            this.ApiVersionString = "22.0.0";
            return;
         }

         // The display version is folded into ProductName here rather than stored in
         // ProductDisplayVersion.
         this.ProductName = systemInformation.Name + " " + systemInformation.DisplayVersion;
         this.ApiVersionString = systemInformation.ApiVersion.ToString();

         // ToArray takes a snapshot, so later changes to the loaded-plugin settings do not show in
         // this list.
         this.Plugins = PluginManager.CurrentSettings.PluginsToLoad.ToArray();

         var attrCopyright = GetAttribute<AssemblyCopyrightAttribute>(GetType().Assembly);
         this.CopyrightNotice = attrCopyright.Copyright;

         var attrTrademark = GetAttribute<AssemblyTrademarkAttribute>(GetType().Assembly);
         this.TrademarkMessage = attrTrademark.Trademark;

         this.installationId = telemetryProperties.InstallationId;
         this.projectId = telemetryProperties.ProjectId;

         this.copyInstallationIdCommand = new RelayCommand( this.CopyInstallationId );
         this.copyProjectIdCommand = new RelayCommand( this.CopyProjectId );
      }

      public string ApiVersionString
      {
         get { return this.apiVersionString; }
         set 
         {
            this.apiVersionString = value;

            this.OnPropertyChanged( "ApiVersionString" );
         }
      }

      public string CopyrightNotice
      {
         get { return this.copyrightNotice; }
         set
         {
            this.copyrightNotice = value;

            this.OnPropertyChanged( "CopyrightNotice" );
         }
      }

      public System.Collections.Generic.IEnumerable<Cognex.Designer.Plugin.PluginConfig> Plugins
      {
         get { return this.plugins; }
         set
         {
            this.plugins = value;

            this.OnPropertyChanged( "Plugins" );
         }
      }

      public string ProductArchitecture
      {
         get { return this.productArchitecture; }
         set
         {
            this.productArchitecture = value;

            this.OnPropertyChanged( "ProductArchitecture" );
         }
      }

      public string ProductDisplayVersion
      {
         get { return this.productDisplayVersion; }
         set
         {
            this.productDisplayVersion = value;

            this.OnPropertyChanged( "ProductDisplayVersion" );
         }
      }

      public string ProductName
      {
         get { return this.productName; }
         set
         {
            this.productName = value;

            this.OnPropertyChanged("ProductName");
         }
      }

      public Guid ProjectId
      {
         get { return this.projectId; }
      }

      public string TrademarkMessage
      {
         get { return this.trademarkMessage; }
         set
         {
            this.trademarkMessage = value;

            this.OnPropertyChanged( "TrademarkMessage" );
         }
      }

      public Guid InstallationId
      {
         get { return this.installationId; }
      }

      /// <summary>
      /// Setters pass their names explicitly; with no argument, CallerMemberName fills in the
      /// calling member's name.
      /// </summary>
      protected virtual void OnPropertyChanged( [CallerMemberName] String propertyName = null )
      {
         // Reading the field once into a local means a concurrent remove that empties it after the
         // null check cannot cause a call on null.
         var e = this.propertyChanged;
         if (e == null)
         {
            return;
         }

         e( this, new PropertyChangedEventArgs( propertyName ) );
      }

      public RelayCommand CopyInstallationIdCommand
      {
         get { return this.copyInstallationIdCommand; }
      }

      public RelayCommand CopyProjectIdCommand
      {
         get { return this.copyProjectIdCommand; }
      }

      /// <summary>
      /// Only attributes declared directly on the assembly are searched. If several match, the
      /// first one returned is used.
      /// </summary>
      private static TAttribute GetAttribute<TAttribute>( Assembly a ) where TAttribute : Attribute
      {
         var attrs = a.GetCustomAttributes( typeof(TAttribute), false );
         if (attrs.Length == 0)
         {
            throw new Exception( String.Format( "{0} is not defined for {1}", typeof(TAttribute), a.FullName ) );
         }

         return attrs[0] as TAttribute;
      }

      /// <summary>
      /// The command parameter is ignored. Guid.ToString gives the hyphenated 36-character form.
      /// </summary>
      private void CopyInstallationId( object parameter )
      {
         var id = this.InstallationId;
         Clipboard.SetText( id.ToString() );
      }

      private void CopyProjectId( object parameter )
      {
         var id = this.ProjectId;
         Clipboard.SetText( id.ToString() );
      }

      public event PropertyChangedEventHandler PropertyChanged
      {
         add
         {
            // Lock-free add: build the combined delegate from the value read, then store it only
            // if the field still holds that value. If another thread changed it in between,
            // CompareExchange returns the newer value and the loop retries with it. For example,
            // two threads adding at once both read null, one wins, and the other recombines with
            // the winner's handler.
            var onHandler = propertyChanged;
            PropertyChangedEventHandler original;

            do
            {
               original = onHandler;
               var newHandler = (PropertyChangedEventHandler)Delegate.Combine( original, value );
               onHandler = Interlocked.CompareExchange( ref propertyChanged, newHandler, original );
            } while (original != onHandler);
         }

         remove
         {
            // Same retry loop as add. Delegate.Remove returns the original unchanged when the
            // handler was never subscribed, and null when the last handler is removed.
            var onHandler = propertyChanged;
            PropertyChangedEventHandler original;

            do
            {
               original = onHandler;
               var newHandler = (PropertyChangedEventHandler)Delegate.Remove( original, value );
               onHandler = Interlocked.CompareExchange( ref propertyChanged, newHandler, original );
            } while (original != onHandler);
         }
      }

      private String apiVersionString;
      private String copyrightNotice;
      private System.Collections.Generic.IEnumerable<Cognex.Designer.Plugin.PluginConfig> plugins;
      private String productArchitecture;
      private String productDisplayVersion;
      private String productName;
      private String trademarkMessage;
      /// <summary>
      /// Backing store for the PropertyChanged event, written only through the compare-and-swap
      /// loops in add and remove.
      /// </summary>
      private PropertyChangedEventHandler propertyChanged;
      private readonly RelayCommand copyInstallationIdCommand;
      private readonly RelayCommand copyProjectIdCommand;
      /// <summary>
      /// Readonly, so the identifiers are fixed at construction and their properties raise no
      /// change notification.
      /// </summary>
      private readonly Guid projectId;
      private readonly Guid installationId;
   }
}
