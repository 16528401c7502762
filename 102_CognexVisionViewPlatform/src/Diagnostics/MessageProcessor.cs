using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cognex.VisionView.Platform.Diagnostics
{
    /// <summary>
    /// Process a diagnostic message.
    /// </summary>
    public class MessageProcessor
    {
        /// <summary>
        /// Handles every message other than a screenshot request; its return value becomes the text
        /// response.
        /// </summary>
        private ProcessMessage _processMessage;
        private string _textResponse;
        /// <summary>
        /// Replaced with a new stream on each screenshot; the previous stream is not reused.
        /// </summary>
        private MemoryStream _binaryResponse;

        /// <summary>
        /// Diagnostic response message type.
        /// </summary>
        public enum MessageType
        {
            /// <summary>
            /// Text response.
            /// </summary>
            Text = 0,
            /// <summary>
            /// Binary response.
            /// </summary>
            Binary = 1
        }
        /// <summary>
        /// Diagnotic response message type.
        /// </summary>
        public MessageType ResponseType { get; private set; }

        /// <summary>
        /// Internal, so only this assembly can construct a processor.
        /// </summary>
        internal MessageProcessor(ProcessMessage processMessage)
        {
            _processMessage = processMessage;
        }

        enum RasterOperation : uint
        {
            /// <summary>
            /// Plain source copy: destination pixels become the source pixels.
            /// </summary>
            SRC_COPY = 0x00CC0020,
        }

        [DllImport("coredll.dll")]
        private static extern int BitBlt(IntPtr hdcDest, // handle to destination DC
            int nXDest,  // x-coord of destination upper-left corner
            int nYDest,  // y-coord of destination upper-left corner
            int nWidth,  // width of destination rectangle
            int nHeight, // height of destination rectangle
            IntPtr hdcSrc,  // handle to source DC
            int nXSrc,   // x-coordinate of source upper-left corner
            int nYSrc,   // y-coordinate of source upper-left corner
            RasterOperation rasterOperation);

        [DllImport("coredll.dll")]
        private static extern IntPtr GetDC(IntPtr hwnd);

        [DllImport("coredll.dll")]
        private static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);


        /// <summary>
        /// A method to capture a Screenshot.
        /// </summary>
        private void Screenshot()
        {
            Rectangle r = Screen.PrimaryScreen.Bounds; // Gets entire screen
            // A null window handle gives the device context of the whole screen; it is released at
            // the end with the same null handle.
            IntPtr screenHdc = GetDC(IntPtr.Zero);          // Gets Device Context
            // 16 bpp RGB565 format for the capture bitmap; the bitmap is saved as BMP below.
            Bitmap bitmap = new Bitmap(r.Width, r.Height, PixelFormat.Format16bppRgb565);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // The GDI handle must be released before the Graphics is disposed, which is why
                // ReleaseHdc stays inside the using block.
                IntPtr hdc = graphics.GetHdc();    // gets gdi handle		
                // copy B to A
                BitBlt(hdc, 0, 0, r.Width, r.Height, screenHdc, 0, 0, RasterOperation.SRC_COPY);
                //release device contexts
                graphics.ReleaseHdc(hdc);

            }
            _binaryResponse = new MemoryStream();
            // The stream position is left at its end after saving, so a reader has to seek to the
            // start first.
            bitmap.Save(_binaryResponse, ImageFormat.Bmp);
            bitmap.Dispose();

            ReleaseDC(IntPtr.Zero, screenHdc);
        }
        public bool Process(string message)
        {
            bool success;
            //if Screenshot
            if (message.TrimEnd() == "Screenshot")
            {
                Screenshot();
                // Success means a non-empty stream was produced, not that the copy call itself
                // succeeded.
                success = (_binaryResponse != null && _binaryResponse.Length > 0);
                ResponseType = MessageType.Binary;
            }
            else
            {
                _textResponse = _processMessage(message);
                // Text requests always report success, whatever the delegate returns, including
                // null.
                success = true;
                ResponseType = MessageType.Text;
            }
            return success;
        }

        public string GetTextResponse()
        {
            // Holds the last text reply; a later screenshot request leaves it unchanged, so check
            // ResponseType first.
            return _textResponse;
        }

        public MemoryStream GetBinaryResponse()
        {
            return _binaryResponse;
        }
    }
}
