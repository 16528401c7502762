/*
 * Adapts a DropDownList to the CommonControlSupportInfo contract. The three selection properties
 * read the list directly, while copy, cut, paste and select-all go to the text box item nested in
 * the list's element. The list is fixed at construction, and every member forwards to it.
 */
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Edit
{
   /// <summary>
   /// Implementation of CommonControlSupportInfo for DropDownList a controller
   /// </summary>
   public sealed class DropDownListCommonControlSupportInfo : CommonControlSupportInfo
   {
      private readonly DropDownList mDropDownList;

      /// <summary>
      /// Constructs an instance of DropDownListCommonControlSupportInfo
      /// </summary>
      /// <param name="textBox"></param>
      public DropDownListCommonControlSupportInfo(DropDownList textBox)
      {
         // No null check is made here, so a null list fails only when a member is first used.
         mDropDownList = textBox;
      }

      internal override string SelectedText
      {
         get { return mDropDownList.SelectedText; }
      }

      internal override int SelectionLength
      {
         get { return mDropDownList.SelectionLength; }
      }

      internal override int SelectionStart
      {
         get { return mDropDownList.SelectionStart; }
      }

      /// <summary>
      /// The clipboard and select-all calls act on the inner text box item, unlike the selection
      /// properties, which read the list itself.
      /// </summary>
      internal override void Copy()
      {
         mDropDownList.DropDownListElement.TextBox.TextBoxItem.Copy();
      }

      internal override void Cut()
      {
         mDropDownList.DropDownListElement.TextBox.TextBoxItem.Cut();
      }

      internal override void Paste()
      {
         mDropDownList.DropDownListElement.TextBox.TextBoxItem.Paste();
      }

      internal override void SelectAll()
      {
         mDropDownList.DropDownListElement.TextBox.TextBoxItem.SelectAll();
      }
   }
}
