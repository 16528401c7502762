using System;
using System.Collections.Generic;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.Internal.Subjects;
using Cognex.Designer.Scripting.Internal.Subjects.Implementation;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
	/// <summary>
	/// A node representing a list of services.
	/// </summary>
	public class ScriptingServiceCategoryNode : ServiceCategoryNode
	{
		/// <summary>
		/// Sort position of this category among the explorer categories; the value is fixed for
		/// every instance.
		/// </summary>
		public override int Index
		{
			get { return 2; }
		}

		public override string Description
		{
			get { return ScriptingResources.Scripts_Description; }
		}

		public override ImageSource Icon
		{
			get
			{
				return (ImageSource) AssemblyResourceLoader.GetImage(
					"Cognex.Designer.Scripting.IDE;component/Internal/Images/JavaLang-32x32.png", "Cognex.Designer.Scripting.IDE");
			}
		}

		public override string HelpTopic
		{
			get { return ScriptingResources.ScriptNode_HelpTopic; }
		}

		/// <summary>
		/// Registers model and view model types. The view model will be used to display a node for the model.
		/// Any view model must implement IViewModel and have a parameterless constructor.
		/// </summary>
		/// <param name="modelType">The type of the service to display.</param>
		/// <param name="viewModelType">The view model type.</param>
		/// <see cref="IViewModel"/>
		public static void RegisterModelAndViewModel(Type modelType, Type viewModelType)
		{
			// Dictionary.Add throws ArgumentException if the model type is already registered, so
			// each model type may be registered only once.
			ViewModelMap.Add(modelType, viewModelType);
		}

		/// <summary>
		/// Shared by all instances and filled only through RegisterModelAndViewModel; it is not
		/// synchronized, so registration is expected before nodes are built.
		/// </summary>
		private static readonly Dictionary<Type, Type> ViewModelMap;


		static ScriptingServiceCategoryNode()
		{
			ViewModelMap = new Dictionary<Type, Type>();
		}

		/// <summary>
		/// Throws InvalidCastException if the subject is not a ScriptContainer.
		/// </summary>
		protected override IBaseNode CreateNode(object subject)
		{
			var scriptContainer = (ScriptContainer)subject;
			// Lookup uses the exact runtime type, so a subclass of a registered model type is not
			// matched unless it is registered itself.
			Type viewModelType = GetViewModelType(scriptContainer.GetType());
			// Requires a public parameterless constructor; otherwise Activator throws
			// MissingMethodException.
			object viewModelObject = Activator.CreateInstance(viewModelType);
			IViewModel viewModel = viewModelObject as IViewModel;

			if (viewModel == null)
			{
				throw new Exception(viewModelObject.GetType() + ScriptingResources.ScriptingServiceCategoryNode_ViewModelException2);
			}

			// Set model.
			viewModel.SetModel(scriptContainer);

			var node = viewModel as IBaseNode;
			if (node == null)
			{
				throw new Exception(viewModel.GetType()
													 + ScriptingResources.ScriptingServiceCategoryNode_ViewModelException4);
			}

			return node;
		}

		private Type GetViewModelType(Type modelType)
		{
			// Throws KeyNotFoundException for an unregistered model type.
			return ViewModelMap[modelType];
		}
	}

}
