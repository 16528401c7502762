/*
 * Routes the HMI editor's clipboard, delete, lock, undo/redo, rename, property and new-page
 * actions through the current document's command queue, so each change is undoable. Most actions
 * first check that the active document is a UIEditor in Design mode and that something is
 * selected, then work on the shared selection from UIHelper.Selection. Copy, Cut and Paste share
 * one clipboard key, so CanPaste reports only data stored by this class's copy path. Paste and
 * delete target the container worked out by GetSelectedOrCurrentContainer, which walks up from the
 * single selected element.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.UI.Utils;
using System.IO;

namespace Cognex.Designer.HMI.IDE.Actions
{
  internal abstract class Edit
  {
    /// <summary>
    /// Clipboard format key, the WPFControl template type name; CanPaste, Paste and CopyObects all
    /// read or write under this one key.
    /// </summary>
    private static readonly string ClipboardId = TemplateType.WPFControl.ToString();
    private static readonly ILogger log = LogManager.GetLogger(typeof (Edit));

    public static bool CanPaste() => Cognex.Designer.IDE.Internal.ClipboardHelper.ContainsData(Edit.ClipboardId);

    public static void Copy()
    {
      // Copy is a no-op outside a Design-mode UIEditor or when nothing is selected.
      if (!Edit.IsSelectedHMI())
        return;
      IElement[] multiple = UIHelper.Selection.Multiple;
      if (multiple == null || multiple.Length < 1)
        return;
      Edit.CopyObects((IEnumerable<IElement>) multiple);
    }

    public static void Cut()
    {
      if (!Edit.IsSelectedHMI())
        return;
      IElement[] multiple = UIHelper.Selection.Multiple;
      if (multiple == null || multiple.Length == 0)
        return;
      // Cut serializes the elements to the clipboard before queuing the DeleteCommand, so the copy
      // is made while the elements still exist.
      Edit.CopyObects((IEnumerable<IElement>) multiple);
      UIHelper.Selection.ClearSelection();
      if (Edit.GetCommandQueue() != null)
        Edit.GetCommandQueue().AppendNewCommand((ICommand) new DeleteCommand((IProjectComponentContainer) Edit.GetSelectedOrCurrentContainer(), multiple));
      UIHelper.Selection.ClearSelection();
    }

    public static void Delete()
    {
      if (!Edit.IsSelectedHMI())
        return;
      IElement[] multiple = UIHelper.Selection.Multiple;
      if (multiple == null || multiple.Length == 0)
        return;
      // The selection is cleared before the delete is queued, so nothing stays selected that is
      // about to be removed.
      UIHelper.Selection.ClearSelection();
      if (Edit.GetCommandQueue() != null)
      {
        IProjectComponentContainer componentContainer = Edit.GetSelectedOrCurrentContainer();
        Edit.GetCommandQueue().AppendNewCommand((ICommand) new DeleteCommand(componentContainer, multiple));
      }
      UIHelper.Selection.ClearSelection();
    }

    public static void Lock() => Edit.Lock(UIHelper.Selection.Multiple);

    /// <summary>
    /// Toggles as a block: if any element is unlocked, all become locked; only when every element
    /// is already locked are all unlocked. For example, {locked, unlocked} becomes {locked,
    /// locked}.
    /// </summary>
    public static void Lock(params IElement[] toLock)
    {
      if (!Edit.IsSelectedHMI() || toLock == null)
        return;
      bool flag = ((IEnumerable<IElement>) toLock).Any<IElement>((Func<IElement, bool>) (p => !p.IsLocked));
      for (int index = 0; index < toLock.Length; ++index)
        toLock[index].IsLocked = flag;
    }

    /// <summary>
    /// Creates a 1024x768 page whose name is made unique against the names of the service's
    /// existing children, adds it, then opens it in an editor. Unlike most actions here, it does
    /// not require a Design-mode UIEditor.
    /// </summary>
    public static void NewPage(string folderPath = "")
    {
      UIService instance = Locator.Current.GetInstance<UIService>();
      Page page = Locator.Current.GetInstance<Page>();
      page.Name = ObjectRegister.GenerateUniqueName(Resources.NewPage, instance.ChildComponents.Select<IProjectComponent, string>((Func<IProjectComponent, string>) (c => c.Name)).ToList<string>(), true);
      page.Width = 1024.0;
      page.Height = 768.0;
      // With folderPath "Screens" and a short name "Page1", DisplayFolder becomes "Screens/Page1".
      // An empty or null path leaves DisplayFolder unset.
      if (!string.IsNullOrEmpty(folderPath))
        page.DisplayFolder = folderPath + Path.AltDirectorySeparatorChar.ToString() + page.Handle.ShortName;
      instance.AddChild((IProjectComponent) page);
      Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent) page, "");
    }

    public static void Paste(Point? destination = null)
    {
      if (!Edit.IsSelectedHMI())
        return;
      // Any failure, including a missing queue or a container lookup that throws, is caught here,
      // logged as a warning and shown to the user as an error box.
      try
      {
        ProjectContent[] clipboard = Cognex.Designer.IDE.Internal.ClipboardHelper.GetClipboard(Edit.ClipboardId);
        if (clipboard == null)
          return;
        // A null destination is passed through unchanged to HmiPasteCommand.
        HmiPasteCommand command = new HmiPasteCommand((IProjectComponentContainer) Edit.GetSelectedOrCurrentContainer(), clipboard, destination);
        if (Edit.GetCommandQueue() != null)
        {
          Edit.GetCommandQueue().AppendNewCommand((ICommand) command);
        }
        else
        {
          Exception ex = new Exception(Resources.CmdQueueNotFoundForCecCmd);
          throw ex;
        }
      }
      catch (Exception ex)
      {
        string message1 = Resources.ErrorPasteCommandException + Edit.ClipboardId;
        string message2 = string.Format(Resources.ErrorGeneratingPasteCommandFor0, (object) Edit.ClipboardId);
        Edit.log.WarnException(message1, ex);
        Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError(message2, Resources.PasteFailed);
      }
    }

    public static void Redo()
    {
      if (!Edit.IsSelectedHMI() || Edit.GetCommandQueue() == null)
        return;
      Edit.GetCommandQueue().Redo();
    }

    public static void Rename(IApplicationComponent component, string newName)
    {
      // Comparison is on the short name, but the command is keyed by the full handle name.
      if (component.Handle.ShortName == newName)
        return;
      SetNameCommand command = new SetNameCommand(component.Handle.Name, newName);
      if (Edit.GetCommandQueue() == null)
        return;
      Edit.GetCommandQueue().AppendNewCommand((ICommand) command);
    }

    public static void Rename(string oldName, string newName)
    {
      // Resolves the component by its registered name, then defers to the component overload.
      IApplicationComponent component = Cognex.Designer.Core.Internal.Host.Register.GetComponent(oldName);
      Edit.Rename(component, newName);
    }

    /// <summary>Edit tags of selected elements.</summary>
    public static void ReplaceTags()
    {
      if (!Edit.IsSelectedHMI())
        return;
      // The element array is handed to the dialog as application components.
      IElement[] multiple = (IElement[]) UIHelper.Selection.Multiple;
      if (multiple == null || multiple.Length == 0)
        return;
      ReplaceTags window = new ReplaceTags();
      window.SelectedElements = (IApplicationComponent[]) multiple;
      WindowManager.ShowDialog2((Window) window);
    }

    /// <summary>
    /// Queues one property change either for an array of components, when every entry has a handle,
    /// or for a single component with a handle; any other subject is ignored. An empty array passes
    /// the All check and still produces a command.
    /// </summary>
    public static void SetValue(object subject, string path, object value)
    {
      Cognex.Designer.Core.IApplicationComponent[] systemComponentArray = subject as Cognex.Designer.Core.IApplicationComponent[];
      if (systemComponentArray != null && systemComponentArray.All<Cognex.Designer.Core.IApplicationComponent>((Func<Cognex.Designer.Core.IApplicationComponent, bool>) (component => component.Handle != null)))
      {
        SetPropertyCommand command = new SetPropertyCommand((object) systemComponentArray, path, value);
        if (Edit.GetCommandQueue() == null)
          return;
        Edit.GetCommandQueue().AppendNewCommand((ICommand) command);
      }
      else
      {
        Cognex.Designer.Core.Handle handle = !(subject is Cognex.Designer.Core.IApplicationComponent applicationComponent) ? (Cognex.Designer.Core.Handle) null : applicationComponent.Handle;
        if (handle == null)
          return;
        SetPropertyCommand command = new SetPropertyCommand(subject, path, value);
        if (Edit.GetCommandQueue() == null)
          return;
        Edit.GetCommandQueue().AppendNewCommand((ICommand) command);
      }
    }

    public static void Undo()
    {
      if (!Edit.IsSelectedHMI() || Edit.GetCommandQueue() == null)
        return;
      Edit.GetCommandQueue().Undo();
    }

    /// <summary>
    /// Shared gate for the selection-based actions: the active document must be the HMI UIEditor
    /// and the environment must be in Design mode.
    /// </summary>
    private static bool IsSelectedHMI() => Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is UIEditor && Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design;

    private static void CopyObects(IEnumerable<IElement> elements)
    {
      List<ProjectContent> projectContentList = new List<ProjectContent>();
      // Each element is converted to ProjectContent with no large-object table, then the whole
      // batch replaces the clipboard entry under ClipboardId.
      foreach (IElement element in elements)
        projectContentList.Add(ProjectContentFactories.ToContent((IProjectComponent) element, (ILargeObjectTable) null, true));
      Cognex.Designer.IDE.Internal.ClipboardHelper.SetClipboard(Edit.ClipboardId, projectContentList.ToArray());
    }

    /// <summary>
    /// With no single selection, the current page is the target. Otherwise it climbs parents past
    /// non-containers and past Groups, so a control inside a Group inside a panel resolves to the
    /// panel. It throws when the climb runs out of parents or ends on an element that is not an
    /// IProjectComponentContainer.
    /// </summary>
    private static IProjectComponentContainer GetSelectedOrCurrentContainer()
    {
      if (UIHelper.Selection.Single == null)
        return UIHelper.Selection.CurrentPage;
      IElement element = UIHelper.Selection.Single;
      while (!element.IsContainer || element is Group)
      {
        if (element.Parent == null)
          throw new Exception("Element not found within current page.");
        element = (IElement) element.Parent;
      }
      IProjectComponentContainer selectedOrCurrentContainer = element as IProjectComponentContainer;
      if (selectedOrCurrentContainer == null)
        throw new Exception("Component: " + element.GetType().Name + " cannot hold children");
      return selectedOrCurrentContainer;
    }

    /// <summary>
    /// Returns null when no document is open, which callers test before queuing.
    /// </summary>
    private static CommandQueue GetCommandQueue() => Locator.Current.GetInstance<IDocumentManager>().CurrentDocument?.Queue;
  }
}
