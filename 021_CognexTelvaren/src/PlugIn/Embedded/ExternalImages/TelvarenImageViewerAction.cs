namespace Cognex.Telvaren.PlugIn.Embedded.ExternalImages
{
    using Strings = Cognex.Telvaren.VisionView.Strings;
   using Cognex.Telvaren;
   using Cognex.Telvaren.ComponentModel;
   using Cognex.Telvaren.ComponentModel.Implementation;
   using Cognex.Telvaren.PlugIn;
   using Cognex.Telvaren.UserInterface;

   using Cognex.Telvaren.VisionView;
   using Cognex.Telvaren.VisionView.Controls;
   using Cognex.Telvaren.Imaging.Implementation;

   /// <summary>
   /// Provide functionality to launch
   /// Cognex.Telvaren.VisionView.Controls.TelvarenImageViewerScreen
   /// user interface.
   /// </summary>
   public class TelvarenImageViewerAction : TelvarenPlugInActionBase
   {
      private bool _visible = true;
      private bool _enabled = true;

      /// <summary>
      /// Constructor for TelvarenImageViewerAction class.
      /// </summary>
      /// <param name="usage">plugin usage</param>
      public TelvarenImageViewerAction(TelvarenPlugInUsage usage)
         : base(usage, null, null, null, TelvarenImage.CacheBitmap(Cognex.Telvaren.VisionView.Controls.Properties.Resources.ImageViewer))
      { }

      /// <summary>
      /// Gets label for the action.
      /// </summary>
      protected override string Label
      {
         get
         {
            return string.Format(Strings.ImageViewer);
         }
      }

      /// <summary>
      /// Get whether the action is allowed to be performed or not. For this action flag to be
      /// enabled, parental action should allow it and the context should allow it too.
      /// </summary>
      protected override bool Enabled
      {
         get
         {
            return base.Enabled && _enabled;
         }
      }

      /// <summary>
      /// Gets whether the action can be normally shown or not. For this action flag to be
      /// visible, the system group for the given plugin should have a single connection
      /// and be connected. And parental action for the action should be visible too.
      /// </summary>
      protected override bool Visible
      {
         get
         {
            return base.Visible && _visible;
         }
      }

      /// <summary>
      /// Sets the context and updates the visibility of the action.
      /// </summary>
      /// <param name="context"></param>
      protected override void SetContext(TelvarenPlugInContext context)
      {
         base.SetContext(context);

         bool oldVisible = _visible;
         // Visible only with exactly one connection and the group reports itself connected; the
         // cast assumes the group derives from TelvarenSystemBase.
         _visible = this.SysGroup.Connections.Length == 1 && ((TelvarenSystemBase)this.SysGroup).Connected;
         // The change is raised only when the value differs, so repeated context updates with the
         // same state send no notification.
         if (oldVisible != _visible)
         {
            OnVisibleStateChanged();
         }
      }

      /// <summary>
      /// Launches an image viewer user interface (if available) to allow
      /// a user to view images.
      /// </summary>
      protected override void PerformAction()
      {
         // Without a container no screen can be shown, yet completion is still signalled so the
         // action does not stay pending.
         if (ScreenContainer != null)
         {
            TelvarenImageViewerPlugInSettings settings = (this.PlugIn == null ? null : this.PlugIn.Settings as TelvarenImageViewerPlugInSettings);
            TelvarenImageViewerScreen screen = new TelvarenImageViewerScreen(settings, this.SysGroup, this.PlugIn as TelvarenImageViewerPlugIn);

            ScreenContainer.ShowScreen(screen, delegate(TelvarenDialogResult result)
            {
               // Settings are saved for every result, since the viewer screen may have changed
               // them whether or not the user confirmed.
               if(settings != null)
               {
                  this.PlugIn.SaveSettings();
               }
               OnActionCompleted();
            });
         }
         else
         {
            this.OnActionCompleted();
         }
      }

      /// <summary>
      /// Gets whether this action supports setup or not.
      /// </summary>
      protected override bool SupportsSetup
      {
         get
         {
            return true;
         }
      }

      /// <summary>
      /// Shows setup dialogue where a user can set image viewer settings.
      /// </summary>
      /// <param name="container"></param>
      protected override void Setup(ITelvarenScreenContainer container)
      {
         TelvarenImageViewerPlugInSettings settings = (this.PlugIn == null ? null : this.PlugIn.Settings as TelvarenImageViewerPlugInSettings);
         Cognex.Telvaren.VisionView.Controls.TelvarenImageViewerOptionScreen screen = new Cognex.Telvaren.VisionView.Controls.TelvarenImageViewerOptionScreen(settings);
         container.ShowScreen(screen, delegate(TelvarenDialogResult result)
         {
            // Saving happens only on Ok, so cancelling the option screen writes nothing to
            // storage.
            if (result == TelvarenDialogResult.Ok && settings != null)
            {
               this.PlugIn.SaveSettings();
            }
         });
      }
   }
}
