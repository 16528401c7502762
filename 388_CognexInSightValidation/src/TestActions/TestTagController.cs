using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Internal;
using Cognex.InSight.Cell;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.Services;

namespace Cognex.InSight.Validation.TestActions
{
   /// <summary>
   /// {t:class category="InSight.Validation.TestTagController" highlight="EQ"}
   /// Manages a Windows.Forms.Control such that it get watches for InSight changes, communicates those changes
   /// to the TestActionWithTag and changes itself according to the TestAction requirements.
   /// {t:/class}
   /// 
   /// <example>
   /// <para>Sets up a combo box to manage the selection of validation tags.</para>
   /// <code language="CS" title="Setting up the UIParmeterManager">
   /// internal void LinkTestAction (TestActionWithTag action)
   /// {
   ///    _comboBox = new ComboBox();
   ///    _tagController = new TestTagController(new ComboBoxWrapper(_comboBox));
   ///    _tagController.InSight = InSight;
   ///    _tagController.Tags = InSight.GetSymbolicTagCollection();
   ///    _tagController.TestAction = action;
   ///    _tagController.Display = display;
   /// }
   /// </code>
   /// </example>
   /// </summary>
   /// <seealso cref="Cognex.InSight.Validation.ITestTagView"/>
   /// <seealso cref="Cognex.InSight.Validation.TestActions.TestActionControl"/>
   /// <seealso cref="Cognex.InSight.Tools.SolmetorInSightDisplay">InSight Display</seealso>
   /// <seealso cref="Cognex.InSight.Tools.SolmetorInSight">InSight</seealso>
   /// <seealso cref="Cognex.InSight.Tools.SolmetorSymbolicTagCollection">Tags collection</seealso>
   /// 
   /// <stamp file="Validation/UI/TestActions/TestTagController.cs" id="c7cd8ed9-4d54-41a0-87fa-17a1d6e3148b">
   /// </stamp>
   public class TestTagController
   {
      /// <summary>
      /// The view is fixed for the controller's lifetime. Every other input can be replaced, and
      /// each replacement refreshes the view.
      /// </summary>
      private readonly ITestTagView mView;
      private readonly string mSelectACell;
      private SolmetorInSight mInSight;
      private ITelvarenVisionValidationService mValidationService;
      private SolmetorInSightDisplay mDisplay;
      private TestActionWithTag mTestAction;
      private SolmetorSymbolicTagCollection mTags;

      /// <summary>
      /// Initializes a new instance of the TestTagManager class, wrapping the given control.
      /// </summary>
      public TestTagController (ITestTagView view)
      {
         mView = view;
         // The localized "select a cell" entry is stored so it can be told apart from a real cell
         // name when the user picks it.
         mSelectACell = Validation.Resources.Validation.SelectACell;
         mView.DropDownStyle = ComboBoxStyle.DropDownList;
      }


      #region Properties
      /// <summary>
      /// {t:property category="InSight.Validation.TestTagController" highlight="EQ" type="rw"}
      /// Gets or sets the insight tied to these tags. This is concrete, you won't see changes unless you
      /// reset the insight to a new insight, you can't change member variables within the insight.
      /// {t:/property}
      /// </summary>
      /// <value>the SolmetorInSight we are linked to.</value>
      public SolmetorInSight InSight
      {
         get { return mInSight; }
         set
         {
            // The handler is removed from the old connection before switching. Otherwise the old
            // connection would keep this controller alive and keep refreshing its tooltip.
            if (mInSight != null)
            {
               mInSight.ResultsChanged -= mInSight_ResultsChanged;
            }

            mInSight = value;
            // The service is looked up again on every change. Setting a null connection therefore
            // also clears the service.
            VisionValidationService = GetValidationService(mInSight);

            if (mInSight != null)
            {
               mInSight.ResultsChanged += mInSight_ResultsChanged;
               UpdateToolTip();
            }
         }
      }

      void mInSight_ResultsChanged (object sender, EventArgs e)
      {
         UpdateToolTip();
      }

      private ITelvarenVisionValidationService VisionValidationService
      {
         get { return mValidationService; }
         set
         {
            mValidationService = value;
         }
      }

      internal static ITelvarenVisionValidationService GetValidationService (SolmetorInSight insight)
      {
         ITelvarenVisionValidationService service = null;
         if (insight != null)
         {
            // The "as" cast gives null instead of throwing when the service is missing or of
            // another type.
            service = insight.GetInternalIsp().GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
         }
         return service;
      }


      /// <summary>
      /// {t:property category="InSight.Validation.TestTagController" highlight="EQ" type="rw"}
      /// Gets or sets the SolmetorInSightDisplay linked to this. This is concrete, you won't see changes unless you
      /// set the controller to a different display. If you add the controller to the UIControlParameter,
      /// it will set it automatically.
      /// {t:/property}
      /// </summary>
      /// <value>The display we are linked to.</value>
      public SolmetorInSightDisplay Display
      {
         get { return mDisplay; }
         set
         {
            mDisplay = value;
            UpdateTags();
            UpdateSelectedCell();
         }
      }

