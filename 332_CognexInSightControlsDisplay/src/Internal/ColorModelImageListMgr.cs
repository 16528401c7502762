/*
 * Keeps 16x16 color swatches for train-extract and train-color-match models in an ImageList
 * supplied by the caller. Each Update overload first removes every key it added before, then draws
 * one swatch per model into a single shared bitmap and adds it under a key built from the model's
 * Id. Only recorded keys are removed, so other images in the list survive. Disposing releases the
 * drawing bitmap and its Graphics but leaves the ImageList to its owner.
 */
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    [ToolboxItem(false)]
    public class ColorModelImageListMgr : Component
    {
        public ColorModelImageListMgr(ImageList imageList)
        {
            mImageList = imageList;
            // One 16x16 bitmap and its Graphics are reused for every swatch; a copy of it is
            // passed to Images.Add, so each redraw does not change earlier entries.
            mColorBitmapGraphics = Graphics.FromImage(mColorBitmap);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                mColorBitmapGraphics.Dispose();
                mColorBitmap.Dispose();
            }
        }

        public void Update(SolmetorTrainExtractColorEditor.SolmetorColorGroup group)
        {
            this.RemoveColorModelsFromImageList();
            if (group != null)
            {
                foreach (SolmetorTrainExtractColorEditor.SolmetorColorModel model in group.Models)
                {
                    this.AddColorModelToImageList(model);
                }
            }
        }

        public void Update(SolmetorTrainColorMatchEditor.SolmetorColorModel[] models)
        {
            this.RemoveColorModelsFromImageList();
            if (models != null)
            {
                foreach (SolmetorTrainColorMatchEditor.SolmetorColorModel model in models)
                {
                    this.AddColorModelToImageList(model);
                }
            }
        }

        public string GetImageListKey(SolmetorTrainExtractColorEditor.SolmetorColorModel model)
        {
            // The ExtModel_ and MatchModel_ prefixes keep an extract model and a match model that
            // share an Id apart; Id 3 gives ExtModel_3 and MatchModel_3.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "ExtModel_{0}", model.Id);
        }

        public string GetImageListKey(SolmetorTrainColorMatchEditor.SolmetorColorModel model)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "MatchModel_{0}", model.Id);
        }

        private void AddColorToImageList(string key, Color color, ImageSymbol symbol)
        {
            // The frame is drawn in the highlight color, which Images.Add treats as transparent,
            // so the one-pixel border vanishes; red swatches use blue so their own fill survives.
            Color highlight = color.ToArgb() == Color.Red.ToArgb() ? Color.Blue : Color.Red;
            Brush frame = color.ToArgb() == Color.Red.ToArgb() ? Brushes.Blue : Brushes.Red;
            Rectangle rect = new Rectangle(Point.Empty, this.mColorBitmap.Size);
            this.mColorBitmapGraphics.FillRectangle(frame, rect);
            // For the 16x16 bitmap this gives 14x14 at (1,1), which is already even, so the checks
            // do nothing at this size.
            rect.Inflate(-1, -1);
            if ((rect.Width % 2) != 0) rect.Width--;
            if ((rect.Height % 2) != 0) rect.Height--;
            using (Brush solidBrush = new SolidBrush(color))
            {
                mColorBitmapGraphics.FillRectangle(solidBrush, rect);
            }

            using (Pen p = new Pen(SystemBrushes.ControlText))
            {
                mColorBitmapGraphics.DrawRectangle(p, rect);
            }

            if (symbol != ImageSymbol.None)
            {
                // Symbols are white on colors with brightness below 0.5 and black otherwise.
                // Shrinking by three more pixels gives an 8x8 rectangle at (4,4), so the minus
                // runs at y=8 from x=4 to 12, and Add adds a vertical line at x=8.
                bool isDarkColor = color.GetBrightness() < 0.5f;
                Pen symbolPen = isDarkColor ? Pens.White : Pens.Black;

                rect.Inflate(-3, -3);
                mColorBitmapGraphics.DrawLine(symbolPen, rect.Left, rect.Top + rect.Height / 2, rect.Right, rect.Top + rect.Height / 2);
                if (symbol == ImageSymbol.Add)
                {
                    mColorBitmapGraphics.DrawLine(symbolPen, rect.Left + rect.Width / 2, rect.Top, rect.Left + rect.Width / 2, rect.Bottom);
                }
            }
            // Each key is recorded so RemoveColorModelsFromImageList can find it; two models with
            // the same Id add two entries and two recorded keys.
            int ii = this.mImageList.Images.Add(new Bitmap(this.mColorBitmap), highlight);
            this.mImageList.Images.SetKeyName(ii, key);
            this.mColorModelImageKeys.Add(key);
        }

        private static Color ColorFromModel(SolmetorTrainColorMatchEditor.SolmetorColorModel model)
        {
            try
            {
                // Math.Round rounds halves to even, so 126.5 becomes 126 and 127.5 becomes 128. A
                // channel that rounds outside 0 to 255, such as 255.6, makes FromArgb throw, and
                // the swatch is drawn black.
                return Color.FromArgb(
                    (int)Math.Round(model.Red),
                    (int)Math.Round(model.Green),
                    (int)Math.Round(model.Blue));
            }
            catch
            {
                return Color.Black;
            }
        }

        private string AddColorModelToImageList(SolmetorTrainColorMatchEditor.SolmetorColorModel model)
        {
            string key = this.GetImageListKey(model);
            Color color = ColorFromModel(model);
            this.AddColorToImageList(key, color, ImageSymbol.None);
            return key;
        }

        private string AddColorModelToImageList(SolmetorTrainExtractColorEditor.SolmetorColorModel model)
        {
            // Extract models get a plus unless their operation is Subtract, which gets a minus;
            // their swatch uses the peak RGB values.
            ImageSymbol symbol = ImageSymbol.Add;
            if (model.Operation == SolmetorTrainExtractColorEditor.SolmetorColorModelOperation.Subtract)
                symbol = ImageSymbol.Subtract;
            string key = "" + this.GetImageListKey(model);
            Color color = Color.FromArgb(model.PeakRed, model.PeakGreen, model.PeakBlue);
            this.AddColorToImageList(key, color, symbol);
            return key;
        }

        private void RemoveColorModelsFromImageList()
        {
            // RemoveByKey removes one entry per call, so a key recorded twice removes both
            // duplicate images.
            foreach (string key in this.mColorModelImageKeys)
                this.mImageList.Images.RemoveByKey(key);
            this.mColorModelImageKeys.Clear();
        }
        private enum ImageSymbol
        {
            None,
            Add,
            Subtract
        }

        private readonly ImageList mImageList;
        private readonly Graphics mColorBitmapGraphics;
        private readonly List<string> mColorModelImageKeys = new List<string>();
        
        private readonly Bitmap mColorBitmap = new Bitmap(16, 16, PixelFormat.Format24bppRgb);
    }
}
