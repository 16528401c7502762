using System;
using System.Windows.Forms;

using Cognex.InSight.Controls.UI.Controls.GridHelpers;
using Cognex.InSight.Controls.UI.Theme;

using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
  /// <summary>Customized <see cref="RadMultiColumnComboBoxElement"/>, fixes:
  /// *  Popup is empty and won't reopen until you close the grid and reopen it.
  /// *  When using the keyboard to navigate rows highlight, when reopening it highlights the first row if you previously had
  ///      someone other than the 1st row highlighted.
  /// * Scrollbars fixed for outputmapping IO pin dropdowns
  /// * Pop up is empty volatile condition/digital filter condition dropdowns
  /// Also:
  /// * Add support for hiding None group summary on external digital inputs sheet.
  /// * Shrink popup to fit selector rows for the fixture dropdown.
  /// </summary>
  public class MultiColumnDropDownListElement : RadMultiColumnComboBoxElement
  {
    /// <summary>Backing field for the IgnoreClose property</summary>
    private bool mIgnoreClose;

    /// <summary>Constructs an instance of <see cref="MultiColumnDropDownListElement"/></summary>
    public MultiColumnDropDownListElement()
    {
      // Single and double clicks share one handler, so both toggle a group header.
      EditorControl.CellClick += EditorControlOnCellClick;
      EditorControl.CellDoubleClick += EditorControlOnCellClick;
      EditorControl.GroupExpanded += EditorControlOnGroupExpanded;
      EditorControl.GroupSummaryEvaluate += EditorControlOnGroupSummaryEvaluate;
      EditorControl.CreateRow += GridViewSafeRowCreator.CreateRow;
      EditorControl.CreateCell += GridViewSafeCellCreator.CreateCell;
      PopupClosing += MultiColumnComboBoxElementOnPopupClosing;
    }

    /// <summary>Gets the theme class name.</summary>
    /// <value>The theme class name.</value>
    protected override Type ThemeEffectiveType
    {
      get { return typeof(RadMultiColumnComboBoxElement); }
    }

    /// <summary>Notifies when [disposing changed].</summary>
    protected override void DisposeManagedResources()
    {
      // Mirrors the constructor's subscriptions one for one. Keep the two lists in step.
      EditorControl.CellClick -= EditorControlOnCellClick;
      EditorControl.CellDoubleClick -= EditorControlOnCellClick;
      EditorControl.GroupExpanded -= EditorControlOnGroupExpanded;
      EditorControl.GroupSummaryEvaluate -= EditorControlOnGroupSummaryEvaluate;
      EditorControl.CreateRow -= GridViewSafeRowCreator.CreateRow;
      EditorControl.CreateCell -= GridViewSafeCellCreator.CreateCell;
      PopupClosing -= MultiColumnComboBoxElementOnPopupClosing;
      base.DisposeManagedResources();
    }

    /// <summary>Group header click check and path around to determine whether to expand or collapse depending on state.</summary>
    private void EditorControlOnCellClick(object sender, GridViewCellEventArgs gridViewCellEventArgs)
    {
      var groupRow = gridViewCellEventArgs.Row as GridViewGroupRowInfo;
      // Only group header cells outside the indent column toggle. The flag is set before toggling
      // so the popup close this click triggers is cancelled.
      if (groupRow != null && gridViewCellEventArgs.Column is GridViewIndentColumn == false)
      {
        mIgnoreClose = true;

        // No native expansion / contraction functionality failed when shown in the popup control.
        if (groupRow.Group.IsExpanded)
        {
          groupRow.Group.Collapse(false);
        }
        else
        {
          groupRow.Group.Expand(false);
        }
      }
    }

    private void EditorControlOnGroupExpanded(object sender, GroupExpandedEventArgs groupExpandedEventArgs)
    {
      // Any group expansion cancels the next popup close, not only one started by a click.
      mIgnoreClose = true;
      // expanded popup to show all expanded rows
      var editorControl = EditorControl;
      var element = this;
      // The popup height is rebuilt from scratch. Example: header 25, three group headers of 20,
      // and one expanded group of 4 rows at 22 gives 25 + 60 + 88 = 173. The size grip is added
      // when visible. Only top-level groups are walked, and collapsed groups add just their
      // header.
      int height = 0;

      // Start with header
      if (editorControl.ShowColumnHeaders)
      {
        height += editorControl.TableElement.TableHeaderHeight;
      }
      // Add filter row
      // Don't need to add filter rows as column filters require collapsed headers

      foreach (DataGroup group in editorControl.Groups)
      {
        // Add group headers
        height += editorControl.TableElement.GroupHeaderHeight;
        if (group.IsExpanded)
        {
          // Add expanded rows
          height += group.ItemCount * editorControl.TableElement.RowHeight;
        }
      }
      // Add size grip
      if (element.MultiColumnPopupForm.SizingGrip.Visibility == ElementVisibility.Visible)
      {
        height += element.MultiColumnPopupForm.SizingGrip.Size.Height;
      }

      // Bound by screen height
      var screen = Screen.FromControl(element.MultiColumnPopupForm);
      var bottom = screen.Bounds.Bottom;
      var formBottom = element.MultiColumnPopupForm.Location.Y + height;
      // Clip at the screen bottom. A popup at Y 900 with height 300 on a screen ending at 1080
      // gives 1200, so height becomes 300 - 120 = 180.
      if (formBottom > bottom)
      {
        height -= formBottom - bottom;
      }

      element.MultiColumnPopupForm.Height = height;
    }

    /// <summary>Discard the value if empty.</summary>
    private void EditorControlOnGroupSummaryEvaluate(object sender, GroupSummaryEvaluationEventArgs groupSummaryEvaluationEventArgs)
    {
      // Groups without a header get the localized None text as their summary format. Headed groups
      // use "{1}", which shows only the second format argument.
      if (string.IsNullOrEmpty(groupSummaryEvaluationEventArgs.Group.Header))
      {
        // Some groups, such as volatile condition and digital filter input do not display a group header
        // those groups just need to hide the "None" text.
        groupSummaryEvaluationEventArgs.FormatString = Cognex.InSight.Controls.UI.Resources.UIControls.None;
      }
      else
      {
        groupSummaryEvaluationEventArgs.FormatString = "{1}";
      }
    }

    /// <summary>Dropdown popup closing check to see if the popup should be suppressed.</summary>
    /// <param name="sender">The <see cref="MultiColumnDropDownListElement" /> that triggered the event.</param>
    /// <param name="args">An argument that can be set to Cancel to prevent the popup from being closed.</param>
    private void MultiColumnComboBoxElementOnPopupClosing(object sender, RadPopupClosingEventArgs args)
    {
      // The flag is one-shot. It cancels one close and is cleared, so the next close goes through.
      if (mIgnoreClose)
      {
        mIgnoreClose = false;
        args.Cancel = true;
      }
    }
    /// <summary>Updates the background color when the enabled state changes.</summary>
    protected override void OnEnabledChanged(RadPropertyChangedEventArgs e)
    {
      base.OnEnabledChanged(e);

      // set color for disabled
      this.BackColor = Enabled ? ThemeManager.ControlBackgroundColor : ThemeManager.ControlDisabledColor;
    }
  }
}
