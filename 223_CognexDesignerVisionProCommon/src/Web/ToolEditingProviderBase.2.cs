/*
 * Lets a subclass edit one kind of vision tool through an interface that accepts any ICogTool.
 * Apply and GetImageAndGraphic check that the tool is non-null and of type T, cast it, and pass it
 * to the matching abstract Internal method. SupportedType reports T.
 */
using System;
using System.Collections.Generic;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Common.Web
{
	public abstract class ToolEditingProviderBase<T> : IToolEditingProvider where T : ICogTool
	{
		private readonly Type toolType = typeof(T);

		public Type SupportedType
		{
			get { return this.toolType; }
		}

		public abstract string[] EditableProperties { get; }

		public void Apply(ICogTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
		{
			var toolTyped = ValidateToolType<T>(tool);
			InternalApply(toolTyped, property, graphic);
		}

		public void GetImageAndGraphic(ICogTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic)
		{
			var toolTyped = ValidateToolType<T>(tool);
			InternalGetImageAndGraphic(toolTyped, property, out image, out graphic);
		}

		protected abstract void InternalApply(T tool, string property, IEnumerable<ICogGraphicInteractive> graphic);
		
		protected abstract void InternalGetImageAndGraphic(T tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic);

		private static TTool ValidateToolType<TTool>(ICogTool tool) where TTool : ICogTool
		{
			// This check must come first: a null tool would fail the type test, and the error
			// message would then throw NullReferenceException on GetType.
			if (tool == null)
			{
				throw new ArgumentNullException("tool");
			}

			// The is test also accepts subclasses of TTool.
			if (!(tool is TTool))
			{
				throw new ArgumentException("Expected tool of type '" + typeof(TTool).FullName + "', but was: '" + (tool).GetType().FullName, "tool");
			}

			return (TTool)tool;
		}
	}
}
