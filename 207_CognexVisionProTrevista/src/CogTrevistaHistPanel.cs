/*
 * Draws a histogram of bin counts as one-pixel vertical lines on a grey background, with a black
 * and a white marker line at the bins matching two levels inside a float range, plus a localized
 * label. SetHistParms stores the counts and range, turns the two levels into bin indices, computes
 * the vertical scale and requests a repaint. OnPaint then draws only from those stored values, and
 * Dispose releases the brush and pens the panel owns.
 */
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Cognex.VisionPro.Trevista
{
  using Resources = Cognex.VisionPro.Trevista.Controls.Resources;

  public class CogTrevistaHistPanel : System.Windows.Forms.Panel
  {
    private double mMinFloat;
    private double mMaxFloat;
    private double mBlackLevel;
    private double mWhiteLevel;
    private int mPadding = 4;
    private double mScaleX;
    private double mScaleY;
    private int mBlackBin;
    private int mWhiteBin;
    private int[] mHistData;
    private System.Drawing.SolidBrush mBackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 150, 150, 150));
    private System.Drawing.Pen mHistPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 80, 80, 200));
    private System.Drawing.Pen mBlackPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 0, 0, 0), 2.0f);
    private System.Drawing.Pen mWhitePen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 255, 255, 255), 2.0f);
    private string mHistLabel = CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkHistogramLabel);
    private System.ComponentModel.IContainer components;

    public CogTrevistaHistPanel()
      : base()
    {
      InitializeComponent();
    }

    public void SetHistParms(int[] histData, double minFloat, double maxFloat, double blackLevel, double whiteLevel)
    {
      this.mHistData = histData;
      this.mMinFloat = minFloat;
      this.mMaxFloat = maxFloat;
      this.mBlackLevel = blackLevel;
      this.mWhiteLevel = whiteLevel;

      // Invalidate only queues a repaint, so the scale and bin values computed below are ready
      // before painting runs; with null data the paint shows just the background.
      Invalidate();

      if (histData == null)
        return;
        
      // Bins per unit of the float range: 256 bins over 0..1 gives 256, so a black level of 0.25
      // lands in bin 64.
      mScaleX = histData.Length / (maxFloat - minFloat);

      mBlackBin = (int)((blackLevel - minFloat) * mScaleX);
      mWhiteBin = (int)((whiteLevel - minFloat) * mScaleX);
      // Keeps the two markers from drawing on the same pixel by moving the white marker one bin
      // toward its own side; equal levels move it one bin left.
      if (mBlackBin == mWhiteBin)
        mWhiteBin += (whiteLevel > blackLevel) ? 1 : -1;

      int maxCount = 0;
      foreach (int count in mHistData)
      {
        if (count > maxCount)
          maxCount = count;
      }

      // Scales the tallest bin to the drawable height. If every count is zero, maxCount is zero
      // and the scale is set to zero.
      mScaleY = (maxCount > 0) ? (this.ClientRectangle.Height - 2 * mPadding) / (double)(maxCount) : 0.0;
    }
  
    /// <summary>
    /// The vertical scale was taken from the client height when SetHistParms ran, so a later resize
    /// does not rescale the bars until it is called again.
    /// </summary>
    protected override void OnPaint(PaintEventArgs pe)
    {
      base.OnPaint(pe);
      
      if (mHistData == null)
        return;

      // Bins are drawn left to right from the padding, one pixel column each, rising from a
      // baseline at the bottom padding.
      int x = ClientRectangle.Left + mPadding;
      int y = ClientRectangle.Bottom - mPadding;

      foreach (int count in mHistData)
      {
        pe.Graphics.DrawLine(mHistPen, x, y, x, (int)(y - count * mScaleY));
        x++;
      }

      // ClientRectangle starts at 0, so this x matches the column of the black level's bin; with
      // padding 4 the marker top sits 16 pixels below the panel top, above which the label is
      // drawn.
      x = mBlackBin + mPadding;
      pe.Graphics.DrawLine(mBlackPen, x, y, x, y - (ClientRectangle.Height - 5 * mPadding));

      x = mWhiteBin + mPadding;
      pe.Graphics.DrawLine(mWhitePen, x, y, x, y - (ClientRectangle.Height - 5 * mPadding));
      pe.Graphics.DrawString(mHistLabel, Font, Brushes.LightGreen, new PointF(8, 2));
    }

    /// <summary>
    /// Fills the whole client area with the panel's own grey brush.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs pe)
    {
      pe.Graphics.FillRectangle(mBackBrush, ClientRectangle);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
        mBackBrush.Dispose();
        mHistPen.Dispose();
        mBlackPen.Dispose();
        mWhitePen.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
  }
}
