/*
 * ScriptNode shows a script item in the Explorer, and its default action opens that item in the
 * script editor. Description builds a signature-style label from the model's first script point:
 * GetReturnTypeText supplies the return type, the node's Text supplies the name, and
 * RenderArguments supplies the argument list. Each of these falls back to "void" or an empty
 * string when the model is not a ScriptItem or has no script points.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Scripting.Internal.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using System.Windows.Media;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.Internal.Services;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
	/// <summary>
	/// A node for scripts in an Explorer.
	/// </summary>
	public class ScriptNode : ProjectComponentNode, INodeWithScripts
	{
		/// <inheritdoc />
		public override string DefaultActionName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Resources.Edit; }
		}

		/// <inheritdoc />
		public override string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				var scriptItem = Model as ScriptItem;

				if (scriptItem == null)
				{
					return string.Empty;
				}

				string sArguments = string.Empty;

				// If some of the scripts' and points' arguments are deleted,
				// ScriptPoints could be null. In this case skip the rendering
				// and use the default arguments text.
				if (scriptItem.ScriptPoints == null || scriptItem.ScriptPoints.Length == 0)
				{
					Logger.Debug("Script '" + Text + "' has no script points.");
				}
				else
				{
					// Only the first script point's arguments appear in the label; any later
					// points are ignored.
					sArguments = RenderArguments(scriptItem.ScriptPoints[0].Arguments);
				}

				// The return type, name and arguments fill the label's placeholders in that order,
				// so a change to the order of the arguments here must match the resource string.
				return string.Format(StringTable.ScriptDescriptionLabel, GetReturnTypeText(), Text, sArguments);
			}
		}

		/// <inheritdoc />
		public override ImageSource Icon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Scripting.IDE;component/Resources/Document.g_32x32x32.png"));}
		}

		/// <summary>
		/// Gets the scriptable object.
		/// </summary>
		public IScriptableObject ScriptableObject
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		/// <summary>
		/// Open editor for this node
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EditScript()
		{
			Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(this.Model as IScriptableObject);
		}

		/// <inheritdoc />
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ExecuteDefaultAction()
		{
			this.EditScript();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetReturnTypeText()
		{
			var points = this.Model as ScriptItem;
			// Every missing-data case yields "void", which matches Description falling back to
			// empty arguments for the same model.
			if (points == null || points.ScriptPoints == null || points.ScriptPoints.Length == 0)
			{
				return "void";
			}

			if (points.ScriptPoints[0].ReturnType == null)
			{
				return "void";
			}

#pragma warning disable CS0618
			// A null return type and the void type are checked separately but both print "void",
			// so only real types reach the resolver.
			if (points.ScriptPoints[0].ReturnType == typeof(void))
			{
				return "void";
			}
#pragma warning restore CS0618

			return SystemTypeResolver.TypeToName(points.ScriptPoints[0].ReturnType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string RenderArguments(ArgumentDescriptor[] arguments)
		{
			// The null or empty check is needed because Aggregate with no seed throws on an empty
			// sequence. Two arguments produce two formatted entries with one delimiter between
			// them, and a single argument produces no delimiter.
			return arguments == null || arguments.Length == 0 ? string.Empty :
				   arguments.Select(arg => string.Format(StringTable.ArgumentNameFormat, arg.TypeName, arg.Name))
					   .Aggregate((c, n) => c + StringTable.CommaDelimiter + n);
		}

		// Logger
		private static readonly ILogger Logger = LogManager.GetLogger(typeof(ScriptNode));
	}
}
