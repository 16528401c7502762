/*
 * Dialog that edits a WebPage's size, mode, title, colors, border, startup flag and fit-to-screen
 * setting. The caller assigns SelectedPage before showing it, and on Loaded the controls are
 * filled from that page. OK validates the three numeric boxes, writes every value back, updates
 * the startup page through WebUIService, and closes with DialogResult true. Cancel closes with
 * false and leaves the page untouched.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.Themes.DarkStyle;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.Controls.Internal;
using Cognex.ServiceLocator;
using Cognex.Designer.WebHMI.IDE.Actions;
using MessageBox = System.Windows.MessageBox;

namespace Cognex.Designer.WebHMI.IDE.Editors
{
  public partial class PageProperties : DesignerDialogWindow
  {
    private bool EventsSubscribed;
    private WebPage _page;

    public PageProperties()
    {
      InitializeComponent();
      SubscribeToEvents();
    }

    public WebPage SelectedPage
    {
      get
      {
        return _page;
      }

      set
      {
        _page = value;
      }
    }

    void PageProperties_Loaded(object sender, RoutedEventArgs e)
    {
      //Set Values from web page
      WidthTB.Text = _page.Width.ToString();
      HeightTB.Text = _page.Height.ToString();
      // The combo index is taken as the PageMode integer value, so the combo items must follow the
      // enum's order; btnAccept_Click casts back the same way.
      CboPageMode.SelectedIndex = (int)_page.Mode;
      txtTitle.Text = _page.Title;
      BorderSizeTextBox.Text = _page.BorderSize.ToString();
      ChkIsStartup.IsChecked = _page.IsDefault;
      ChkIsFitToScreen.IsChecked = _page.FitToScreen;

      //If there is any error with deserializing color load nothing (null)
      try
      {
        this.MyColorPicker.SelectedColor = _page.BackgroundColor.ToColor();
        this.BorderColorPicker.SelectedColor = _page.BorderColor.ToColor();
      }
      catch (Exception)
      {
      }
    }
    /// <summary>
    /// Returns true when the text is not an integer, which is the reverse of int.TryParse, and
    /// tints the box coral on failure or white on success.
    /// </summary>
    private bool TryParse(TextBox textbox, out int resultValue)
    {
      var foundErrors = false;

      if (!int.TryParse(textbox.Text, out resultValue))
      {
        //Change background color to alert user of invalid input
        textbox.Background = ColorConstants.SimpleLightCoral;
        foundErrors = true;
      }
      else
      {
        textbox.Background = ColorConstants.SimpleWhite;
      }

      return foundErrors;
    }


    void btnAccept_Click(object sender, RoutedEventArgs e)
    {
      var hasErrors = false;

      int widthResult, heightResult, borderSizeResult;

      // The non-short-circuit | runs all three parses, so every invalid box is tinted in one pass;
      // any failure keeps the dialog open with the page unchanged.
      if (hasErrors |= TryParse(WidthTB,      out widthResult)  |
                       TryParse(HeightTB,     out heightResult) |
                       TryParse(BorderSizeTextBox, out borderSizeResult))
      {
        return;
      }

      _page.Width = widthResult;
      _page.Height = heightResult;
      _page.BackgroundColor = this.MyColorPicker.SelectedColor;
      _page.BorderColor = this.BorderColorPicker.SelectedColor;
      _page.BorderSize = borderSizeResult;
      _page.SetTitle(txtTitle.Text);

      _page.Mode = (PageMode)CboPageMode.SelectedIndex;

      _page.FitToScreen = ChkIsFitToScreen.IsChecked.GetValueOrDefault();

      //Handle the Is Startup checkboxes
      if (ChkIsStartup.IsChecked.GetValueOrDefault())
      {
        // Checking the box promotes the page only if it is not already default; unchecking a page
        // that is currently default passes it to WebUIService.FindAndSetNewDefaultPage.
        if (!_page.IsDefault)
        {
          WebUIService.SetNewDefaultPage(_page);
        }
      }
      else if (_page.IsDefault)
      {
        WebUIService.FindAndSetNewDefaultPage(_page);
      }

      //Close the dialog
      DialogResult = true;
    }

    void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      DialogResult = false;
    }

    private void ChkIsStartup_OnChecked(object sender, RoutedEventArgs e)
    {
      if (ChkIsStartup.IsChecked == true)
      {
        // A page marked as startup is put back into Standard mode.
        CboPageMode.SelectedItem = PageMode.Standard;
      }
    }

    private void ChkIsFitToScreen_OnChecked(object sender, RoutedEventArgs e)
    {
    }

    private void CboPageMode_SelectionChanged(object sender, RoutedEventArgs e)
    {
      // Popup modes cannot fit to screen, so the box is cleared and locked; other modes only
      // unlock it and keep its current value.
      if (((PageMode)CboPageMode.SelectedItem == PageMode.Popup) ||
          ((PageMode)CboPageMode.SelectedItem == PageMode.MoveablePopup))
      {
        this.ChkIsFitToScreen.IsChecked = false;
        this.ChkIsFitToScreen.IsEnabled = false;
      }
      else
      {
        this.ChkIsFitToScreen.IsEnabled = true;
      }
    }

    private void SubscribeToEvents()
    {
      // Guards against wiring the handlers twice, which would run the load, OK and cancel logic
      // twice per event.
      if (EventsSubscribed)
      {
        return;
      }

      EventsSubscribed = true;

      Loaded += PageProperties_Loaded;
      OkButtonClicked += btnAccept_Click;
      CancelButtonClicked += btnCancel_Click;
    }

    private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
    {
      // Blocks any typed text containing a non-digit: "7" passes, but "-" or "a" is rejected, so
      // negative values cannot be typed.
      Regex regex = new Regex("[^0-9]+");
      e.Handled = regex.IsMatch(e.Text);
    }
  }
}
