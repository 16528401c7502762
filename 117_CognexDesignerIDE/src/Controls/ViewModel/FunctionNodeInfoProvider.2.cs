/*
 * Supplies the browser-tree behaviour for function nodes. When the underlying model changes, it
 * caches the function and refreshes the type, return type and argument text. It offers a
 * find-references menu entry that can run only in design mode, and it builds drag text shaped as a
 * script call. It also decides whether the node is shown under a browser filter. The static
 * constructor loads the shared icon once for all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal.CodeCompletion;

using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Properties;
using Cognex.Designer.Core.CodeCompletion;
using Cognex.Designer.Utils;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.Interfaces;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Interfaces;
using Cognex.Designer.Editor.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Core.Events;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
	public partial class FunctionNodeInfoProvider : ComponentNodeInfoProvider<IFunction>
	{
		protected override void OnModelChanged()
		{
			// The cast gives null when the model is not a function, and the null branch below then
			// clears the cached type state.
			var f = this.InternalModel as IFunction;
			// Reassigning the same function skips both the refresh and the base notification.
			if (f != _model)
			{
				_model = f;
				if (_model == null)
				{
					Type = null;
					ReturnType = null;
					IsReadOnly = false;
				}
				else
				{
					Type = _model.ReturnType;
					ReturnType = _model.ReturnType;
					ArgumentsString = GetArgumentString();
				}
				base.OnModelChanged();
			}
		}
			
		public override ContextMenuEntry[] GetContextMenuItems()
		{
			var list = new List<ContextMenuEntry>();
			if (Browser.CurrentView.IsUIFeatureSupported(UIFeatures.Commands.FindReferences))
				list.Add(new ContextMenuEntry() { Header = Resources._FindReferences, Tooltip = Resources.FindReferences, Command = new Cognex.Designer.UI.Utils.RelayCommand(BrowserComponent_Search, o => Cognex.ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design) });

			return list.ToArray();
		}

		private static void BrowserComponent_Search(object o)
		{
			// Only the first selected node is searched, and an empty array does nothing.
			RegisterTreeNodeViewModel nodes = ((RegisterTreeNodeViewModel[])o).FirstOrDefault();
			if (nodes != null)
			Cognex.Designer.IDE.Internal.Search.Searcher.OpenSearch(nodes.InfoProvider.Component.Handle.Name, true);
		}

		public override string GetDragText()
		{
			var text = string.Empty;
			var args = _model.Arguments;
			for (int i = 0; i < args.Length; i++)
			{
				var argument = args[i];
				text += string.Format(Resources.ScriptCallHelp, argument.Name);
			}
			// TrimEnd strips any commas left after the last formatted argument, so a function with
			// no arguments yields "Function.Name()".
			text = text.TrimEnd(',');

			return "Function." + _model.Handle.Name + "(" + text + ")";
		}

		static FunctionNodeInfoProvider()
		{
			Image = AssemblyResourceLoader.GetImage(new System.Uri(@"Cognex.Designer.IDE\Framework\Views\Editor\Icons\FunctionsView\Function.png", System.UriKind.Relative));
		}

		public override bool Filter(IRegisterBrowserFilter filter)
		{
			// Rejections come before any text match: disabled functions, obsolete ones, and return
			// types that fail either data-type check, with the argument order swapped between the
			// two checks.
			if (!filter.EnableFunctions)
				return false;

			if (this._model.IsObsolete)
				return false;

			if (filter.FilterByToDataType != null && !Cognex.Designer.Core.Internal.TypeHelper.IsTypeCompatible(this._model.ReturnType, filter.FilterByToDataType))
				return false;

			if (filter.FilterByFromDataType != null && !Cognex.Designer.Core.Internal.TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, this._model.ReturnType))
				return false;

			// A name match is enough. Otherwise the displayed return type text is tried, and a
			// null one fails.
			if (Cognex.Designer.Utils.StringUtil.SearchTermMatches(this._model.Handle.Name, filter.FilterText))
				return true;

			var displayedReturnType = this.DisplayedReturnType;
			if (displayedReturnType == null)
				return false;

			return Cognex.Designer.Utils.StringUtil.SearchTermMatches(displayedReturnType, filter.FilterText);
		}
	}
}
