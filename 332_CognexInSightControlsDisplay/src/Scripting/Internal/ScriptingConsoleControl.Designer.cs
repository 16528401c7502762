using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer.Framework.Resources;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using RichTextBox = System.Windows.Forms.RichTextBox;

namespace Cognex.InSight.Controls.Display.Scripting.Internal
{
  partial class ScriptingConsoleControl : UserControl
  {
    private readonly RichTextBox mBuffer;
    private readonly ScopedCounter mIgnoreEventsCounter;
    private readonly RadDropDownMenu mContextMenu;
    private RadMenuItem mMenuAutoscroll;
    private readonly Queue<string> mEntriesReceivedWhileMouseDown;
    private bool mIsMouseDown;
    private readonly ScopedAction mDisableDrawing;
    private bool mShouldAutoScroll;
    private IContainer components;
    private CustomRichTextBox rchTextLog;

    #region Initialization/Disposal

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      AsyncOnLoad();
    }

    private async void AsyncOnLoad()
    {
      await Task.Yield();
      if (IsDisposed)
        return;

      ShouldAutoScroll = true;
    }

    private RadDropDownMenu CreateContextMenu()
    {
      var menu = new RadDropDownMenu();
      var clear = new RadMenuItem(Resources.InSightDisplay.ClearConsole);
      mMenuAutoscroll = new RadMenuItem(FrameworkStrings.Scripting_AutomaticScrolling)
      {
        IsChecked = true
      };
      clear.Click += HandleConsoleClear;
      mMenuAutoscroll.Click += HandleEnableAutoScrolling;
      menu.Items.Add(clear);
      menu.Items.Add(mMenuAutoscroll);
      return menu;
    }

