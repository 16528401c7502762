/*
 * Vision system fed by an image-channel connection to an In-Sight host. The constructor resolves
 * the host and opens the connection with the resolved entry and the credentials. Each image change
 * copies the connection's current image into one lazily created image view and raises
 * ResultChanged. CreateView hands out that same shared view, and Dispose releases the connection.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.InSight
{
    [CoverageExclude]
    class TelvarenInSightImageChannelSystem : TelvarenSystemBase, ITelvarenViewService
    {
        private static readonly ITelvarenNamedItem[] __availableViews = new ITelvarenNamedItem[] {
			new TelvarenNamedItem("Image", "Image", "Image")
		};
        private TelvarenImageView _view;

        private static string[][] __availableViewPaths = new string[][] {
			new string[] { "Image" }
		};

        /// <summary>
        /// Created on first use; the image-change handler and CreateView both go through it, so
        /// every caller shares one instance.
        /// </summary>
        private TelvarenImageView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new TelvarenImageView(__availableViews[0]);
                }
                return _view;
            }
        }
        private readonly IPHostEntry _entry;
        private TelvarenImageChannelConnection _ImageChannel;

        public TelvarenInSightImageChannelSystem(TelvarenUrl address, string username, string password)
            : base(address.Host, address.Host, "In-Sight " + address.Host + " w/ user " + username)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            try
            {
                // The whole host string is resolved; no port or interval suffix is parsed here.
                _entry = Dns.GetHostEntry(address.Host);
            }
            catch (System.Net.Sockets.SocketException se)
            {
                throw new TelvarenInvalidAddressException(se, "Failed to connect - " + se.Message, address.ToString());
            }
            catch (System.ArgumentException ae)
            {
                throw new TelvarenInvalidAddressException(ae, "Malformed address - " + ae.Message, address.ToString());
            }

            _ImageChannel = new TelvarenImageChannelConnection(_entry, username, password);
            // From here on, each image change from the connection updates the shared view.
            _ImageChannel.ImageChange += new TelvarenImageChannelConnection.ImageChangeEvent(_ImageChannel_ImageChange);
        }

        void _ImageChannel_ImageChange(object sender, EventArgs e)
        {
            // An image change creates the view if no one has asked for it yet.
            View.Image = _ImageChannel.CurrentImage;

            if (ResultChanged != null)
            {
                ResultChanged(this, EventArgs.Empty);
            }
        }
        #region ITelvarenToolResultService Members

        public ITelvarenImage Result
        {
            // Reads the field, not the property, so it returns null if no view exists yet.
            get { return _view == null ? null : _view.Image; }
        }

        public event EventHandler ResultChanged;

        #endregion

        public override void Dispose()
        {
            if (_ImageChannel != null)
            {
                _ImageChannel.Dispose();
            }
            // Cleared after disposal so a repeated Dispose does not release the connection twice.
            _ImageChannel = null;

            base.Dispose();
        }

        public override ITelvarenNamedItem[] AvailableViews
        {
            get { return __availableViews; }
        }

        /// <summary>
        /// Null selects the default name and any other name throws ArgumentException; repeated
        /// calls return the same view object.
        /// </summary>
        public override ITelvarenView CreateView(string browseName)
        {
            if (browseName == null)
            {
                browseName = __availableViews[0].BrowseName;
            }

            if (browseName != __availableViews[0].BrowseName)
            {
                throw new ArgumentException("Unable to create view " + browseName);
            }

            return View;
        }
    }
}
