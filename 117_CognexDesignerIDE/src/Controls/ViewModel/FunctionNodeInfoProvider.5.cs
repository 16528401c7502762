/*
 * Supplies register-browser node data for an IFunction. When the model changes, it caches the
 * function as Component and derives its type, return type and a "name:type" argument string. It
 * also builds drag text of the form "#Function:Name=...;Params=...;" and offers one Find
 * References menu entry that opens a search on the function name. Filter decides whether the node
 * is shown. Filter and GetDragText read Component without null checks, so they need a model to
 * have been set.
 */
using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.Controls.Framework.Services.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Explorer;
using Cognex.Designer.IDE.Commands;
using Cognex.Designer.IDE.DocumentWindows;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Docking;
using Cognex.Designer.IDE.Internal.Documents;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.IDE.Internal.Search.Criteria;
using Cognex.Designer.IDE.Internal.Search.Internal;
using Cognex.Designer.IDE.Internal.Utility.Extensions;
using Cognex.Designer.IDE.Resources.Glyphs;
using Cognex.Designer.Implementation;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.UI.Utils.CodeEditorControl;
using Cognex.Designer.Utils;
using Cognex.Documentation;
using Cognex.ServiceLocator;
using Cognex.Utils.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cognex.Designer.IDE.Controls.View;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
	public class FunctionNodeInfoProvider : ComponentNodeInfoProvider<IFunction>
	{
		/// <summary>
		/// Loaded once in the static constructor and shared by every instance.
		/// </summary>
		private static readonly ImageSource FunctionIcon;

		static FunctionNodeInfoProvider()
		{
			FunctionIcon = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Resources/Glyphs/Function.png"));
		}

		protected override void OnModelChanged()
		{
			IFunction function = base.InternalModel as IFunction;

			// Setting the same function again does nothing, so base.OnModelChanged runs only on an
			// actual change.
			if (function != Component)
			{
				Component = function;

				if (Component != null)
				{
					//Type
					Type = Component.ReturnType;

					ReturnType = Component.ReturnType;

					// Argument String - e.g. (strText)
					ArgumentsString = BuildArgsString();
				}
				else
				{
					Type = null;
					ReturnType = null;
					IsReadOnly = false;
				}

				base.OnModelChanged();
			}
		}

		public override ContextMenuEntry[] GetContextMenuItems()
		{
			return new[]
				{
					new ContextMenuEntry
						{
							Header = Cognex.Designer.IDE.Properties.Resources._FindReferences,
							Tooltip = Cognex.Designer.IDE.Properties.Resources.FindReferences,
							Command = new RelayCommand(FindReferencesMenu, o => Locator.Current.GetInstance<IDevEnvModeProvider>(null).Mode != DevEnvMode.Running)
						}
				};
		}

		public override string GetDragText()
		{
			string args = String.Empty;

			// need to add args.
			ArgumentDescriptor[] arguments = Component.Arguments;
			for (int i = 0; i < arguments.Length; i++)
			{
				ArgumentDescriptor arg = arguments[i];

				args += String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}, ", arg.Name);

			}

			// trim off the last space and comma (if any)
			char[] trimChars = ", ".ToCharArray();
			// TrimEnd strips any trailing commas and spaces. For example, arguments a and b give
			// "a, b, " and then "a, b". With no arguments, Params is left empty.
			args = args.TrimEnd(trimChars);

			return "#Function:Name=" + Component.Handle.Name + ";Params=" + args + ";";
		}
		private string BuildArgsString()
		{
			string s = String.Empty;

			ArgumentDescriptor[] arguments = Component.Arguments;
			for (int i = 0; i < arguments.Length; i++)
			{
				ArgumentDescriptor arg = arguments[i];
				// Each entry ends in a comma, so arguments x of Int32 and y of String give
				// "x:Int32,y:String," before the trim.
				s += String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}:{1},", arg.Name, arg.TypeName);
			}

			// trim off the last space and comma (if any)
			char[] trimChars = ", ".ToCharArray();
			return s.TrimEnd(trimChars);
		}

		private static void FindReferencesMenu(object o)
		{
			// The command parameter is cast to an array of tree node view models. Only the first
			// node is used, and an empty array does nothing.
			var func = ((RegisterTreeNodeViewModel[])o).FirstOrDefault();
			if (func != null)
			{
				var res = func.InfoProvider.Component.Handle.Name;
				Searcher.OpenSearch(res, true);
			}
		}

		public override bool Filter(IRegisterBrowserFilter filter)
		{
			if (filter.EnableFunctions == false)
			{
				// this can happen if all the filter conditions are pointing at the Function tree node, so don't populate
				return false;
			}

			if (this.Component.IsObsolete)
			{
				return false;
			}

			// The function's return type must be compatible with the target type. The next check
			// tests the other direction, from the source type to the return type.
			if (filter.FilterByToDataType != null && !Cognex.Designer.Core.Internal.TypeHelper.IsTypeCompatible(this.Component.ReturnType, filter.FilterByToDataType))
			{
				return false;
			}

			if (filter.FilterByFromDataType != null && !Cognex.Designer.Core.Internal.TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, this.Component.ReturnType))
			{
				return false;
			}

			// A name match passes the filter. Otherwise the displayed return type is matched
			// against the filter text, and a null displayed return type fails.
			if (StringUtil.SearchTermMatches(this.Component.Handle.Name, filter.FilterText))
			{
				return true;
			}

			if (DisplayedReturnType == null)
			{
				return false;
			}

			return StringUtil.SearchTermMatches(DisplayedReturnType, filter.FilterText);
		}
	}
}
