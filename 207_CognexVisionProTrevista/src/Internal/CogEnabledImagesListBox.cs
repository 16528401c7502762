/*
 * Shows a Trevista subject's five result-image parameter sets as a checked list, so the user can
 * toggle each one's Enabled flag and pick one as the selection. Checking an item writes Enabled
 * straight to that parameter set. A gate watching the five Enabled paths fires on any change, and
 * the list then rebuilds its items and check states from the subject and raises
 * SelectedEnabledImageChanged, which a change of selection raises as well. Gates are created
 * against the current subject, moved to each new subject in InitializeFromSubject and disposed
 * with the control.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using ChangedEventType = Cognex.VisionPro.CogChangedEventHandler;

namespace Cognex.VisionPro.Trevista.Internal
{
  using Resources = Cognex.VisionPro.Trevista.Controls.Resources;

  public class CogEnabledImagesListBox : CogEditControlBaseV2
  {
    private CheckedListBox mCheckedListBox = new CheckedListBox();
    /// <summary>
    /// Every gate made by CreateGate, kept so they can be moved to a new subject and disposed.
    /// </summary>
    private readonly List<ICogGate> mGates = new List<ICogGate>();

    public CogEnabledImagesListBox()
      : this(false, false)
    {
    }

    public CogEnabledImagesListBox(bool subjectInUse, bool enableDelegateQueuing)
      : base(subjectInUse, enableDelegateQueuing)
    {
      AutoScaleMode = AutoScaleMode.Inherit;

      mElectricProvider.SetElectric(mCheckedListBox, false);
      mCheckedListBox.SelectionMode = SelectionMode.One;
      mCheckedListBox.FormattingEnabled = true;
      mCheckedListBox.AutoSize = true;
      mCheckedListBox.Dock = DockStyle.Fill;
      Controls.Add(mCheckedListBox);

      ((ICogChangedEvent)CreateGate(
        "GreyscaleImageParams.Enabled",
        "ShapeHorizontalImageParams.Enabled",
        "ShapeVerticalImageParams.Enabled",
        "DepthImageParams.Enabled",
        "ContourImageParams.Enabled"))
      .Changed += new ChangedEventType(delegate(object sender, CogChangedEventArgs e)
      {
        // Runs for any change the gate reports on the five Enabled paths, so the check marks
        // follow changes made outside this list.
        ImageParamsChanged();
      });

      mCheckedListBox.ItemCheck += new ItemCheckEventHandler(mImageParamsCheckbox_ItemCheck);
      mCheckedListBox.SelectedIndexChanged += new EventHandler(mCheckedListBox_SelectedIndexChanged);

      mToolTips.SetToolTip(mCheckedListBox, LocalizeString(Resources.CogResourceKeys.RkEnabledResultImagesTip));

      SubjectInUse = subjectInUse;
    }

    /// <summary>
    /// Set while code assigns check states, so the ItemCheck handler does not write those same
    /// values back to the subject.
    /// </summary>
    private CogInUseFlag mSettingItemChecked = new CogInUseFlag();

    protected override void SubjectInUseChanged()
    {
      base.SubjectInUseChanged();
      // The list takes no input while the subject is in use.
      mCheckedListBox.Enabled = ! SubjectInUse;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        foreach (ICogGate gate in mGates)
          ((IDisposable)gate).Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Binds the gate to whatever subject is current, which may be null during construction;
    /// InitializeFromSubject rebinds it later.
    /// </summary>
    private ICogGate CreateGate(params string[] path)
    {
      AssertSafe();
      ICogGate gate = new CogGate(this, Subject, path);
      mGates.Add(gate);
      return gate;
    }

    private static string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(Resources.CogResourceKeys), key);
    }

    /// <summary>
    /// Null when no item is selected.
    /// </summary>
    public CogTrevistaCommonImageParams SelectedImageParams
    {
      // may return null
      get
      {
        if (mCheckedListBox.SelectedItem != null)
          return ((ImageParamsToStringProviderWrapper)mCheckedListBox.SelectedItem).Params as CogTrevistaCommonImageParams;
        else
          return null;
      }
    }

    /// <summary>
    /// The selected item's localized label, or an empty string when nothing is selected.
    /// </summary>
    public string SelectedImageParamsName
    {
      get
      {
        if (mCheckedListBox.SelectedItem != null)
          return mCheckedListBox.SelectedItem.ToString();
        else
          return String.Empty;
      }
    }
    
    /// <summary>
    /// -1 when no item is selected.
    /// </summary>
    public int SelectedIndex
    {
        get 
        {
            return mCheckedListBox.SelectedIndex;
        }
    }

    /// <summary>
    /// The list is rebuilt before the event is raised, so handlers read the updated selection.
    /// </summary>
    private void ImageParamsChanged()
    {
      AssertSafe();

      RepopulateImageParamsCheckboxes();

      OnSelectedImageParamsChanged();
    }

    public event EventHandler SelectedEnabledImageChanged;

    protected virtual void OnSelectedImageParamsChanged()
    {
      EventHandler handler = SelectedEnabledImageChanged;
      if (handler != null)
        handler(this, EventArgs.Empty);
    }

    private void mCheckedListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      OnSelectedImageParamsChanged();
    }

    /// <summary>
    /// ItemCheck fires before the check state changes, so the new state comes from e.NewValue
    /// rather than from the list.
    /// </summary>
    private void mImageParamsCheckbox_ItemCheck(object sender, ItemCheckEventArgs e)
    {
      if (mSettingItemChecked.InUse)
        return;

      CogTrevistaCommonImageParams imageParams = ((ImageParamsToStringProviderWrapper)mCheckedListBox.Items[e.Index]).Params as CogTrevistaCommonImageParams;

      AssertSafe();
      imageParams.Enabled = e.NewValue == CheckState.Checked;
    }

    private CogTrevista Subject
    {
      get { return (CogTrevista)GetSubject(); }
    }

    /// <summary>
    /// Moves every gate to the new subject so change notifications follow it.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();

      foreach (ICogGate gate in mGates)
        gate.Subject = Subject;
    }

    /// <summary>
    /// These getters return null when there is no subject; RepopulateImageParamsCheckboxes calls
    /// them only after checking Subject, because a wrapper throws ArgumentNullException on null
    /// params.
    /// </summary>
    private CogTrevistaCommonImageParams GreyscaleImageParams
    {
      get
      {
        AssertSafe();
        if (Subject == null)
          return null;
        return Subject.GreyscaleImageParams;
      }
    }

    private CogTrevistaCommonImageParams ShapeHorizontalImageParams
    {
        get
        {
            AssertSafe();
            if (Subject == null)
                return null;
            return Subject.ShapeHorizontalImageParams;
        }
    }

    private CogTrevistaCommonImageParams ShapeVerticalImageParams
    {
        get
        {
            AssertSafe();
            if (Subject == null)
                return null;
            return Subject.ShapeVerticalImageParams;
        }
    }

    private CogTrevistaDepthImageParams DepthImageParams
    {
      get
      {
        AssertSafe();
        if (Subject == null)
          return null;
        return Subject.DepthImageParams;
      }
    }

    private CogTrevistaCommonImageParams ContourImageParams
    {
      get
      {
        AssertSafe();
        if (Subject == null)
          return null;
        return Subject.ContourImageParams;
      }
    }

    /// <summary>
    /// The first fill adds five items in a fixed order; later calls only swap each item's Params,
    /// so positions and labels stay and indices 0 to 4 must keep matching that order.
    /// </summary>
    private void RepopulateImageParamsCheckboxes()
    {
      int selectedIndex = mCheckedListBox.SelectedIndex;
      CheckedListBox.ObjectCollection items = mCheckedListBox.Items;

      if (Subject != null)
      {
        if (items.Count == 0)
        {
          items.Add(new ImageParamsToStringProviderWrapper(GreyscaleImageParams, LocalizeString(Resources.CogResourceKeys.RkGreyscale)));
          items.Add(new ImageParamsToStringProviderWrapper(DepthImageParams, LocalizeString(Resources.CogResourceKeys.RkDepth)));
          items.Add(new ImageParamsToStringProviderWrapper(ContourImageParams, LocalizeString(Resources.CogResourceKeys.RkContour)));
          items.Add(new ImageParamsToStringProviderWrapper(ShapeHorizontalImageParams, LocalizeString(Resources.CogResourceKeys.RkShapeHorizontal)));
          items.Add(new ImageParamsToStringProviderWrapper(ShapeVerticalImageParams, LocalizeString(Resources.CogResourceKeys.RkShapeVertical)));
        }
        else
        {
          ((ImageParamsToStringProviderWrapper)items[0]).Params = GreyscaleImageParams;
          ((ImageParamsToStringProviderWrapper)items[1]).Params = DepthImageParams;
          ((ImageParamsToStringProviderWrapper)items[2]).Params = ContourImageParams;
          ((ImageParamsToStringProviderWrapper)items[3]).Params = ShapeHorizontalImageParams;
          ((ImageParamsToStringProviderWrapper)items[4]).Params = ShapeVerticalImageParams;
        }

        // Each check state is set under mSettingItemChecked so the ItemCheck handler ignores it.
        for (int i = 0; i < mCheckedListBox.Items.Count; i++)
        {
          CogTrevistaCommonImageParams imageParams = ((ImageParamsToStringProviderWrapper)items[i]).Params as CogTrevistaCommonImageParams;
          using (mSettingItemChecked.StartUsing())
          {
            mCheckedListBox.SetItemChecked(i, imageParams.Enabled);
          }
        }
      }
      else
        selectedIndex = -1;

      // With no selection, the first checked item is chosen, else item 0: unchecked, checked,
      // checked gives index 1.
      if (items.Count > 0 && selectedIndex < 0)
      {
        selectedIndex = 0;

        // try and choose the first checked item
        for (int i = 0; i < items.Count; i++)
          if (mCheckedListBox.GetItemChecked(i))
          {
            selectedIndex = i;
            break;
          }
      }

      // Assigning SelectedIndex here can raise SelectedIndexChanged, which also calls
      // OnSelectedImageParamsChanged.
      if (selectedIndex >= 0 && selectedIndex < items.Count)
        mCheckedListBox.SelectedIndex = selectedIndex;
    }

    /// <summary>
    /// Pairs a parameter object with a fixed label; CheckedListBox shows the ToString result as the
    /// item text.
    /// </summary>
    private class ImageParamsToStringProviderWrapper
    {
      private object mImageParams;
      private readonly string mName;

      public ImageParamsToStringProviderWrapper(object imageParams, string name)
      {
        if (imageParams == null || name == null)
          throw new ArgumentNullException();

        mImageParams = imageParams;
        mName = name;
      }

      public object Params
      {
        get
        { return mImageParams; }
        set
        {
          if (mImageParams == value)
            return;
          mImageParams = value;
        }
      }

      public override string ToString()
      {
        return mName;
      }
    }
  }
}
