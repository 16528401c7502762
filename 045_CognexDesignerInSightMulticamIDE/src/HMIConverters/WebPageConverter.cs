/*
 * Turns a WebPage into a single button that shows that page when clicked. The button's text is the
 * target page's short name. Its click command targets the first function whose last dotted name
 * segment is ShowPage and passes the short name as that function's first argument. Other objects,
 * or a failed button creation, yield an empty array.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.HMIConverters;
using Cognex.Designer.Core.Functions; 
using Cognex.Designer.Core.Functions.Internal;

namespace Cognex.Designer.InSight.Multicam.IDE.HMIConverters
{
	[Export(typeof(IWebElementsConverter))]
	public class WebPageConverter : IWebElementsConverter
	{
		private IWebElementCreator elementCreator;
		private IFunctionManager functionManager;

		[ImportingConstructor]
		public WebPageConverter(IWebElementCreator creator, IFunctionManager functionManager)
		{
			this.elementCreator = creator;
			this.functionManager = functionManager;
		}
		public int Order => 100;

		public bool CanConvert(object obj)
		{
			return obj is WebPage;
		}

		public WebElement[] Convert(object obj, WebPage page, Point position, bool addCaption)
		{
			List<WebElement> elements = new List<WebElement>();

			var app = obj as WebPage;
			if (app != null)
			{
				var showPageElement = elementCreator.CreateElement<CjsButtonProxy>(page, position);
				if (showPageElement == null)
					return elements.ToArray();
				showPageElement.Text = app.Handle.ShortName;

				// Unlike a filter on the handle's parent, this takes the first ShowPage function
				// anywhere in the function manager.
				var nvfName = functionManager.Functions.FirstOrDefault(f => f.Name.Split('.').LastOrDefault() == "ShowPage");
				if (nvfName != null)
				{
					// The parameter map pairs the function's first argument name with the page's
					// short name, e.g. argument "name" and page "Main" give { name: Main }.
					var loadClickCommand = new DynamicCommand
					{
						Target = nvfName.Name,
						ParameterValues = new SortedDictionary<string, object>
						{
							{ nvfName.Arguments.FirstOrDefault()?.Name, app.Handle.ShortName }
						}
					};

					showPageElement.ClickCommand = loadClickCommand;
				}

				// The short name serves as both the button text and the base for its element name.
				elementCreator.SetUniqueElementName(page, showPageElement, app.Handle.ShortName);
				elementCreator.LoadControl(page, showPageElement);
				elements.Add(showPageElement);
			   
			}

			return elements.ToArray();
		}
	}
}
