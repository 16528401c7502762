using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The magic wand edit of a sensor's colour selection request: the display shows the input image
    /// with the mask over it; a click adds the connected pixels whose colour is close to the clicked
    /// one to the mask, a click with Ctrl held takes them out. Each click is one undo step. Accepting
    /// or cancelling the display's graphics edit raises Completed, after which CreateMaskImage gives
    /// the mask.
    /// </summary>
    internal class MagicWand
    {
        /// <summary>The largest difference of a colour channel for a pixel to count as similar.</summary>
        private const int ColorTolerance = 32;

        private readonly SolmetorInSightDisplay mDisplay;
        private readonly SolmetorRedLineColorSelectionRequest mRequest;
        private readonly ITelvarenResource mSystemResource;

        // The mask, one flag a pixel, row by row, and where its first pixel lies on the sensor.
        private bool[] mSelected;
        private Size mMaskSize;
        private int mMaskRow;
        private int mMaskColumn;

        // The input image as 24-bit pixels, and where its first pixel lies on the sensor.
        private SolmetorImage mInput;
        private byte[] mInputPixels;
        private Size mInputSize;
        private int mInputRow;
        private int mInputColumn;

        private bool mEditing;

        // The images as drawn for the display's orientation; the mask's is rebuilt after a change.
        private ISolmetorImageBuffer mInputView;
        private ISolmetorImageBuffer mMaskView;
        private SolmetorImageOrientation mViewOrientation;

        public MagicWand(SolmetorInSightDisplay display, SolmetorRedLineColorSelectionRequest request)
        {
            if (display == null) { throw new ArgumentNullException("display"); }
            if (request == null) { throw new ArgumentNullException("request"); }
            mDisplay = display;
            mRequest = request;
            mSystemResource = display.InSightInternal?.GetInternalIsp().SystemResource;
        }

        /// <summary>Raised when the edit is accepted or cancelled.</summary>
        public event SolmetorEditEventHandler Completed;

        public SolmetorInSightDisplay Display { get { return mDisplay; } }

        public SolmetorRedLineColorSelectionRequest Request { get { return mRequest; } }

        /// <summary>The sensor's resource tree the request's images are read from and written to.</summary>
        public ITelvarenResource SystemResource { get { return mSystemResource; } }

        /// <summary>The sensor row of the mask's first pixel.</summary>
        public int ImageRowOffset { get { return mMaskRow; } }

        /// <summary>The sensor column of the mask's first pixel.</summary>
        public int ImageColumnOffset { get { return mMaskColumn; } }

        /// <summary>
        /// Takes the mask (a pixel other than 0 is masked) and the colour image the selection is made on.
        /// </summary>
        public void Initialize(SolmetorImage mask, SolmetorImage input)
        {
            if (mask == null) { throw new ArgumentNullException("mask"); }
            if (input == null) { throw new ArgumentNullException("input"); }

            mMaskSize = new Size(mask.Width, mask.Height);
            mMaskRow = mask.StartRow;
            mMaskColumn = mask.StartColumn;
            byte[] maskPixels = new byte[mMaskSize.Width * mMaskSize.Height];
            mask.Buffer.ReadPixels(maskPixels, 0, SolmetorPixelFormat.Format8bppGrayscale, Point.Empty, maskPixels.Length);
            mSelected = new bool[maskPixels.Length];
            for (int i = 0; i < maskPixels.Length; i++)
            {
                mSelected[i] = maskPixels[i] != 0;
            }

            mInput = input;
            mInputSize = new Size(input.Width, input.Height);
            mInputRow = input.StartRow;
            mInputColumn = input.StartColumn;
            mInputPixels = new byte[mInputSize.Width * mInputSize.Height * 3];
            input.Buffer.ReadPixels(mInputPixels, 0, SolmetorPixelFormat.Format24bppRgb, Point.Empty, mInputSize.Width * mInputSize.Height);

            mInputView = null;
            mMaskView = null;
        }

        /// <summary>Starts the edit: the display enters its graphics editing state and shows the images.</summary>
        public void BeginEdit()
        {
            if (mEditing) { return; }
            if (mSelected == null) { throw new InvalidOperationException("The magic wand is not initialized."); }

            var parameters = new InteractiveGraphicsDisplayParameters();
            parameters.MouseDownHandler = OnMouseDown;
            parameters.EditCompletedHandler = OnEditCompleted;
            parameters.CellLocation = mRequest.CellLocation;
            var graphics = new List<ISolmetorEditableDisplayGraphic> { new WandGraphic(this) };
            mDisplay.InteractiveGraphics.EditGraphicsStart(graphics, null, false, parameters);
            mEditing = true;
        }

        /// <summary>Ends an edit still running, as cancelled.</summary>
        public void EndEdit()
        {
            if (mEditing && mDisplay.State == SolmetorDisplayState.EditingGraphics)
            {
                ((IInteractiveGraphicsDisplay)mDisplay.Controller).CancelChanges();
            }
            mEditing = false;
        }

        /// <summary>
        /// Gives the mask as an 8-bit bitmap of the mask's size, 255 where masked and 0 elsewhere. The
        /// bitmap shares the memory of an image buffer: dispose the returned object, not the bitmap.
        /// </summary>
        public IDisposable CreateMaskImage(out Bitmap maskImage)
        {
            byte[] pixels = new byte[mSelected.Length];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = mSelected[i] ? (byte)255 : (byte)0;
            }
            ISolmetorImageBuffer buffer = SolmetorImageBuffer.CreateNew(mMaskSize, SolmetorPixelFormat.Format8bppGrayscale);
            buffer.WritePixels(pixels, 0, SolmetorPixelFormat.Format8bppGrayscale, Point.Empty, pixels.Length);
            maskImage = buffer.ToBitmap();
            return new MaskImageOwner(maskImage, buffer);
        }

        private void OnMouseDown(object sender, SolmetorEditEventArgs e)
        {
            if (!(e.Value is Point)) { return; }
            Point sensor = (Point)e.Value;
            bool remove = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) != 0;
            bool[] selection = Select(sensor.Y, sensor.X, remove);
            if (selection == null) { return; }

            var action = new WandUndoAction(this, selection);
            // Graphic edits take undo steps only outside EasyBuilder, as the display's own edits do.
            if (mDisplay.EasyBuilderConnectionMode == SolmetorEasyBuilderConnectionMode.Disabled && mDisplay.InSightInternal != null)
            {
                mDisplay.InSightInternal.GetInternalIsp().UndoHandler.AddUndo(action);
            }
            else
            {
                action.Do();
            }
        }

        /// <summary>
        /// The mask after a click on the sensor pixel: the pixels connected to it (4-neighbours) whose
        /// colour lies within the tolerance of its colour are added, or removed. Null when the click
        /// lies outside the mask or the input image, or changes nothing.
        /// </summary>
        internal bool[] Select(int row, int column, bool remove)
        {
            int seedRow = row - mMaskRow;
            int seedColumn = column - mMaskColumn;
            int width = mMaskSize.Width;
            if (seedRow < 0 || seedColumn < 0 || seedRow >= mMaskSize.Height || seedColumn >= width) { return null; }
            int seedPixel = InputIndex(row, column);
            if (seedPixel < 0) { return null; }

            bool[] result = (bool[])mSelected.Clone();
            bool[] visited = new bool[mSelected.Length];
            bool changed = false;
            var pending = new Stack<int>();
            pending.Push(seedRow * width + seedColumn);
            visited[seedRow * width + seedColumn] = true;
            while (pending.Count > 0)
            {
                int index = pending.Pop();
                int r = index / width;
                int c = index % width;
                if (result[index] == remove)
                {
                    result[index] = !remove;
                    changed = true;
                }
                for (int n = 0; n < 4; n++)
                {
                    int nr = r + (n == 0 ? -1 : n == 1 ? 1 : 0);
                    int nc = c + (n == 2 ? -1 : n == 3 ? 1 : 0);
                    if (nr < 0 || nc < 0 || nr >= mMaskSize.Height || nc >= width) { continue; }
                    int next = nr * width + nc;
                    if (visited[next]) { continue; }
                    visited[next] = true;
                    int pixel = InputIndex(nr + mMaskRow, nc + mMaskColumn);
                    if (pixel >= 0 && IsSimilar(seedPixel, pixel))
                    {
                        pending.Push(next);
                    }
                }
            }
            return changed ? result : null;
        }

        /// <summary>The byte index of a sensor pixel in the input image, -1 outside it.</summary>
        private int InputIndex(int row, int column)
        {
            int r = row - mInputRow;
            int c = column - mInputColumn;
            if (r < 0 || c < 0 || r >= mInputSize.Height || c >= mInputSize.Width) { return -1; }
            return (r * mInputSize.Width + c) * 3;
        }

        private bool IsSimilar(int a, int b)
        {
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(mInputPixels[a + i] - mInputPixels[b + i]) > ColorTolerance) { return false; }
            }
            return true;
        }

        private void SetSelection(bool[] selection)
        {
            mSelected = selection;
            mMaskView = null;
            mDisplay.Invalidate();
        }

        private void OnEditCompleted(object sender, SolmetorEditEventArgs e)
        {
            mEditing = false;
            mInputView = null;
            mMaskView = null;
            Completed?.Invoke(this, new SolmetorEditEventArgs(mRequest.CellLocation, null, e.Accept));
        }

        /// <summary>Draws the input image and, over it, the masked pixels in the overlay colour.</summary>
        private void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color overlay)
        {
            if (mInputView == null || mViewOrientation != context.ImageOrientation)
            {
                mInputView = mInput.Buffer.Transpose(context.ImageOrientation);
                mMaskView = null;
                mViewOrientation = context.ImageOrientation;
            }
            if (mMaskView == null)
            {
                // Unmasked pixels stay black, the colour that is left out when drawing.
                byte[] pixels = new byte[mSelected.Length * 3];
                for (int i = 0; i < mSelected.Length; i++)
                {
                    if (mSelected[i])
                    {
                        pixels[i * 3] = overlay.B;
                        pixels[i * 3 + 1] = overlay.G;
                        pixels[i * 3 + 2] = overlay.R;
                    }
                }
                ISolmetorImageBuffer mask = SolmetorImageBuffer.CreateNew(mMaskSize, SolmetorPixelFormat.Format24bppRgb);
                mask.WritePixels(pixels, 0, SolmetorPixelFormat.Format24bppRgb, Point.Empty, mSelected.Length);
                mMaskView = mask.Transpose(context.ImageOrientation);
            }
            buffer.DrawImage(mInputView, ToClient(context, mInputRow, mInputColumn, mInputSize), new Rectangle(Point.Empty, mInputView.Size));
            buffer.DrawImageTransparent(mMaskView, ToClient(context, mMaskRow, mMaskColumn, mMaskSize), new Rectangle(Point.Empty, mMaskView.Size), Color.Black);
        }

        private static Rectangle ToClient(ISolmetorDisplayContext context, int row, int column, Size size)
        {
            // Pixel centres lie on whole sensor coordinates, so a pixel covers half a pixel around them.
            return Rectangle.Round(context.SensorToClient(new RectangleF(column - 0.5f, row - 0.5f, size.Width, size.Height)));
        }

        /// <summary>One click of the wand: undo brings back the mask before it, redo the mask after it.</summary>
        private class WandUndoAction : IUndoAction
        {
            private readonly MagicWand mWand;
            private readonly bool[] mAfter;
            private bool[] mBefore;

            public WandUndoAction(MagicWand wand, bool[] after)
            {
                mWand = wand;
                mAfter = after;
            }

            public int Cost { get { return mAfter.Length * 2; } }

            public string Text { get { return InSightDisplay.UndoMagicWandText; } }

            public void SaveState() { mBefore = mWand.mSelected; }

            public void Do() { mWand.SetSelection(mAfter); }

            public void Redo() { mWand.SetSelection(mAfter); }

            public void Undo() { mWand.SetSelection(mBefore); }
        }

        /// <summary>Owns the mask bitmap and the image buffer whose memory it shows.</summary>
        private class MaskImageOwner : IDisposable
        {
            private readonly Bitmap mBitmap;
            private readonly ISolmetorImageBuffer mBuffer;

            public MaskImageOwner(Bitmap bitmap, ISolmetorImageBuffer buffer)
            {
                mBitmap = bitmap;
                mBuffer = buffer;
            }

            public void Dispose()
            {
                mBitmap.Dispose();
                mBuffer.Dispose();
            }
        }

        /// <summary>
        /// The wand's images as a graphic of the display's edit: it draws them and takes neither focus
        /// nor handles, as the wand takes the clicks itself.
        /// </summary>
        private class WandGraphic : SolmetorEditableDisplayGraphic
        {
            private readonly MagicWand mWand;

            public WandGraphic(MagicWand wand)
                : base(SolmetorEditFlags.None)
            {
                mWand = wand;
                Color = Color.Magenta;
                EditFlags = SolmetorEditFlags.None;
                Selectable = false;
            }

            public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
            {
                mWand.Paint(buffer, context, Color);
            }

            public override bool IsInBounds() { return true; }

            public override SolmetorEditHandle[] GetEditHandles() { return new SolmetorEditHandle[0]; }

            public override void Adjust(SolmetorEditFlags editMode, int dx, int dy) { }

            public override double Area { get { return mWand.mMaskSize.Width * mWand.mMaskSize.Height; } }

            public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode) { }

            public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context) { return BoundingBox.Contains(p.Column, p.Row); }

            public override RectangleF BoundingBox
            {
                get { return new RectangleF(mWand.mMaskColumn, mWand.mMaskRow, mWand.mMaskSize.Width, mWand.mMaskSize.Height); }
            }

            public override SolmetorGraphic InSightGraphic { get { return mWand.mRequest.InputArea; } }

            public override string AdjustmentString { get { return string.Empty; } }
        }
    }
}
