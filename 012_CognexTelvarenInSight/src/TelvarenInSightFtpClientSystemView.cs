/*
 * Aggregate view that holds one image view and wires it to the owning FTP-polled system. The
 * constructor sets a gray background and builds the child. The child is tracked in _viewsToDispose
 * so this view disposes it. The system reference is dropped on disposal, so InitializeViews does
 * nothing afterwards.
 */
using System.Collections.Generic;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.InSight {
    class TelvarenInSightFtpClientSystemView: TelvarenAggregateView {
        TelvarenInSightFtpClientSystem _ftpClient;
        readonly List<TelvarenView> _viewsToDispose = new List<TelvarenView>();

        public TelvarenInSightFtpClientSystemView(ITelvarenNamedItem name, TelvarenInSightFtpClientSystem ftpClient): base(name) {
            _ftpClient = ftpClient;
            BackBrush = TelvarenBrushes.Gray;
            InitializeViews(name);
        }

        /// <summary>
        /// Children created here are disposed whatever the disposing flag is, before the base
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && _ftpClient != null) {
                _ftpClient = null;
            }
            if (_viewsToDispose.Count > 0) {
                foreach (TelvarenView view in _viewsToDispose) {
                    view.Dispose();
                }
                _viewsToDispose.Clear();
            }
            base.Dispose(disposing);
        }

        public void InitializeViews(ITelvarenNamedItem name) {
            if (_ftpClient == null) {
                return;
            }
            // BeginUpdate and EndUpdate bracket the work so that clearing and adding children
            // apply as one change; ClearViews makes a repeated call replace the previous child.
            BeginUpdate();
            ClearViews();
            TelvarenImageView view = new TelvarenImageView(name);
            AddView(view);
            _viewsToDispose.Add(view);
            SetImageViewServices(view);
            EndUpdate();
        }

        /// <summary>
        /// Recurses through aggregates and gives every image view the system's image-configure,
        /// zoom-pan and flip-rotate services as returned by GetService.
        /// </summary>
        void SetImageViewServices(ITelvarenView view) {
            if (view is TelvarenImageView) {
                TelvarenImageView imageView = (TelvarenImageView) view;
                imageView.ImageConfigureService = (ITelvarenImageConfigureService)_ftpClient.GetService(typeof(ITelvarenImageConfigureService));
                imageView.ZoomPanSettings = (ITelvarenZoomPanSettingsService)_ftpClient.GetService(typeof(ITelvarenZoomPanSettingsService));
                imageView.FlipRotateSettings = (ITelvarenFlipRotateSettingsService)_ftpClient.GetService(typeof(ITelvarenFlipRotateSettingsService));
            }
            else if (view is TelvarenAggregateView) {
                foreach (ITelvarenView subview in (view as TelvarenAggregateView).GetViews()) {
                    SetImageViewServices(subview);
                }
            }
        }
    }
}
