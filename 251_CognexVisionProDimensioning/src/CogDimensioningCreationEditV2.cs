/*
 * Adds an output drawing style editor to the settings tab of a generic dimensioning tool editor
 * whose subject is both a tool and a drawing style. InitializeSettingsTab first lays out the base
 * controls, then appends rows and places the style editor below them. InitializeFromSubject later
 * points that editor at the subject, before the base binding runs.
 */
namespace Cognex.VisionPro.Dimensioning
{
    using Cognex.VisionPro;
    using Cognex.VisionPro.Dimensioning.Implementation;
    using Cognex.VisionPro.Implementation;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public abstract class CogDimensioningCreationEditV2<T> : CogDimensioningEditV2<T> where T: class, ICogDrawingStyle, ICogTool
    {
        private CogDrawingStyleEditV2 mOutputDrawingStyle;

        protected CogDimensioningCreationEditV2()
        {
            // Keeps the inherited width and sets the height to 0x160, that is 352 pixels.
            base.Size = new Size(base.Size.Width, 0x160);
        }

        protected override void InitializeFromSubject()
        {
            // mOutputDrawingStyle is only created in InitializeSettingsTab, so that method must
            // have run before this one, or this line throws a NullReferenceException.
            this.mOutputDrawingStyle.Subject = (ICogDrawingStyle) base.Subject;
            base.InitializeFromSubject();
        }

        protected override void InitializeSettingsTab()
        {
            base.InitializeSettingsTab();
            int row = 0;
            // Adds _shapeGroupBoxRowSpan + 1 rows and keeps the value returned by the last call;
            // with a span of 2, three rows are added. If the span is below zero, no row is added
            // and row stays 0.
            for (int i = 0; i < (base._shapeGroupBoxRowSpan + 1); i++)
            {
                row = base.CreateNewPanelRow(base.pnlSettingsTabContent);
            }
            this.mOutputDrawingStyle = this.AddDrawingStyleControls(base.LocalizeString("RkOutputDrawingStyle"), 0, row);
            base.RegisterComponent(this.mOutputDrawingStyle);
        }

        private CogDrawingStyleEditV2 AddDrawingStyleControls(string title, int column, int row)
        {
            CogDrawingStyleEditV2 styleEdit = new CogDrawingStyleEditV2(false, false);
            styleEdit.Dock = DockStyle.Fill;
            styleEdit.Margin = new Padding(0, 0, 0, 1);
            styleEdit.Padding = new Padding(0, 0, 0, 1);
            GroupBox groupBox = new GroupBox();
            groupBox.Text = title;
            groupBox.Dock = DockStyle.Fill;
            groupBox.Margin = new Padding(3, 0, 3, 0);
            groupBox.AutoSize = true;
            groupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBox.Controls.Add(styleEdit);
            base.pnlSettingsTabContent.Controls.Add(groupBox, column, row);
            // Spanning three columns fills one half of the six-column settings grid, which the
            // base class splits into two groups of 25, 17 and 8 percent.
            base.pnlSettingsTabContent.SetColumnSpan(groupBox, 3);
            return styleEdit;
        }
    }
}