      /// <summary>
      /// {t:property category="InSight.Validation.TestTagController" highlight="EQ" type="rw"}
      /// Gets or sets the TestAction being managed. Your program needs to instantiate the Test action,
      /// setting the TestAction propert updates the list and then follows changes to the InSight we are
      /// linked to.
      /// {t:/property}
      /// </summary>
      /// <value>TestAction that we are paying attention to.</value>
      public TestActionWithTag TestAction
      {
         get { return mTestAction; }
         set
         {
            mTestAction = value;
            UpdateTags();
            UpdateToolTip();
            UpdateSelectedCell();
         }
      }

      /// <summary>
      /// {t:property category="InSight.Validation.TestTagController" highlight="EQ" type="rw"}
      /// Gets or sets the SolmetorSymbolicTagCollection we are being managed. This is used to make sure we don't
      /// get foiled by the order in which the InSight Explorer events are called. Double opening 
      /// will cause the explorer to not call the ResultsChanged event, so this is needed when a new one
      /// is instantiated.
      /// {t:/property}
      /// </summary>
      public SolmetorSymbolicTagCollection Tags
      {
         get { return mTags; }
         set
         {
            mTags = value;
            UpdateTags();
            UpdateSelectedCell();
         }
      }
      #endregion

      private void UpdateSelectedCell ()
      {
         // we are trying to update the selected cell.
         if (Display != null && TestAction != null && InSight != null)
         {
            // An explicitly set collection is preferred. It may differ from the one the connection
            // would return when the same job is opened twice.
            SolmetorSymbolicTagCollection tags = Tags ?? InSight.GetSymbolicTagCollection();
            
            // only interested if the tag exists. This is the first time we might run into
            // the odd 'open when currently open' problem.
            SolmetorSymbolicTag symbolicTag = tags[TestAction.Tag];
            // A tag name that no longer exists in the spreadsheet leaves the display's current
            // cell unchanged.
            if (symbolicTag != null)
            {
               Display.CurrentCell = symbolicTag.Location;
               Display.EnsureCellIsVisible(symbolicTag.Location);
            }
         }
      }

      private void UpdateTags ()
      {
         List<string> tags = new List<string>();
         string shouldDisplay = null;

         // currently there are three different sources for information: 
         //     the symbolic tag collection - the tags that the user may have defined.
         //     then the test action being updated 
         //     and the fixed entries: job pass/fail, select a cell and undefined.
         if (Tags != null)
         {
            foreach (SolmetorSymbolicTag tag in Tags)
            {
               tags.Add(tag.Name);
            }
         }

         if (TestAction != null)
         {
            // these should be inserted by hand, so don't sort yet.
            shouldDisplay = TestAction.DisplayTag;
         }
         // sorts only the tags, not the undefined.
         tags.Sort();
         // The fixed entries are inserted one by one at index 0, so they end up in reverse order:
         // Undefined, then the select-a-cell entry (only without an EasyBuilder connection), then
         // job pass/fail, then the sorted names.
         if (Display != null && Tags != null)
         {
            tags.Insert(0, TelvarenValidationTags.JobPassFailDisplayTag);
            if (Display.EasyBuilderConnectionMode == SolmetorEasyBuilderConnectionMode.Disabled)
            {
               tags.Insert(0, mSelectACell);
            }
            tags.Insert(0, Validation.Resources.Validation.Undefined);
         }

         // A tag held by the check but absent from the spreadsheet is still listed, at the very
         // top, so the current value always shows.
         if (shouldDisplay != null && !tags.Contains(shouldDisplay))
         {
            tags.Insert(0, shouldDisplay);
         }

         // With one entry or none there is nothing to choose, so the items are disabled.
         mView.ItemsEnabled = tags.Count > 1;
         mView.SetItems(tags, shouldDisplay);

         UpdateDropDownStyle(shouldDisplay);
      }

      private void UpdateToolTip ()
      {
         string toolTipText = TestActionControlHelper.GetTooltip(TestAction, VisionValidationService);
         mView.SetToolTip(toolTipText);
      }

      public void OnSelectedItemChanged (string tag)
      {
         if (tag != null)
         {
            string actualTag = TelvarenValidationTags.GetActualTag(tag);

            if (TestAction != null)
            {
               // Picking the select-a-cell entry starts an interactive pick on the display. The
               // tag is assigned later, in EditCellReferencesCompleted, and not here.
               if (Display != null && tag.Equals(mSelectACell))
               {
                  // The red 1x1 range at cell 0,0 is only the starting marker that the user drags
                  // to the target cell.
                  SolmetorReferenceRange reference = new SolmetorReferenceRange(new SolmetorCellRange(0,0,1,1), Color.Red, false, false, false, false, false);
                  Display.EditCellReferences(new SolmetorReferenceRange[]{reference}, null, EditCellReferencesCompleted, SolmetorCellRange.Empty);
               }
               else
               {
                  TestAction.Tag = actualTag;
                  UpdateToolTip();
                  UpdateSelectedCell();
               }
            }
            UpdateDropDownStyle(actualTag);
         }
      }



