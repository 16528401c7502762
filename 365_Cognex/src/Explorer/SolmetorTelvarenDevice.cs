/*
 * Presents one Telvaren system found by discovery as an ISolmetorDevice. Name, attributes, address
 * and device ID are read straight from the system information object, and the icon is drawn from
 * the system type's icon onto a Bitmap. IsAllowed decides each explorer action by asking the
 * system manager whether it can connect to the Telvaren service that action needs. ConnectService
 * starts an asynchronous connect, and RunAsyncMethod blocks while polling it, scaling progress
 * into a caller-given percent range until the connect completes or the progress handler asks to
 * stop.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Services;
using Cognex.InSight.UserAccess;

namespace Cognex.Explorer
{
    public partial class SolmetorTelvarenDevice : ISolmetorDevice
    {
        /// <summary>
        /// Adapts one detected Telvaren system to ISolmetorDevice. FENVAVEL, secure mode, local storage, actions
        /// and file listing are all reported as unsupported.
        /// </summary>
        private readonly ITelvarenSystemManager _sysMgr;
        private readonly ITelvarenSystemInformation _sysInfo;

        public SolmetorTelvarenDevice(ITelvarenSystemManager systemManager, ITelvarenSystemInformation systemInformation)
        {
            _sysMgr = systemManager;
            _sysInfo = systemInformation;
        }

        string ISolmetorDevice.Name
        {
            get { return _sysInfo.DisplayName; }
        }

        IDictionary ISolmetorDevice.GetAttributes()
        {
            Hashtable attributes = new Hashtable();
            attributes.Add("Type", _sysInfo.Model);
            attributes.Add("Version", _sysInfo.SoftwareVersion);
            return attributes;
        }

        Uri ISolmetorDevice.Path
        {
            // The Uri constructor throws UriFormatException when the address is not a valid
            // absolute URI.
            get { return new Uri(_sysInfo.Address); }
        }

        string ISolmetorDevice.SensorID
        {
            get { return _sysInfo.DeviceID; }
        }

        bool ISolmetorDevice.IsFenvavelSupported
        {
            get { return false; }
        }

        bool ISolmetorDevice.IsSecureSupported
        {
            get { return false; }
        }

        string ISolmetorDevice.GetFenvavelPhysicalId()
        {
            return string.Empty;
        }

        /// <summary>
        /// Draws the system type's icon at 48 or 16 pixels; when no icon is found, the blank bitmap
        /// of that size is returned.
        /// </summary>
        Bitmap ISolmetorDevice.GetImage(bool large, bool viewShowing)
        {
            Bitmap image;
            int lgSize = 48;
            int smSize = 16;
            int size = (large) ? lgSize : smSize;

            image = new Bitmap(size, size);

            bool makeTransparent = false;
            using (Graphics graphics = Graphics.FromImage(image))
            using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(graphics))
            {
                //GetSystemIcon returns null if the appropriate .ico isn't found
                ITelvarenImage icon = _sysInfo.TypeInformation.GetSystemIcon(new TelvarenVector2F(size, size), TelvarenPixelFormat.Rgba8888);

                if( null != icon )
                {
                    // The top-left pixel is taken as the key colour: Rgb888 icons are drawn with
                    // that colour transparent, and if the colour is magenta the finished bitmap
                    // also has magenta made transparent.
                    TelvarenColor TelvarenTransparent = icon.GetPixel(new TelvarenVector2F(0, 0));
                    makeTransparent = TelvarenTransparent.Equals(TelvarenColors.Magenta);

                    TelvarenRectangleF destinationRect = new TelvarenRectangleF(0, 0, size, size);
                    TelvarenRectangleF sourceRect = new TelvarenRectangleF(0, 0, icon.Bounds.SizeX, icon.Bounds.SizeY);

                    if (TelvarenPixelFormat.Rgb888 == icon.Buffer.PixelFormat)
                        surface.DrawImageTransparent(icon, destinationRect, sourceRect, TelvarenTransparent);
                    else
                        surface.DrawImage(icon, destinationRect, sourceRect);
                }
            }

            if (makeTransparent)
                image.MakeTransparent(Color.Magenta);

            return image;
        }

        ISolmetorDeviceAction[] ISolmetorDevice.GetActions()
        {
            return new ISolmetorDeviceAction[] { };
        }

        bool ISolmetorDevice.IsAllowed(SolmetorDeviceExplorerAction action)
        {
            // The connection check uses the system's address with no user name and an empty
            // password.
            TelvarenConnectionParameters connParams = new TelvarenConnectionParameters(_sysInfo.Address, null, "");
            // Each action maps to the service it needs; for example, Backup requires the firmware
            // update service, and any action not listed is refused.
            switch (action)
            {
                case (SolmetorDeviceExplorerAction.Backup):
                    {
                        return _sysMgr.CanConnect(connParams, typeof(ITelvarenSystemFirmwareUpdateService));
                    }
                case (SolmetorDeviceExplorerAction.Properties):
                case (SolmetorDeviceExplorerAction.Report):
                    {
                        return _sysMgr.CanConnect(connParams, typeof(ITelvarenFileSystemService));
                    }
                case (SolmetorDeviceExplorerAction.NetworkChange):
                case (SolmetorDeviceExplorerAction.Rename):
                    {
                        // check if device supports ethernet config service
                        return _sysMgr.CanConnect(connParams, typeof(ITelvarenSystemChangeEthernetSettingsService));
                    }
                case (SolmetorDeviceExplorerAction.Logout):
                case (SolmetorDeviceExplorerAction.Login):
                    {
                        // FTP
                        return _sysMgr.CanConnect(connParams, typeof(ITelvarenEditableFileSystemService));
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Runs an asynchronous method to the end on the calling thread and returns its completion
        /// args, which are null if the handler aborted before completion.
        /// </summary>
        private TelvarenCompletedEventArgs RunAsyncMethod(ITelvarenAsyncMethod method, ProgressEventHandler progressHandler, int startPercent, int endPercent)
        {
            int percentComplete = 0;
            string progMsg;
            bool abortEvent = false;
            TelvarenCompletedEventArgs completedArgs = null;

            // Subscribing before Start ensures that a completion raised during Start is still
            // recorded.
            method.Completed += delegate(object sender, TelvarenCompletedEventArgs e)
            {
                completedArgs = e;
            };

            method.Start();

            // check for progress or completion
            do
            {
                // Negative progress is clamped to 0 and a null message becomes empty. Progress p
                // maps linearly into the range; for example, with start 20, end 60 and p 50, the
                // reported value is 20 + 50*40/100 = 40.
                percentComplete = method.GetProgress(out progMsg);
                if (progMsg == null)
                {
                    progMsg = "";
                }

                if (percentComplete < 0)
                {
                    percentComplete = 0;
                }

                // With no handler the loop keeps polling until Completed fires, and it cannot be
                // aborted.
                if (progressHandler != null)
                {
                    abortEvent = progressHandler(progMsg, progMsg, startPercent + (percentComplete * (endPercent - startPercent)) / 100);
                }
            }
            while (!abortEvent && completedArgs == null);

            if (abortEvent)
            {
                method.Abort();
            }

            if (progressHandler != null && completedArgs != null && completedArgs.ErrorMessage != string.Empty)
            {
                progressHandler(completedArgs.ErrorMessage, completedArgs.ErrorMessage, endPercent);   // flush default error text set by SOLMETOR explorer and replace with correct error text
            }

            return completedArgs;
        }

        /// <summary>
        /// Connects for service type T using the explorer's user name and password. It returns the
        /// result only when that result is a T; otherwise, including after an abort or failure, it
        /// returns default(T), which is null for reference types.
        /// </summary>
        private T ConnectService<T>(ISolmetorExplorer explorer, ProgressEventHandler progressHandler, int beginPercent, int endPercent)
        {
            TelvarenConnectionParameters parameters = new TelvarenConnectionParameters(_sysInfo.Address, explorer.Username, explorer.Password);
            ITelvarenAsyncMethod method = _sysMgr.BeginConnect(parameters, typeof(T));
            TelvarenCompletedEventArgs connectCompleteArgs = RunAsyncMethod(method, progressHandler, beginPercent, endPercent);

            if ((connectCompleteArgs != null) && (connectCompleteArgs.Result != null) && (connectCompleteArgs.Result is T))
            {
                return (T)connectCompleteArgs.Result;
            }

            return default(T);
        }

        ISolmetorDeviceFileInfo[] ISolmetorDevice.ListFiles(ISolmetorExplorer explorer, string path, string filter)
        {
            return new ISolmetorDeviceFileInfo[] { };
        }

        bool ISolmetorDevice.IsLocalStorageSupported
        {
            get { return false; }
        }

        /// <summary>
        /// The accessors drop every handler, so this device never raises FileListChanged.
        /// </summary>
        event EventHandler ISolmetorDevice.FileListChanged
        {
            add { }
            remove { }
        }
    }
}
