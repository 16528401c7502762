/*
 * Aggregate view used by the FTP In-Sight system. The constructor stores the system, sets a gray
 * background and builds a single child image view. That child is wired through the system's
 * GetService to the image-configure, zoom/pan and flip/rotate services. Child views it creates are
 * listed and disposed together with it.
 */
using System.Collections.Generic;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.InSight
{
    [CoverageExclude]
    internal class TelvarenInSightFtpClientSystemView : TelvarenAggregateView
    {
        /// <summary>
        /// Cleared on dispose; InitializeViews does nothing while it is null.
        /// </summary>
        TelvarenInSightFtpClientSystem _ftpClient;

        readonly List<TelvarenView> _viewsToDispose = new List<TelvarenView>();

        public TelvarenInSightFtpClientSystemView(ITelvarenNamedItem name, TelvarenInSightFtpClientSystem ftpClient)
            : base(name)
        {
            // Must be set before InitializeViews runs, or that method returns without building any
            // child.
            _ftpClient = ftpClient;
            this.BackBrush = TelvarenBrushes.Gray;
            InitializeViews(name);
        }
        #region Disposal

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_ftpClient != null)
                {
                    _ftpClient = null;
                }
            }

            // Each child this view created is disposed, and the list is cleared so a second
            // dispose finds nothing left.
            if (_viewsToDispose.Count > 0)
            {
                foreach (TelvarenView item in _viewsToDispose)
                {
                    item.Dispose();
                }
                _viewsToDispose.Clear();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region InitializeViews

        ///<summary>
        /// This function creates the view hierarchy for user.
        ///</summary>
        public void InitializeViews(ITelvarenNamedItem name)
        {
            if (_ftpClient == null)
            {
                return;
            }

            // Build all views and view services

            // -- disable updates...
            this.BeginUpdate();

            // -- remove all existing views
            this.ClearViews();

            //  -- create and remember our (child) view...the image at the 'top'
            var resultImageView = new TelvarenImageView(name);
            this.AddView(resultImageView);
            _viewsToDispose.Add(resultImageView);

            // -- initialize our services on the child views
            SetImageViewServices(resultImageView);

            // -- enable updates and perform a single re-draw pass
            this.EndUpdate();
        }

        /// <summary>
        /// Walks aggregate views recursively and wires each image view it finds; each service is
        /// cast from what GetService returns, so an object of another type would throw.
        /// </summary>
        private void SetImageViewServices(ITelvarenView view)
        {
            // Connect view services
            if (view is TelvarenImageView)
            {
                TelvarenImageView imageView = (TelvarenImageView)view;
                imageView.ImageConfigureService = (ITelvarenImageConfigureService)_ftpClient.GetService(typeof(ITelvarenImageConfigureService));
                imageView.ZoomPanSettings = (ITelvarenZoomPanSettingsService)_ftpClient.GetService(typeof(ITelvarenZoomPanSettingsService));
                imageView.FlipRotateSettings = (ITelvarenFlipRotateSettingsService)_ftpClient.GetService(typeof(ITelvarenFlipRotateSettingsService));
            }
            else if (view is TelvarenAggregateView)
            {
                foreach (ITelvarenView childView in ((TelvarenAggregateView)view).GetViews())
                {
                    SetImageViewServices(childView);
                }
            }
        }
        #endregion
    }//end class TelvarenInSightFtpClientSystemView
}
