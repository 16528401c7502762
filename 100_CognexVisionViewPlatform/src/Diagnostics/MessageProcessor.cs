using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;

namespace Cognex.VisionView.Platform.Diagnostics
{
    /// <summary>
    /// Processes diagnostic messages and holds their responses.
    /// </summary>
    public class MessageProcessor
    {
        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            internal int left;
            internal int top;
            internal int right;
            internal int bottom;
        }

        private ProcessMessage _processMessage;

        private string _textResponse;
        private MemoryStream _binaryResponse;

        /// <summary>
        /// Response Type
        /// </summary>
        public MessageType ResponseType { get; private set; }

        private enum RasterOperation : uint
        {
            SRC_COPY = 0x00CC0020
        }

        /// <summary>
        /// Copy a selected rectangular portion of the host window
        /// </summary>
        /// <param name="hdcDest">Handle of device-context of destination rectangle</param>
        /// <param name="nXDest">X-coordinate of top-left of destination rectangle</param>
        /// <param name="nYDest">Y-coordinate of top-left of destination rectangle</param>
        /// <param name="nWidth">Width of rectangle</param>
        /// <param name="nHeight">Height of rectangle</param>
        /// <param name="hdcSrc">Handle of device-context of source rectangle</param>
        /// <param name="nXSrc">X-coordinate of top-left of source rectangle</param>
        /// <param name="nYSrc">Y-coordinate of top-left of source rectangle</param>
        /// <param name="RasterOperation">Raster-Operation code RasterMode</param>
        [DllImport("GDI32.dll", EntryPoint = "BitBlt")]
        static extern int BitBlt(
            IntPtr hdcDest,
            int nXDest,
            int nYDest,
            int nWidth,
            int nHeight,
            IntPtr hdcSrc,
            int nXSrc,
            int nYSrc,
            RasterOperation RasterOperation);

        [DllImport("User32.dll", EntryPoint = "GetDC")]
        static extern IntPtr GetDC(
            IntPtr hwnd);

        [DllImport("User32.dll", EntryPoint = "ReleaseDC")]
        static extern int ReleaseDC(
            IntPtr hwnd,
            IntPtr hdc);

        [DllImport("User32.dll", EntryPoint = "GetClientRect")]
        static extern bool GetClientRect(
        IntPtr hWnd,
        out RECT lpRect);

        internal MessageProcessor(ProcessMessage processMessage)
        {
            _processMessage = processMessage;
        }

        /// <summary>
        /// Copies the client area of this process's main window into a 16-bit RGB565 bitmap and
        /// stores it as BMP data in _binaryResponse.
        /// </summary>
        private void Screenshot()
        {
            Process process = System.Diagnostics.Process.GetCurrentProcess();
            RECT rect;
            GetClientRect(process.MainWindowHandle, out rect);
            // Client rectangles start at 0,0, so the width is right minus left, for example 800 -
            // 0 = 800.
            Rectangle bounds = new Rectangle(rect.left, rect.top, rect.right - rect.left, rect.bottom - rect.top);

            IntPtr hdcSrc = GetDC(process.MainWindowHandle);
            try
            {
                // Bitmap throws if the width or height is zero, for example when the process has no
                // main window.
                using (Bitmap bmp = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format16bppRgb565))
                {
                    using (Graphics gfxBmp = Graphics.FromImage(bmp))
                    {
                        // The Graphics HDC must be released before the Graphics object is disposed, which
                        // is why this happens inside the using block.
                        IntPtr hdcDest = gfxBmp.GetHdc();
                        BitBlt(hdcDest, 0, 0, bounds.Width, bounds.Height, hdcSrc, 0, 0, RasterOperation.SRC_COPY);
                        gfxBmp.ReleaseHdc(hdcDest);
                    }

                    // Each screenshot replaces the stream from the previous one, and its position is left
                    // at the end after Save.
                    _binaryResponse = new MemoryStream();
                    bmp.Save(_binaryResponse, ImageFormat.Bmp);
                }
            }
            finally
            {
                ReleaseDC(process.MainWindowHandle, hdcSrc);
            }
        }

        /// <summary>
        /// Process a message
        /// </summary>
        /// <param name="message">The message to process.</param>
        /// <returns>True when a response is available.</returns>
        public bool Process(string message)
        {
            bool result;
            // The message is trimmed of trailing white space only and compared case-sensitively;
            // every other message goes to the text handler.
            if ("Screenshot" == message.TrimEnd(null))
            {
                // Call screenshot
                Screenshot();

                // Reports success only if some image bytes were written.
                result = _binaryResponse != null &&
                         0 < _binaryResponse.Length;

                ResponseType = MessageType.Binary;
            }
            else
            {
                // Call process
                _textResponse = _processMessage(message);

                // A text response always counts as available, even if the handler returned null.
                result = true;
                ResponseType = MessageType.Text;
            }
            return result;
        }

        /// <summary>
        /// Gets the response of text type
        /// </summary>
        public string GetTextResponse()
        {
            return _textResponse;
        }

        /// <summary>
        /// Gets the response of binary type
        /// </summary>
        public MemoryStream GetBinaryResponse()
        {
            return _binaryResponse;
        }

        /// <summary>
        /// Type of message
        /// </summary>
        public enum MessageType
        {
            /// <summary>
            /// Text type
            /// </summary>
            Text,
            /// <summary>
            /// Binary type
            /// </summary>
            Binary
        }
    }
}
