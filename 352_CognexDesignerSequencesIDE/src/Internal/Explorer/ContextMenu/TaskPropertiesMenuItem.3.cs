using System.Composition;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Scripting.IDE;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
   /// <summary>
   /// Represents the task properties context menu item.
   /// </summary>
   [Shared]
   [ExportContextMenuEntry(typeof(Cognex.Designer.Sequences.IDE.Properties.Resources), "_TaskMode", null, OrderSet = 1, CategorySet = "1New")]
   public class TaskPropertiesMenuItem : SingleSubjectMenuItem
   {
      /// <summary>
      /// Executes the underlying action of this menu item to the specified subject.
      /// </summary>
      /// <param name="subject">Subject to execute the action to.</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override void InternalExecuteDefault(object subject)
      {
         Task task = subject as Task;

         if (task == null)
         {
            return;
         }

         TaskPropertiesWindow propertiesWindow = new TaskPropertiesWindow();

         // The "as" cast yields null when the task's generator is not a TaskStartGenerator, so the
         // dialog then opens with no generator preset.
         propertiesWindow.TaskGenerator = task.TaskStartGenerator as TaskStartGenerator;
         // Returns null when the dialog is closed without a result, which the comparison below
         // treats like a cancel.
         bool? returnValue = WindowManager.ShowCenteredDialog(propertiesWindow);
         bool isTaskStarter = true;

         // If the Ok results in a new start task, update the task viewmodel.
         if (returnValue == isTaskStarter)
         {
            // Only a true result replaces the task's start generator, so false or null leaves the
            // current setting untouched.
            task.TaskStartGenerator = propertiesWindow.TaskGenerator;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the contextual menu item is visible for the specified subject.
      /// </summary>
      /// <param name="subject">Subject to check.</param>
      /// <returns>True if the menu is visible.</returns>
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override bool InternalGetIsVisible(object subject)
      {
         // Mirrors the null check in InternalExecuteDefault, where a subject that is not a Task is
         // ignored.
         return subject is Task;
      }
   }
}
