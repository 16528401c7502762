/*
 * Opens the API reference index page from a documentation folder next to the assembly that holds
 * HelpSystem, and shows an error box when that page cannot be opened.
 */
using System.Composition;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.MainMenu;
using System.IO;
using Cognex.Designer.VisionPro.IDE.Properties;
using System.Diagnostics;
using Cognex.Designer.VisionPro.IDE.Exports.Internal;
using System.Reflection;
using System.ComponentModel;
namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Help
{
	[Export(typeof(IMenuAction))]
	partial class ApiAction : MenuActionBase
	{
		readonly string indexHtml;


		public ApiAction()
		{
			indexHtml = ApiActionPath;

			DisplayName = Resources.CognexDesignerAPI_Reference;
			Path = ApiActionPath;
			Position = 0.2;
			ActionType = ActionType.WebNavigation;

		}

		protected override bool CanExecute(object obj)
		{
			return true;
		}

		protected override void OnExecute(object obj)
		{

			try
			{
				var fileName = typeof(HelpSystem).Assembly.Location;
				// System.IO.Path is written out in full because Path alone would bind to the
				// inherited Path property.
				var currentPath = System.IO.Path.GetDirectoryName(fileName);

				// GetDirectoryName gives null for a root or null path; with an empty string,
				// Combine yields a path relative to the working directory.
				if( currentPath==null )
				{
					currentPath  = "";
				}
				var fullPath = System.IO.Path.Combine(currentPath, APIReferenceDocumentationSubFolder, indexHtml);
				Process.Start(fullPath);
			}
			catch (FileNotFoundException fileNotFoundException)
			{
				MessageBoxHelper.ShowError(string.Format(Resources.ErrorNavigatingTo0, fileNotFoundException.FileName), Resources.Error);

			}
			catch (Win32Exception)
			{
				MessageBoxHelper.ShowError(string.Format(Resources.ErrorNavigatingTo0, indexHtml), Resources.Error);
			}
		}

	}
}
