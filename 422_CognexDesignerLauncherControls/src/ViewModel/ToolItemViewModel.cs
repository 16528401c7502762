/*
 * Wraps one executable file as a launchable tool entry, with an icon and two launch options.
 * OnRunProcesExecuted either brings a single running instance of the same executable to the front
 * or starts a new process, and can block until it exits. CreateIcon fills the shared _toolIcon
 * field from the file's associated icon. The IconImage getter converts that System.Drawing icon
 * once into a WPF ImageSource for binding.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.Designer.Launcher.Controls.Helpers;
using Cognex.Designer.UI.Utils;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace Cognex.Designer.Launcher.Controls.ViewModel
{
    public class ToolItemViewModel : BaseToolItemViewModel
    {

        #region [Fields]
        private readonly bool _serviceTool = false;
        private readonly FileInfo _executableFile;
        private System.Drawing.Icon _toolIcon;
        private bool _waitToClose;
        private bool _connectToExistingProcess;
        #endregion [Fields]

        #region [Properties]
        public override ImageSource IconImage
        {
            // The icon is converted on the first read and cached in _iconImage, so later reads
            // return the same ImageSource.
            get { return _iconImage ?? (_iconImage = LoadBitmap(_toolIcon)); }
        }
        public Icon Icon
        {
            get { return _toolIcon; }
            protected set
            {
                _toolIcon = value;
                // Bindings show IconImage, which is derived from this icon, so they are told that
                // it changed.
                OnPropertyChanged("IconImage");
            }
        }

        public string FilePath
        {
            get { return _executableFile.FullName; }
        }

        /// <summary>
        /// When true, launching blocks the calling thread until the target process exits.
        /// </summary>
        public bool WaitToClose
        {
            get { return _waitToClose; }
            set { _waitToClose = value; }
        }

        /// <summary>
        /// When true, launching first looks for an already running instance and activates it
        /// instead of starting another one.
        /// </summary>
        public bool ConnectToExistingProcess
        {
            get { return _connectToExistingProcess; }
            set { _connectToExistingProcess = value; }
        }

        #endregion [Properties]



        #region [Methods]
        [DllImport("User32.dll")]
        static extern bool SetForegroundWindow(IntPtr handle);

        [DllImport("User32.dll")]
        static extern bool DestroyIcon(IntPtr handle);

        /// <summary>
        /// The process name is the file name without its extension, so "Tool.exe" is looked up as
        /// "Tool". A single match is activated and is not stored in _actualProcess. Zero or several
        /// matches fall through to a fresh start.
        /// </summary>
        protected override void OnRunProcesExecuted()
        {
            // Process.Start throws Win32Exception when the file cannot be launched. That exception
            // is swallowed here, so the caller sees no error.
            try
            {
                if (ConnectToExistingProcess)
                {
                    var processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(this._executableFile.Name));
                    if (processes.Length == 1)
                    {
                        var hWnd = processes[0].MainWindowHandle;
                        SetForegroundWindow(hWnd);

                        if (this.WaitToClose)
                            processes[0].WaitForExit();
                        // The handle is released here because this path returns early and keeps no
                        // reference to the process.
                        processes[0].Dispose();
                        return;
                    }
                    else
                    {
                        // The unused Process objects are disposed before the new instance is
                        // started.
                        foreach (var p in processes)
                            p.Dispose();
                        this._actualProcess = System.Diagnostics.Process.Start(this._executableFile.FullName);
                    }

                }
                else
                {
                    this._actualProcess = System.Diagnostics.Process.Start(this._executableFile.FullName);
                }
                // This is reached only by a newly started process, since the single-instance path
                // has already returned.
                if (this.WaitToClose)
                    this._actualProcess.WaitForExit();


            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        private void CreateIcon()
        {
            _toolIcon = System.Drawing.Icon.ExtractAssociatedIcon(_executableFile.FullName);

            // The 20x20 shield is drawn in the bottom-right corner; on a 32x32 icon it covers the
            // area from (12,12) to (32,32).
            if (_serviceTool)
            {
                Image orignalIconImage = _toolIcon.ToBitmap();
                Image serviceImage = System.Drawing.SystemIcons.Shield.ToBitmap();
                Bitmap iconWithOverlay =
                    new Bitmap(orignalIconImage.Width, orignalIconImage.Height);
                Graphics g = Graphics.FromImage(iconWithOverlay);
                g.DrawImage(orignalIconImage, new Point(0, 0));
                g.DrawImage(serviceImage, new Rectangle(orignalIconImage.Width - 20, orignalIconImage.Height - 20, 20, 20));
                g.Save();
                g.Dispose();

                // GetHicon allocates an unmanaged icon handle. The icon is cloned so that
                // _toolIcon does not depend on that handle, which DestroyIcon then frees.
                IntPtr hIcon = iconWithOverlay.GetHicon();
                using (var overlayIcon = System.Drawing.Icon.FromHandle(hIcon))
                    _toolIcon = (System.Drawing.Icon)overlayIcon.Clone();
                DestroyIcon(hIcon);
                orignalIconImage.Dispose();
                serviceImage.Dispose();
                iconWithOverlay.Dispose();
            }
        }

        /// <summary>
        /// The icon is turned into an ImageSource by saving it as BMP bytes into a memory stream,
        /// which WPF then decodes.
        /// </summary>
        private static ImageSource LoadBitmap(Icon source)
        {
            var ms = new MemoryStream();
            source.ToBitmap().Save(ms, ImageFormat.Bmp);
            var img = new BitmapImage();
            img.BeginInit();
            // Save leaves the stream positioned at its end, so it is rewound; otherwise the
            // decoder would find no data to read.
            ms.Seek(0, SeekOrigin.Begin);
            img.StreamSource = ms;
            img.EndInit();
            return img;
        }
        #endregion [Methods]
    }
}
