/*
 * Checks components that carry bindings and finds tags their binding expressions use, and is
 * exported as an ISystemSearcher. For errors, it reports each disconnected binding as an error and
 * each reference to an obsolete tag as a warning. For searching, it collects tag references from
 * every binding expression that match a regex. These are then filtered through the base class's
 * CheckReference using the UseReferenceSearch flag. Components that are not IBindableObject get
 * empty arrays from both entry points.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Text.RegularExpressions;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Internal.Search
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
	[Export(typeof (ISystemSearcher))]
	internal class BindingSearch : ComponentReferenceSearcher<IApplicationComponent>
	{
		public override ErrorInformation[] FindErrors(IApplicationComponent component)
		{
			// A non-bindable component gets an empty array, not null.
			return !(component is IBindableObject bindableObject) ? new ErrorInformation[0] : BindingSearch.GetErrors(bindableObject);
		}

		public override TagSearchReference[] FindWithFilter(
		  IApplicationComponent component,
		  Regex filter)
		{
			return !(component is IBindableObject bindableObject) ? new TagSearchReference[0] : BindingSearch.FindWithFilter(bindableObject, filter, this.UseReferenceSearch);
		}

		private static ErrorInformation[] GetErrors(IBindableObject bindableObject)
		{
			List<ErrorInformation> errorInformationList = new List<ErrorInformation>();
			// The handle name becomes the Source of every error reported for this object; the cast
			// holds because the object came from an IApplicationComponent.
			string name = ((IApplicationComponent) bindableObject).Handle.Name;
			foreach (BindingDescriptor binding in bindableObject.Bindings)
			{
				// A disconnected binding is reported with isError true, so it counts as an error
				// rather than a warning.
				if (!binding.Binding.Connected)
					errorInformationList.Add(new ErrorInformation(Cognex.Designer.IDE.Properties.Resources.ErrorIdBindingError, string.Format(Resources.Binding0IsDisconnected, binding.BoundPropertyName), name, true));
				ITagProxy[] tagReferences = binding.Expression.ExpressionTree.GetTagReferences();
				for (int index = 0; index < tagReferences.Length; ++index)
				{
					ITagProxy tagProxy = tagReferences[index];
					// Tags with a null Source are skipped. Each obsolete tag adds its own warning
					// (isError false), so one binding can yield a disconnect error plus several
					// obsolete warnings.
					if (tagProxy.Source != null && tagProxy.Source.IsObsolete)
					{
						string str = string.Format(Resources.Binding0ReferencesAnObsoleteTag12, binding.BoundPropertyName
						                                                       , tagProxy.SourceHandle.Name, tagProxy.Source.ObsoleteInfo);
						errorInformationList.Add(new ErrorInformation(Cognex.Designer.IDE.Properties.Resources.ErrorIdBindingError, str, name, false));
					}
				}
			}
			return errorInformationList.ToArray();
		}

		private static TagSearchReference[] FindWithFilter(
		  IBindableObject bindableObject,
		  Regex filter,
		  bool useReferences)
		{
			List<TagSearchReference> tagSearchReferenceList = new List<TagSearchReference>();
			// Results keep the order of the bindings, and each binding may add zero or more
			// references.
			foreach (BindingDescriptor binding in bindableObject.Bindings)
				tagSearchReferenceList.AddRange(BindingSearch.FindBoundTagsInExpression((IApplicationComponent) bindableObject, binding.BoundPropertyName, binding.Expression.ExpressionTree, filter, useReferences));
			return tagSearchReferenceList.ToArray();
		}

		private static TagSearchReference[] FindBoundTagsInExpression(
		  IApplicationComponent component,
		  string propertyName,
		  Cognex.Designer.Core.Expressions.Expression expression,
		  Regex filter,
		  bool referenceSearch)
		{
			// The filter is used twice: once to select matching tags from the expression and again
			// inside CheckReference. Each surviving tag becomes a reference holding the component
			// name, the tag's source name, a label and a PropertyName navigation parameter.
			return ((IEnumerable<ITagProxy>) expression.GetTagReferences(filter)).Where<ITagProxy>((Func<ITagProxy, bool>) (t => ComponentReferenceSearcher<IApplicationComponent>.CheckReference(t, referenceSearch, filter))).Select<ITagProxy, TagSearchReference>((Func<ITagProxy, TagSearchReference>) (t =>
			{
				string fileName = component.Handle.Name;
				string reference = t.SourceHandle.Name;
				// This label is a literal string, while the error texts above come from Resources;
				// for property "Text" it reads "Binding on Text".
				object referenceName = (object) ("Binding on " + propertyName);
				NavigationParameter[] parameters = new NavigationParameter[1]
				{
					new NavigationParameter(Resources.PropertyName, propertyName)
				};
				return new TagSearchReference(fileName, reference, (string) referenceName, parameters);
			})).ToArray<TagSearchReference>();
		}
	}
}
