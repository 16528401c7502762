/*
 * Reports problems in, and tag references from, the property bindings of components that are
 * bindable objects; any other component yields an empty array. Errors come from walking each
 * binding: a disconnected binding gives one error, and each tag in its expression whose source is
 * obsolete gives another. References come from each binding's expression tree and are kept by the
 * inherited CheckReference test under the UseReferenceSearch switch.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Tags;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Text.RegularExpressions;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Internal.Search
{
	[Export(typeof(ISystemSearcher))]
	internal class BindingSearch : ComponentReferenceSearcher<IApplicationComponent>
	{
		public override ErrorInformation[] FindErrors(IApplicationComponent component)
		{
			if (component is IBindableObject bindableObject)
			{
				return FindBindingErrors(bindableObject);
			}
			return new ErrorInformation[0];
		}

		public override TagSearchReference[] FindWithFilter(IApplicationComponent component, Regex filter)
		{
			if (!(component is IBindableObject bindableObject))
			{
				return new TagSearchReference[0];
			}
			return FindReferences(bindableObject, filter, UseReferenceSearch);
		}

		private static ErrorInformation[] FindBindingErrors(IBindableObject bindableObject)
		{
			List<ErrorInformation> errors = new List<ErrorInformation>();
			// The component name is read once and becomes the owner of every error reported for
			// this object.
			string name = ((IApplicationComponent)bindableObject).Handle.Name;
			BindingDescriptor[] array = bindableObject.Bindings;
			foreach (BindingDescriptor bd in array)
			{
				// A disconnected binding is still scanned for obsolete tags below, so one binding
				// can produce several errors.
				if (!bd.Binding.Connected)
				{
					errors.Add(new ErrorInformation("Binding", string.Format(Resources.Binding0IsDisconnected, bd.BoundPropertyName), name, true, Array.Empty<NavigationParameter>()));
				}
				ITagProxy[] expressionTags = bd.Expression.ExpressionTree.GetTagReferences();
				foreach (ITagProxy tag in expressionTags)
				{
					// Tags with no resolved source are skipped, since both the obsolete check and
					// the message read from the source.
					if (tag.Source != null && tag.Source.IsObsolete)
					{
						string text = string.Format(Resources.Binding0ReferencesAnObsoleteTag12, bd.BoundPropertyName, tag.SourceHandle.Name, tag.Source.ObsoleteInfo);
						errors.Add(new ErrorInformation("Binding", text, name, false, Array.Empty<NavigationParameter>()));
					}
				}
			}
			return errors.ToArray();
		}

		private static TagSearchReference[] FindReferences(IBindableObject bindableObject, Regex filter, bool useReferenceSearch)
		{
			List<TagSearchReference> references = new List<TagSearchReference>();
			BindingDescriptor[] array = bindableObject.Bindings;
			foreach (BindingDescriptor bd in array)
			{
				references.AddRange(FindExpressionReferences(bindableObject, bd.BoundPropertyName, bd.Expression.ExpressionTree, filter, useReferenceSearch));
			}
			return references.ToArray();
		}

		private static TagSearchReference[] FindExpressionReferences(IBindableObject bindableObject, string propertyName, Expression expression, Regex filter, bool useReferenceSearch)
		{
			// With UseReferenceSearch off, CheckReference passes every tag that GetTagReferences
			// returns. Each kept tag becomes one reference naming the component, the tag and the
			// bound property, and its navigation parameter carries the property name.
			return expression.GetTagReferences(filter)
				.Where((ITagProxy t) => CheckReference(t, useReferenceSearch, filter))
				.Select((ITagProxy t) => new TagSearchReference(
					((IApplicationComponent)bindableObject).Handle.Name,
					t.SourceHandle.Name,
					string.Format("Property '{0}'", propertyName),
					new NavigationParameter[] { new NavigationParameter("PropertyName", propertyName) }))
				.ToArray();
		}
	}
}
