namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
  partial class CalibrateGridControl
  {
    private void InitializeComponent()
    {
      this.Name = "CalibrateGridControl";
      this.Size = new System.Drawing.Size(368, 320);
    }
  }
}
