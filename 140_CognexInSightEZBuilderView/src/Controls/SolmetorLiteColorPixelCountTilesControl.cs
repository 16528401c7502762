namespace Cognex.InSight.EZBuilderView.Controls
{
  using System;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using Cognex.InSight.Controls.Display.EZBuilder;
  using Cognex.InSight.Internal;

  /// <summary>
  /// The colour pixel-count panel's row of tiles: one tile in the peak colour of each colour model
  /// of the tool's first colour group (the group the training panel edits), read through a colour
  /// editor on the tool's extract-colour cell as the training panel reads it. A click on a tile is
  /// a click on the control. Written for this project: no part holds it; only the members
  /// LiteUIColorPixelCount calls.
  /// </summary>
  public class SolmetorLiteColorPixelCountTilesControl : UserControl
  {
    private const int TileSize = 16;
    private readonly FlowLayoutPanel mTiles = new FlowLayoutPanel();
    private SolmetorTrainExtractColorEditor mEditor;

    public SolmetorLiteColorPixelCountTilesControl()
    {
      mTiles.Dock = DockStyle.Fill;
      mTiles.WrapContents = true;
      mTiles.Click += (s, e) => OnClick(e);
      Controls.Add(mTiles);
    }

    /// <summary>Keeps the tool whose colours the tiles show and draws them.</summary>
    public void Init(EasyBuilderSystem easyBuilderSystem, EasyBuilderTool tool)
    {
      if (easyBuilderSystem == null || tool == null)
        return;
      mEditor?.Detach();
      mEditor = new SolmetorTrainExtractColorEditor();
      mEditor.Init(easyBuilderSystem.InSight, tool.ExtractColorReferenceLocation, false);
      UpdateTiles();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && mEditor != null)
      {
        mEditor.Detach();
        mEditor = null;
      }
      base.Dispose(disposing);
    }

    /// <summary>Draws one tile per colour model as the tool holds them now.</summary>
    public void UpdateTiles()
    {
      mTiles.SuspendLayout();
      foreach (Control tile in mTiles.Controls.Cast<Control>().ToList())
        tile.Dispose();
      mTiles.Controls.Clear();

      var group = (mEditor != null && mEditor.ColorGroups.Any()) ? mEditor.ColorGroups[0] : null;
      if (group != null && group.Models != null)
      {
        foreach (var model in group.Models)
        {
          var tile = new Panel
          {
            Size = new Size(TileSize, TileSize),
            Margin = new Padding(1),
            BorderStyle = BorderStyle.FixedSingle,
            BackColor = Color.FromArgb(model.PeakRed, model.PeakGreen, model.PeakBlue),
          };
          tile.Click += (s, e) => OnClick(e);
          mTiles.Controls.Add(tile);
        }
      }
      mTiles.ResumeLayout();
    }
  }
}