    private void DoDispose()
    {
      mBuffer.Dispose();
      mContextMenu.Dispose();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();
        DoDispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      rchTextLog = new CustomRichTextBox();
      SuspendLayout();
      // 
      // rchTextLog
      // 
      rchTextLog.Dock = DockStyle.Fill;
      rchTextLog.Font = new Font("Consolas", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      rchTextLog.Location = new Point(0, 0);
      rchTextLog.Name = "rchTextLog";
      rchTextLog.Size = new Size(672, 346);
      rchTextLog.TabIndex = 0;
      rchTextLog.Text = "";
      // 
      // ScriptingConsoleControl
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(rchTextLog);
      Name = "ScriptingConsoleControl";
      Size = new Size(672, 346);
      ResumeLayout(false);
    }

    #endregion

    #region Privates

    private bool ShouldAutoScroll
    {
      get
      {
        return mShouldAutoScroll;
      }
      set
      {
        using (mIgnoreEventsCounter.Increment())
        {
          mShouldAutoScroll = value;
          mMenuAutoscroll.IsChecked = value;
          if (value)
            rchTextLog.ScrollToBottom();
        }
      }
    }

    public void AppendItems(IEnumerable<string> items)
    {
      if (IsDisposed)
        return;

      if (mIsMouseDown)
      {
        foreach (var s in items)
          mEntriesReceivedWhileMouseDown.Enqueue(s);
        return;
      }

      using (mDisableDrawing.Activate())
      {
        using (mIgnoreEventsCounter.Increment())
        {
          var previousSelection = rchTextLog.GetSelection();
          var oldScroll = rchTextLog.GetScrollPosition();

          int numberOfAddedChars, numberOfRemovedCharacters, scrollDifference;
          AppendToBuffer(items, out numberOfAddedChars, out numberOfRemovedCharacters, out scrollDifference);

          rchTextLog.Rtf = mBuffer.Rtf;

          if (!ShouldAutoScroll && !previousSelection.IsDefault && numberOfRemovedCharacters > previousSelection.Start)
            ShouldAutoScroll = true;

          if (ShouldAutoScroll)
            rchTextLog.ScrollToBottom();
          else
          {
            previousSelection.Start -= numberOfRemovedCharacters;
            rchTextLog.SetSelection(previousSelection);
            if (scrollDifference < 0)
              oldScroll += scrollDifference;
            rchTextLog.SetScrollPosition(Math.Max(oldScroll, 0));
          }
        }
      }
    }

    public void ClearConsole()
    {
      if (IsDisposed)
        return;

      using (mIgnoreEventsCounter.Increment())
      {
        rchTextLog.Clear();
        mBuffer.Clear();
        rchTextLog.SetMaxScroll(0);
        ShouldAutoScroll = true;
        rchTextLog.SetScrollPosition(0);
      }
    }
    #endregion

    #region UI Events

    private void HandleEnableAutoScrolling(object sender, EventArgs e)
    {
      mMenuAutoscroll.IsChecked = !mMenuAutoscroll.IsChecked;
      ShouldAutoScroll = mMenuAutoscroll.IsChecked;
    }

    private void HandleConsoleClear(object sender, EventArgs e)
    {
      ClearConsole();
    }

    private void HandleScrollOrSelectionChange(object sender, EventArgs e)
    {
      if (!mIgnoreEventsCounter.IsZero)
        return;

      var isAtBottom = rchTextLog.GetScrollPosition() >= rchTextLog.GetMaxAchievableScroll();
      ShouldAutoScroll = (rchTextLog.SelectionLength == 0) && isAtBottom;
    }

    private void HandleLeftMouseDown(object sender, MouseEventArgs mouseEventArgs)
    {
      if (mouseEventArgs.Button != MouseButtons.Left)
        return;

      mEntriesReceivedWhileMouseDown.Clear();
      mIsMouseDown = true;
    }

    private void HandleLeftMouseUp(object sender, MouseEventArgs mouseEventArgs)
    {
      if (mouseEventArgs.Button != MouseButtons.Left || IsDisposed)
        return;

      mIsMouseDown = false;
      AppendItems(mEntriesReceivedWhileMouseDown);
      mEntriesReceivedWhileMouseDown.Clear();
    }
    #endregion

    #region Context Menu

    private void ShowContextMenu(Point location)
    {
      mContextMenu.Show(rchTextLog, location);
    }
    #endregion

    #region Buffer management

    private void AppendToBuffer(IEnumerable<string> items, out int numberOfAddedCharacters, out int numberOfRemovedCharacters, out int scrollDifference)
    {
      var oldLen = mBuffer.TextLength;
      foreach (var entry in items)
        TelvarenAnsiTextParser.AppendRichTextBox(mBuffer, entry + "\n");
      numberOfAddedCharacters = mBuffer.TextLength - oldLen;
      numberOfRemovedCharacters = 0;
      int oldScroll = mBuffer.GetMaxAchievableScroll(); // end of the RTB

      while (mBuffer.GetMaxAchievableScroll() > 50000)
        numberOfRemovedCharacters += RemoveLines(500);

      scrollDifference = mBuffer.GetMaxAchievableScroll() - oldScroll;
    }

    private int RemoveLines(int howMany)
    {
      int start = mBuffer.GetFirstCharIndexFromLine(0);
      int end = mBuffer.GetFirstCharIndexFromLine(howMany);
      int numberRemoved = end - start;
      if (numberRemoved > 0)
      {
        mBuffer.SetSelection(new Selection(start, numberRemoved));
        mBuffer.SelectedRtf = "{\\rtf1\\ansi}";
      }
      else
        numberRemoved = 0;
      return numberRemoved;
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We just don't want to crash the application when something goes wrong")]
    [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Runtime.InteropServices.SafeHandle.DangerousGetHandle", Justification = "From CapCells")]
    private sealed class CustomRichTextBox : RichTextBox
    {
      internal event Action<Point> ShowContextMenu;

      private void OnShowContextMenu(Point obj)
      {
        var handler = ShowContextMenu;
        if (handler != null)
          handler(obj);
      }

      protected override void WndProc(ref Message msg)
      {
        switch (msg.Msg)
        {
          case WindowMessages.WM_RBUTTONDOWN:
            var lparam = msg.LParam;
            var x = (short)(long)lparam;
            var y = (short)((long)lparam >> 16);

            OnShowContextMenu(new Point(x, y));
            break;
          case WindowMessages.WM_RBUTTONUP:
            break;
          default:
            base.WndProc(ref msg);
            break;
        }
      }
    }

    private void HandleLogResize(object sender, EventArgs e)
    {
      mBuffer.Size = rchTextLog.Size;
    }
    #endregion
  }
}
