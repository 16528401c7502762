/*
 * Supplies menu commands and tool-category descriptors to the designer IDE through MEF exports.
 * SequenceAction is the shared base for the Delete, Execute and Toggle Grid commands. It enables
 * them only in run mode while a SequenceEditor is the current document, and shows them whenever
 * that editor is current. Each derived command sets its menu path, label, image, shortcut and
 * position in its constructor, then forwards execution to a static Edit member. The four category
 * providers each return a fixed name, image path and sort order, and build their icon on demand.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Sequences.IDE.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Properties;
using System;
using System.Composition;
using System.Windows.Input;
using System.Windows.Media;
namespace Cognex.Designer.Sequences.IDE.Internal.Actions
{
	internal abstract partial class SequenceAction : MenuActionBase
	{
		/// <summary>
		/// Read on every CanExecute call rather than cached, so the enabled state follows the
		/// current IDE mode.
		/// </summary>
		private readonly IDevEnvModeProvider _modeProvider;

		private readonly IDocumentManager _documentManager;

		/// <summary>
		/// Both conditions are required: in run mode with some other document open this returns
		/// false, and outside run mode it returns false whatever document is current.
		/// </summary>
		protected override bool CanExecute(object obj)
		{
			if (_modeProvider.Mode == DevEnvMode.RunMode)
			{
				return _documentManager.CurrentDocument is SequenceEditor;
			}
			return false;
		}

		/// <summary>
		/// Ignores sender and arguments and only recomputes visibility from the document that is
		/// current at that moment.
		/// </summary>
		private void OnCurrentDocumentChanged(object sender, EventArgs e)
		{
			UpdateVisibility();
		}

		/// <summary>
		/// Visibility depends only on the document type, not the mode, so outside run mode the item
		/// can be visible but disabled.
		/// </summary>
		private void UpdateVisibility()
		{
			base.IsVisible = _documentManager.CurrentDocument is SequenceEditor;
		}
	}
}
namespace Cognex.Designer.Sequences.IDE.Internal.Actions.SequenceEdit
{
	[Export(typeof(IMenuAction))]
	internal class DeleteAction : SequenceAction
	{
		[ImportingConstructor]
		public DeleteAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
			: base(modeProvider, documentManager)
		{
			base.DisplayName = Resources._Delete;
			base.Path = Internal.Properties.Resources.DATA_OBJECT_OPERATIONS_PATH;
			base.ToolTip = Resources.Delete;
			// Binds the Delete key to this action in addition to the menu entry.
			base.KeyGesture = new KeyGesture(Key.Delete);
			base.Image = AssemblyResourceLoader.GetImage(new Uri(Internal.Properties.Resources.DELETE_IMAGE));
			base.Position = 2.1;
			base.ActionType = ActionType.DestructiveMenuEntry;
		}

		protected override void OnExecute(object obj)
		{
			// The obj argument is not used; which items are removed is left entirely to
			// Edit.Delete.
			Edit.Delete();
		}
	}
	[Export(typeof(IMenuAction))]
	internal class ExecuteAction : SequenceAction
	{
		[ImportingConstructor]
		public ExecuteAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
			: base(modeProvider, documentManager)
		{
			base.DisplayName = Resources.E_xecute;
			base.Path = Internal.Properties.Resources.DATA_OBJECT_OPERATIONS_PATH;
			base.ToolTip = Resources.Execute;
			// F6 is the shortcut for running the selected sequence.
			base.KeyGesture = new KeyGesture(Key.F6);
			base.ActionType = ActionType.DestructiveMenuEntry;
			base.Image = AssemblyResourceLoader.GetImage(new Uri(Internal.Properties.Resources.EXECUTE_IMAGE));
			base.Position = 2.1;
		}

		protected override void OnExecute(object obj)
		{
			// As with Delete, obj is ignored and the work is delegated to Edit.
			Edit.RunSelectedSequence();
		}
	}
	[Export(typeof(IMenuAction))]
	internal class SequencePlaceHolder : MenuActionBase
	{
		public SequencePlaceHolder()
		{
			base.Path = Internal.Properties.Resources.PLACEHOLDER_PATH;
			base.DisplayName = Resources._Sequence;
			base.ActionType = ActionType.ConstructiveMenuEntry;
			base.Position = 0.5;
			// The placeholder is hidden, always executable and does nothing when run, so it only
			// contributes a path, label, type and position to the menu.
			base.IsVisible = false;
		}

		protected override void OnExecute(object obj)
		{
		}

		protected override bool CanExecute(object obj)
		{
			return true;
		}
	}
	[Export(typeof(IMenuAction))]
	internal class ToggleGridAction : SequenceAction
	{
		[ImportingConstructor]
		public ToggleGridAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
			: base(modeProvider, documentManager)
		{
			base.DisplayName = Resources._ToggleGrid;
			base.Path = Internal.Properties.Resources.VIEW_PATH;
			base.ToolTip = Resources._ToggleGrid;
			base.Image = AssemblyResourceLoader.GetImage(new Uri(Internal.Properties.Resources.TOGGLE_GRID_IMAGE));
			base.Position = 2.2;
			// ToggleGridAction sits under the view path rather than the data-object path used by
			// Delete and Execute.
			base.ActionType = ActionType.SeldomlyUsed;
		}

		protected override void OnExecute(object obj)
		{
			// Edit.ToggleGrid holds whatever grid state there is; this action stores none of its
			// own.
			Edit.ToggleGrid();
		}
	}
}
namespace Cognex.Designer.Sequences.IDE.Internal.Actions.Project
{
	[Export(typeof(IMenuAction))]
	public class NewTaskAction : MenuActionBase
	{
		private readonly IDevEnvModeProvider _modeProvider;

		[ImportingConstructor]
		public NewTaskAction(IDevEnvModeProvider modeProvider)
		{
			_modeProvider = modeProvider;
			base.DisplayName = Resources.NewTask;
			base.Path = Internal.Properties.Resources.NEW_MENU_PATH;
			base.Position = 0.2;
			base.Image = AssemblyResourceLoader.GetImage(Internal.Properties.Resources.NEW_TASK_IMAGE, 16);
			base.ActionType = ActionType.ConstructiveMenuEntry;
			// Inserts a menu separator after this entry.
			base.PutSeparatorAfterItem = true;
		}

		protected override void OnExecute(object obj)
		{
			Edit.NewTask();
		}

		protected override bool CanExecute(object obj)
		{
			// Only the mode is checked, so unlike SequenceAction this is available whether or not
			// a sequence document is open.
			return _modeProvider.Mode == DevEnvMode.RunMode;
		}
	}
}
namespace Cognex.Designer.Sequences.IDE.Init
{
	[Export(typeof(ICategoryInfoProvider))]
	public class DatabaseCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
	{
		/// <summary>
		/// Stored and returned as given, with no validation; null is accepted.
		/// </summary>
		private object _subject;

		public ImageSource GetIcon()
		{
			// A new Uri is built on each call, so an image path that is not a valid absolute URI
			// makes this throw UriFormatException.
			return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath));
		}

		public object Subject
		{
			get
			{
				return _subject;
			}
			set
			{
				_subject = value;
			}
		}

		/// <summary>
		/// Overlays are not supported by any of the four providers.
		/// </summary>
		public bool IsOverlaySupported => false;

		public string CategoryName => Internal.Properties.Resources.DATABASE_CATEGORY_NAME;

		public string CategoryImagePath => Internal.Properties.Resources.DATABASE_CATEGORY_IMAGE;

		/// <summary>
		/// Sort key for this category. The providers here use 3, 5, 6 and 7, so Structure (6) is
		/// placed between Math (5) and Script (7).
		/// </summary>
		public byte OrderNumber => 3;
	}
	[Export(typeof(ICategoryInfoProvider))]
	public class MathCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
	{
		private object _subject;

		public ImageSource GetIcon()
		{
			// Same on-demand icon construction as the database provider, using the math image
			// path.
			return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath));
		}

		public object Subject
		{
			get
			{
				return _subject;
			}
			set
			{
				_subject = value;
			}
		}

		public bool IsOverlaySupported => false;

		public string CategoryName => Internal.Properties.Resources.MATH_CATEGORY_NAME;

		public string CategoryImagePath => Internal.Properties.Resources.MATH_CATEGORY_IMAGE;

		/// <summary>
		/// Order 5 places Math after Database (3) and before Structure (6).
		/// </summary>
		public byte OrderNumber => 5;
	}
	[Export(typeof(ICategoryInfoProvider))]
	public class ScriptCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
	{
		private object _subject;

		public ImageSource GetIcon()
		{
			// Builds the icon from the script image path on each call.
			return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath));
		}

		public object Subject
		{
			get
			{
				return _subject;
			}
			set
			{
				_subject = value;
			}
		}

		public bool IsOverlaySupported => false;

		public string CategoryName => Internal.Properties.Resources.SCRIPT_CATEGORY_NAME;

		public string CategoryImagePath => Internal.Properties.Resources.SCRIPT_CATEGORY_IMAGE;

		/// <summary>
		/// 7 is the highest order number among these providers.
		/// </summary>
		public byte OrderNumber => 7;
	}
	[Export(typeof(ICategoryInfoProvider))]
	public class StructureCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
	{
		private object _subject;

		public ImageSource GetIcon()
		{
			return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath));
		}

		public object Subject
		{
			get
			{
				return _subject;
			}
			set
			{
				_subject = value;
			}
		}

		public bool IsOverlaySupported => false;

		public string CategoryName => Internal.Properties.Resources.STRUCTURE_CATEGORY_NAME;

		public string CategoryImagePath => Internal.Properties.Resources.STRUCTURE_CATEGORY_IMAGE;

		/// <summary>
		/// Order 6 sits between Math (5) and Script (7).
		/// </summary>
		public byte OrderNumber => 6;
	}
}
