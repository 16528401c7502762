/*
 * Exposes a device's images through an image channel connection with a single shared image view.
 * The constructor resolves the host and turns DNS failures into invalid-address exceptions. It
 * then opens the connection with the resolved entry and subscribes to its image change event. Each
 * change copies the connection's current image into the view and raises ResultChanged. Result
 * reads the image back from that same view.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.InSight {
    /// <summary>
    /// Creates an In-Sight system we obtain Images from through ImageChannel
    /// </summary>
    class TelvarenInSightImageChannelSystem: TelvarenSystemBase, ITelvarenViewService {
        static readonly ITelvarenNamedItem[] __availableViews = { new TelvarenNamedItem("Image", "Image", "Image")};
        static readonly string[][] __availableViewPaths = {
                                                                  new[] {"Image"}
                                                          };

        TelvarenImageView _view;
        IPHostEntry _entry;
        /// <summary>
        /// Created on first use and reused after that, so CreateView and the change handler always
        /// work on one instance.
        /// </summary>
        TelvarenImageView View {
            get {
                if (_view == null) {
                    // Only view is an image view, and I only have one view of that type
                    _view = new TelvarenImageView(__availableViews[0]);
                }
                return _view;
            }
        }

        TelvarenImageChannelConnection _ImageChannel;

        public TelvarenInSightImageChannelSystem(TelvarenUrl address, String username, String password)
                : base(address.Host, address.Host, "In-Sight " + address.Host + " w/ user " + username) {
            if (address == null) {
                throw new ArgumentNullException("address");
            }

            // throws if DNS entry is invalid as well
            try {
                _entry = Dns.GetHostEntry(address.Host);
            } catch (SocketException ex) {
                TelvarenInvalidAddressException telvarenEx = new TelvarenInvalidAddressException(ex, "Failed to connect - " + ex.Message, address.ToString());
                throw telvarenEx;
            } catch (ArgumentException ex) {
                TelvarenInvalidAddressException telvarenEx = new TelvarenInvalidAddressException(ex, "Malformed address - " + ex.Message, address.ToString());
                throw telvarenEx;
            }

            // The connection receives the already resolved host entry, so it is created only for a
            // name that resolved.
            _ImageChannel = new TelvarenImageChannelConnection(_entry, username, password);
            _ImageChannel.ImageChange += new TelvarenImageChannelConnection.ImageChangeEvent(_ImageChannel_ImageChange);
        }


        void _ImageChannel_ImageChange(object sender, EventArgs e) {
            // Result reads View.Image, so the image is stored before ResultChanged is raised.
            this.View.Image = _ImageChannel.CurrentImage;
            if (this.ResultChanged != null) {
                this.ResultChanged(this, EventArgs.Empty);
            }
            
        }

        public ITelvarenImage Result {
            get {
                return View.Image;
            }
        }
        public event EventHandler ResultChanged;

        /// <summary>
        /// The connection is disposed before the base, and the field is cleared so a second Dispose
        /// skips it.
        /// </summary>
        public override void Dispose() {
            if (_ImageChannel != null) {
                _ImageChannel.Dispose();
            }
            _ImageChannel = null;
            base.Dispose();
        }

        public override ITelvarenNamedItem[] AvailableViews {
            get { return __availableViews; }
        }
        
        /// <summary>
        /// A null name selects the only view and any other name throws; every successful call
        /// returns the same instance rather than a new view.
        /// </summary>
        public override ITelvarenView CreateView(string browseName) {
            if (browseName == null) {
                browseName = __availableViews[0].BrowseName;
            }
            if (browseName != __availableViews[0].BrowseName) {
                throw new ArgumentException("Unable to create view " + browseName);
            }
            return View;
        }
    }
}
