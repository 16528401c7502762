using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// The WPF edit controls of component types (no part held it; ComponentEditorWindow asks it): a type's editor
	/// is the first EditorAttribute of the type (or its bases) whose editor is a System.Windows.Controls.Control;
	/// the editor type found for each component type is kept, and each call makes a new control of it.
	/// </summary>
	internal static class ToolEditorsCache
	{
		private static readonly Dictionary<Type, Type> _editorTypes = new Dictionary<Type, Type>();

		/// <summary>
		/// A new WPF edit control for the component type, or null when the type names none.
		/// </summary>
		public static System.Windows.Controls.Control GetWpfEditor(Type componentType)
		{
			if (componentType == null)
			{
				throw new ArgumentNullException("componentType");
			}

			Type editorType;
			lock (_editorTypes)
			{
				if (!_editorTypes.TryGetValue(componentType, out editorType))
				{
					editorType = FindEditorType(componentType);
					_editorTypes.Add(componentType, editorType);
				}
			}

			return editorType == null ? null : (System.Windows.Controls.Control)Activator.CreateInstance(editorType);
		}

		private static Type FindEditorType(Type componentType)
		{
			foreach (EditorAttribute attribute in componentType.GetCustomAttributes(typeof(EditorAttribute), true))
			{
				Type editorType = Type.GetType(attribute.EditorTypeName);
				if (editorType != null && typeof(System.Windows.Controls.Control).IsAssignableFrom(editorType))
				{
					return editorType;
				}
			}
			return null;
		}
	}
}
