using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Resources;
using Cognex.InSight.Controls.Display;

namespace Cognex.Explorer.InSight.JobView
{
  public class FilmControl : Control
  {
    public FilmControl ()
    {
    }

    /// <summary>
    /// The base call is skipped so the background is never erased and whatever lies beneath shows
    /// through the control.
    /// </summary>
    protected override void OnPaintBackground (PaintEventArgs e)
    {
      // Do nothing.
      // We want to the Film to be transparent
    }

    private void InitializeComponent ()
    {
      this.SuspendLayout ();

      this.ResumeLayout (false);
    }
  }
}
