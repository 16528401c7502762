/*
 * Turns certain system tags, matched by their exact handle name, into web HMI controls placed on a
 * page. The constructor builds a table that maps each known name to a control type and an optional
 * property setter, and both CanConvert and Convert look tags up in it. Convert uses reflection to
 * close the generic ConvertToControl on the mapped type. The element creator then builds that
 * control, the setter runs on it, and the control is named and loaded.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.HMIConverters;

namespace Cognex.Designer.InSight.Multicam.IDE.HMIConverters
{
	[Export(typeof(IWebElementsConverter))]
	public partial class SystemTagConverter : IWebElementsConverter
	{
		private class ElementMapping
		{
			public Type ElementType;

			/// <summary>
			/// May be null, in which case the created control keeps its default properties.
			/// </summary>
			public Action<WebElement, ITag, WebPage, global::System.Windows.Point> PropertySetter;

			public ElementMapping(Type elementType, Action<WebElement, ITag, WebPage, global::System.Windows.Point> propertySetter)
			{
				ElementType = elementType;
				PropertySetter = propertySetter;
			}
		}

		private readonly string systemTagPrefix;

		private IWebElementCreator elementCreator;

		private Dictionary<string, ElementMapping> mappings;

		[ImportingConstructor]
		public SystemTagConverter(IWebElementCreator creator)
		{
			// Each key is this prefix joined directly to a suffix, so a tag matches only if its
			// whole name equals, for example, "SYSTEM_TAG_PREFIXSTATUS_TAG_1".
			systemTagPrefix = "SYSTEM_TAG_PREFIX";
			elementCreator = creator;
			mappings = new Dictionary<string, ElementMapping>();
			// Dictionary.Add throws on a repeated key, so each name must appear only once.
			mappings.Add(systemTagPrefix + "RUN_PAUSE_TAG", new ElementMapping(typeof(CjsRunPauseProxy), null));
			mappings.Add(systemTagPrefix + "STATUS_TAG_1", new ElementMapping(typeof(CjsStatusProxy), SetStatusProperties));
			mappings.Add(systemTagPrefix + "STATUS_TAG_2", new ElementMapping(typeof(CjsStatusProxy), SetStatusProperties));
			mappings.Add(systemTagPrefix + "RUN_ENABLED_TAG", new ElementMapping(typeof(CjsRunEnabledStatusControlProxy), null));
		}

		public int Order
		{
			get
			{
				return 9000;
			}
		}

		public bool CanConvert(object obj)
		{
			ITag tag = obj as ITag;
			if (tag == null)
			{
				return false;
			}
			// Matching uses the default string comparer, so it is exact and case-sensitive.
			return Enumerable.Contains(mappings.Keys, ((IApplicationComponent)tag).Handle.Name);
		}

		public WebElement[] Convert(object obj, WebPage page, global::System.Windows.Point position, bool addCaption)
		{
			List<WebElement> list = new List<WebElement>();
			ITag tag = obj as ITag;
			// A non-tag or an unknown name gives an empty array, not null.
			if (tag != null && Enumerable.Contains(mappings.Keys, ((IApplicationComponent)tag).Handle.Name))
			{
				ElementMapping mapping = mappings[((IApplicationComponent)tag).Handle.Name];
				// Reflection is needed because the control type is known only at runtime. The
				// stored Action over WebElement can be passed where Action over T is expected
				// because Action is contravariant and T derives from WebElement.
				MethodInfo method = typeof(SystemTagConverter).GetMethod(nameof(ConvertToControl), BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(new Type[1] { mapping.ElementType });
				list.Add((WebElement)method.Invoke(this, new object[4] { tag, page, position, mapping.PropertySetter }));
			}
			return list.ToArray();
		}

		private WebElement ConvertToControl<T>(ITag tag, WebPage page, global::System.Windows.Point position, Action<T, ITag, WebPage, global::System.Windows.Point> propertySetter) where T : WebElement
		{
			T val = elementCreator.CreateElement<T>(page, position);
			// If the creator returns null, the setter, naming and loading are skipped and null is
			// returned.
			if ((object)val != null)
			{
				if (propertySetter != null)
				{
					propertySetter.Invoke(val, tag, page, position);
				}
				// The page-unique name is derived from the tag's short name, after the setter has
				// run.
				elementCreator.SetUniqueElementName(page, (WebElement)val, ((IApplicationComponent)tag).Handle.ShortName);
				elementCreator.LoadControl(page, (WebElement)val);
			}
			return (WebElement)(object)val;
		}

		// The status tags' light shows the tag's value, bound as the checkbox binds its tag.
		private void SetStatusProperties(WebElement element, ITag tag, WebPage page, global::System.Windows.Point position)
		{
			CjsStatusProxy status = element as CjsStatusProxy;
			// Elements of any other type are left unchanged.
			if (status == null)
			{
				return;
			}
			((WebElement)status).AddBinding("Value", new ExpressionData
			{
				Expression = "@@" + ((IApplicationComponent)tag).Handle.Name
			});
		}

		private void SetCheckboxProperties(WebElement element, ITag tag, WebPage page, global::System.Windows.Point position)
		{
			CjsCheckboxProxy checkbox = element as CjsCheckboxProxy;
			if (checkbox == null)
			{
				return;
			}
			checkbox.AddBinding("IsChecked", new ExpressionData
			{
				Expression = "@@" + ((IApplicationComponent)tag).Handle.Name
			});
			// The caption is the tag's short name, and the width is fixed at 200.
			checkbox.Text = ((IApplicationComponent)tag).Handle.ShortName;
			((WebElement)checkbox).Width = 200.0;
		}
	}
}
