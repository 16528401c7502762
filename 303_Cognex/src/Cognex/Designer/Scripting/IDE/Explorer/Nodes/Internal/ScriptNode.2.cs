using System;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using System.Windows.Media;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
	/// <summary>
	/// Represents an function in system scripts which user could edit via script IDE
	/// </summary>
	public class ScriptNode : ProjectComponentNode, INodeWithScripts
	{
		private static readonly Diagnostics.Logging.ILogger Log = Diagnostics.Logging.LogManager.GetLogger(typeof(ScriptNode));

		/// <inheritdoc />
		public override string DefaultActionName => Properties.Resources.Edit;

		/// <summary>
		/// A description of the function: its return type, name and arguments.
		/// </summary>
		public override string Description
		{
			// For a node named Run with one int argument count, this gives "System.Int32
			// Run(int count)".
			get
			{
				var model = Model as ScriptItem;

				// A node without a ScriptItem model shows a fixed placeholder instead of a
				// signature.
				if (model == null)
				{
					return "Unavailable.";
				}

				var parameters = string.Empty;

				// With no script points the signature has no arguments; only the node text is
				// logged.
				if (model.ScriptPoints == null || model.ScriptPoints.Length == 0)
				{
					Log.Debug($" {this.Text} Model: ");
				}
				else
				{
					// Only the first script point supplies the argument list.
					parameters = ParamsToString(model.ScriptPoints[0].Arguments);
				}

				return $"{ GetReturnTypeName() } { this.Text }({ parameters })";
			}
		}

		private string GetReturnTypeName()
		{
			var model = Model as ScriptItem;

			// A missing model or missing script points both show as void.
			if (model?.ScriptPoints == null || model.ScriptPoints.Length == 0)
			{
				return "System.Void";
			}

			var returnType = model.ScriptPoints[0].ReturnType;
			// A null return type is shown as void, the same as an explicit void.
			if (returnType == null || returnType == typeof(void))
			{
				return "System.Void";
			}

			return SystemTypeResolver.TypeToName(returnType);
		}

		private static string ParamsToString(ArgumentDescriptor[] args)
		{
			if (args == null || args.Length == 0)
			{
				return string.Empty;
			}

			// Aggregate without a seed would throw on an empty sequence; the check above prevents
			// that.
			var result = args.Select(arg => $"{arg.TypeName} {arg.Name}").Aggregate((c, n) => c + ", " + n);
			return result;
		}

		/// <inheritdoc />
		public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("/Scripting;component/Resources/scripting.ico", UriKind.Relative));

		/// <summary>
		/// expose scriptable object
		/// </summary>
		public IScriptableObject ScriptableObject => null;

		/// <summary>
		/// Edit qme code action
		/// </summary>
		public void EditScript()
		{
			// The three -1 values are passed as they stand.
			Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(Model, "Scripting.ViewSource", -1, -1, -1);
		}

		/// <inheritdoc />
		public override void ExecuteDefaultAction()
		{
			this.EditScript();
		}
	}
}
