/*
 * Supplies the explorer tree nodes for scripts. A shared category node, exported as a dev service,
 * turns each script container subject into a child node: it looks up the view-model type
 * registered for the container's exact runtime type, resolves that type from the service locator
 * and hands it the model. Script nodes show a signature built from their first script point and
 * open the script editor as their default action. The two subclasses fix whether a node can be
 * renamed or deleted. Registration must happen before the category builds nodes, and Reset empties
 * the shared map.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.ServiceLocator;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    using Resources = Cognex.Designer.Scripting.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	[Export(typeof(IDevService))]
	[Shared]
	public class ScriptingServiceCategoryNode : ServiceCategoryNode, IDevService
	{
		[ImportingConstructor]
		public ScriptingServiceCategoryNode(IDevEnvModeProvider modeProvider, IRegister register)
			: base(Resources.Scripting, modeProvider, register)
		{
		}

		public override int Index { get { return 5; } }
		// as the copy ScriptingServiceCategoryNode.7.cs has it: nothing is added to the scripting category itself
		public override void AddNewItemToParent(string pathToFolder = null) => throw new NotSupportedException();
		public override string Description
		{
			get { return Resources.ViewConfigureSystemScripts; }
		}

		public override System.Windows.Media.ImageSource Icon
		{
			get { return AssemblyResourceLoader.GetImage(new Uri(Resources.Scripting)); }
		}

		public override string HelpTopic
		{
			get
			{
				return Resources.Scripting;
			}
		}

		/// <summary>
		/// Dictionary.Add throws ArgumentException if the model type is already registered, so each
		/// model type maps to one view-model type until Reset clears the map.
		/// </summary>
		public static void RegisterModelAndViewModel(Type modelType, Type viewModelType)
		{
			viewModelMap.Add(modelType, viewModelType);
		}

		public static void Reset()
		{
			viewModelMap.Clear();
		}

		/// <summary>
		/// Each step can throw: the cast fails for a subject that is not a ScriptContainer,
		/// GetVmType throws KeyNotFoundException for an unregistered type, and the resolved view
		/// model must derive from ProjectComponentNode as well as implement IViewModel and
		/// IBaseNode.
		/// </summary>
		protected override IBaseNode CreateNode(Object subject)
		{
			ScriptContainer model = (ScriptContainer) subject;
			Type type = GetVmType(model.GetType());

			Object instance = Locator.Current.GetInstance(type, null);

			IViewModel vm = instance as IViewModel;
			if (vm == null)
			{
				throw new Exception(instance.GetType() + " does not implement IViewModel ");
			}
			
			((ProjectComponentNode)vm).SetModel(model); // 117's IViewModel names no SetModel; ProjectComponentNode holds it
			// The model is set before this check, so a view model that fails it has already
			// received the model.
			if(!(vm is IBaseNode))
				throw new Exception(vm.GetType() + " does not implement IBaseNode ");
			
			return vm as IBaseNode;
		}


		/// <summary>
		/// Matches the exact runtime type only, so a subclass of a registered model type is not
		/// found.
		/// </summary>
		private Type GetVmType(Type modelType)
		{
			return viewModelMap[modelType];
		}

		/// <summary>
		/// Static, so registrations are shared by every instance and outlive any one category node.
		/// </summary>
		private static Dictionary<Type, Type> viewModelMap = new Dictionary<Type, Type>();
	}

	public class ScriptNode : ProjectComponentNode, INodeWithScripts
	{
		public override string DefaultActionName
		{
			get
			{
				return Resources.Edit;
			}
		}

		public override string Description
		{
			get
			{
				ScriptItem Script = Model as ScriptItem;
				string ArgList = "";
				
				if (Script != null)
				{
					if (Script.ScriptPoints != null && Script.ScriptPoints.Length != 0)
					{
						ArgList = GetArgumentList(Script.ScriptPoints[0].Arguments);
					}
					else
					{
						// A script item with no script points still gets a signature, with an
						// empty argument list and no return type.
						logger.Debug("Description: " + this.Text + ".");
					}
				}
				else
				{
					return "Script";
				}
				// Builds a signature from the first script point, e.g. return int, name Run, args
				// (int a, string b) gives "int Run (int a, string b)"; the return name carries
				// its own trailing space.
				return String.Format("{0}{1} ({2})", DataType_GetName(), this.Text, ArgList);
			}
		}

		public override System.Windows.Media.ImageSource Icon
		{
			get { return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Scripting.IDE;component/Resources/Script16.png", UriKind.Relative)); }
		}

		public IScriptableObject ScriptableObject
		{
			get { return null; }
		}

		public void EditScript()
		{
			Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(Model as IScriptableObject, "CommandLineEdit", -1, -1, -1);
		}

		public override void ExecuteDefaultAction()
		{
			EditScript();
		}

		/// <summary>
		/// Returns the type name plus a trailing space. It returns empty when there is no script
		/// item, no script point, or a null or void return type, so a void Run with no arguments
		/// reads "Run ()".
		/// </summary>
		private String DataType_GetName()
		{
			ScriptItem Script = Model as ScriptItem;
			if (Script != null)
			{
				if (Script.ScriptPoints != null && Script.ScriptPoints.Length != 0)
				{
					if(Script.ScriptPoints[0].ReturnType == null)
						return "";
					if (Script.ScriptPoints[0].ReturnType == typeof(void))
					{
						return "";
					}
					else
					{
						return SystemTypeResolver.TypeToName(Script.ScriptPoints[0].ReturnType) + " ";
					}
				}
				else
				{
					return "";
				}
			}
			else
			{
				return "";
			}
		}
		private static String GetArgumentList(ArgumentDescriptor[] args)
		{
			// This guard is needed because Aggregate without a seed throws on an empty sequence.
			if (args == null || args.Length == 0)
				return String.Empty;
			// Joins "type name" pairs with commas, e.g. arguments int a and string b give "int a,
			// string b".
			return  args.Select(arg => String.Format("{0} {1}", arg.TypeName, arg.Name)).Aggregate((c, n) => c + ", " + n);
		}
		// created through the locator: the services come from it too
		public ScriptNode() : base(Locator.Current.GetInstance<IDevEnvModeProvider>(), Locator.Current.GetInstance<IRegister>())
		{
		}

		public ScriptNode(ScriptItem script, Type parentType, IDevEnvModeProvider modeProvider, IRegister register) : base(modeProvider, register) 
		{
			// as the copy ScriptNode.cs has it: the script is the subject, and the parent category's type is compatible
			Subject = script;
			AddCompatibleType(parentType);
		}

		/// <summary>
		/// Sets the shared logger before any instance's Description can use it.
		/// </summary>
		static ScriptNode()
		{
			logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(ScriptNode));
		}

		private static readonly ILogger logger;
	}

	/// <summary>
	/// Fixes the compatible parent type to the data-change category and turns off renaming.
	/// </summary>
	public class DataChangeScriptNode : ScriptNode
	{
		// the constructor DataChangeCategoryScriptNode.CreateNode calls
		public DataChangeScriptNode(DataChangeScriptItem script, IDevEnvModeProvider modeProvider, IRegister register)
			: base(script, typeof(DataChangeCategoryScriptNode), modeProvider, register)
		{
		}

		public override bool CanRename { get { return false; } }
		public override bool ShowRename { get { return false; } }
	}

	/// <summary>
	/// Like the data-change node it cannot be renamed, and it also refuses deletion.
	/// </summary>
	public class ApplicationScriptNode : ScriptNode
	{
		public ApplicationScriptNode(ScriptItem script, Type parentType, IDevEnvModeProvider modeProvider, IRegister register)
			: base(script, parentType, modeProvider, register)
		{
	 
		}
		public override bool CanRename { get { return false; } }
		public override bool ShowRename { get { return false; } }

		public override Boolean CanDelete()
		{
			return false;
		}
	}
}
