/*
 * Adds a context-menu command, visible only for Task subjects, that opens a modal properties
 * window seeded with the task's current start generator. If the user confirms, it replaces that
 * generator with the one from the selected trigger.
 */
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources;
     [Shared]
     [ExportContextMenuEntry(typeof (Resources), "_TaskTrigger", null, OrderSet = 1.0, CategorySet = "1New")]
     public class TaskPropertiesMenuItem : SingleSubjectMenuItem
     {
          [MethodImpl(MethodImplOptions.NoInlining)]
          protected override void InternalExecuteDefault(object subject)
          {
               // A non-Task or null subject becomes null here, so the command quietly does
               // nothing.
               var task = (subject as Task);

               if (task == null)
               {
                    return;
               }

               var window = new TaskPropertiesWindow(task.TaskStartGenerator);

               bool? dialogResult = window.ShowCenteredDialog();

               // Cancel or close returns false or null; only an explicit true commits, otherwise
               // the task keeps its existing generator.
               if (dialogResult != true)
               {
                    return;
               }

               task.TaskStartGenerator = window.ViewModel.SelectedTaskTrigger.TriggerGenerator;
          }

          [MethodImpl(MethodImplOptions.NoInlining)]
          protected override bool InternalGetIsVisible(object subject)
          {
               // Uses the same Task test as execution, so the entry appears only where it can act.
               return subject is Task;
          }
     }
}