      public bool OnKeyDown (Keys key)
      {
         bool isHandled = false;

         switch (key)
         {
           case Keys.Return:
              string newName = mView.CurrentText;
              // Return with text that is not an existing tag name counts as a rename of the
              // check's current cell. An existing name only refreshes the list.
              if (Tags[newName] == null)
              {
                 // user changed the name.
                 try
                 {
                    string oldName = TelvarenValidationTags.GetActualTag(TestAction.Tag);
                    SolmetorSymbolicTag current = Tags[oldName];

                    if (current != null)
                    {
                       // This is expected to throw ArgumentException for a name that is not allowed.
                       // The catch below then skips the send and the local update.
                       EvMessageHandler.ValidateCellName(current.Location, newName, Tags, InSight.Sensor);

                       // The new name is sent to the sensor before the local collection is changed,
                       // so a failed send leaves the local names unchanged.
                       InSight.GetInternalIsp().EvMessageHandler.SendSetCellName(current.Location, newName, current.ExposeToOpc);
                       // only if it is valid.
                       Tags.Remove(current.Location);
                       Tags.Add(new SolmetorSymbolicTag(current.Location, newName));
                       TestAction.Tag = newName;
                    }
                 }
                 catch (ArgumentException)
                 {
                 }

                 isHandled = true;
              }

              // if you hit return with the same value, just update tags.
              UpdateTags();
              break;
           case Keys.Escape:
              UpdateTags();
              isHandled = true;
              break;
         }
         return isHandled;
      }

      public void OnTextChanged ()
      {
         string newText = mView.CurrentText;
      }

      private void UpdateDropDownStyle (string tag)
      {
         ComboBoxStyle style = ComboBoxStyle.DropDownList;
         // Free text editing, which renames a cell, is offered only for a real spreadsheet tag
         // with no EasyBuilder connection. Fixed entries such as Undefined stay list-only.
         if (Display != null && Display.EasyBuilderConnectionMode == SolmetorEasyBuilderConnectionMode.Disabled && Tags != null && (!string.IsNullOrEmpty(tag)) && Tags[tag] != null)
         {
            style = ComboBoxStyle.DropDown;
         }
         mView.DropDownStyle = style;

      }


      private void EditCellReferencesCompleted (object sender, SolmetorEditEventArgs e)
      {
         if (e.Accept)
         {
            SolmetorCellLocation newValidationTag = SolmetorCellLocation.Invalid;
            SolmetorReferenceRange[] result = e.Value as SolmetorReferenceRange[];
            // Only the first returned range is used. An empty result leaves the location invalid,
            // and nothing changes.
            if (result.Length > 0)
            {
               newValidationTag = result[0].Range.Location;
            }
            if (newValidationTag.IsValid)
            {
               SolmetorCell cell = InSight.Results.Cells[newValidationTag];
               if (cell != null)
               {
                  string tag = cell.SymbolicTag;
                  // if the cell doesn't have a tag, create one 
                  if (string.IsNullOrEmpty(tag))
                  {
                     // At this point, we don't have control of the name, just the
                     // location, so we need to pick a name intelligently.
                     // we will take the test action name, place an _ for every 
                     // invalid character. If that's not unique, add 01...nn, until
                     // we run out, at which point we don't name it

                     string baseName = TestAction.Name;
                     // Characters that cannot appear in a cell name become underscores. For
                     // example, "Width (mm)" becomes "Width__mm_".
                     baseName = baseName.Replace('(', '_');
                     baseName = baseName.Replace(')', '_');
                     baseName = baseName.Replace('-', '_');
                     baseName = baseName.Replace(':', '_');
                     baseName = baseName.Replace(' ', '_');
                     baseName = baseName.Replace('/', '_');
                     // Candidates are the base name, then the base name plus 01 to 99. For
                     // example, "Width" becomes "Width01". If all 100 are taken, tag stays empty
                     // and the check is cleared to it.
                     for (int i = 0; i < 100; i++)
                     {
                        string tagName = baseName;
                        if (i > 0)
                        {
                           tagName = String.Format("{0}{1:00}", tagName, i);
                        }
                        if (Tags[tagName] == null)
                        {
                           SolmetorSymbolicTag newTag = new SolmetorSymbolicTag(newValidationTag, tagName);
                           // The tag is added to the local collection before the name is sent, so
                           // a later lookup in this session finds it even before the sensor
                           // reports back.
                           Tags.Add(newTag);
                           InSight.GetInternalIsp().EvMessageHandler.SendSetCellName(newTag.Location, newTag.Name, newTag.ExposeToOpc);
                           tag = newTag.Name;
                           break;
                        }
                     }
                  }

                  TestAction.Tag = tag;
               }
               // The list is refreshed even if the cell was not found, which drops the temporary
               // select-a-cell choice.
               UpdateTags();
               UpdateToolTip();
               UpdateSelectedCell();
            }
         }
         else
         {
            UpdateTags();
         }
      }
   }
}
