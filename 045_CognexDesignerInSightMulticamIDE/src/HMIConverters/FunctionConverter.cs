/*
 * Makes a web button that calls a function, but only for functions that return void and take no
 * arguments. The element creator is injected through a property import. Convert checks both
 * conditions again, so calling it directly with any other function gives an empty array. The
 * button is created at the given position and labelled with the short name. It gets a command that
 * targets the full name and a page-unique name, and then it is loaded onto the page.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.HMIConverters;

namespace Cognex.Designer.InSight.Multicam.IDE.HMIConverters
{
    [Export(typeof(IWebElementsConverter))]
    public class FunctionConverter : IWebElementsConverter
    {
        [Import]
        public IWebElementCreator creator { get; set; }

        public int Order
        {
            get { return 100; }
        }

        public bool CanConvert(object obj)
        {
            var descr = obj as FunctionDescriptor;
            if (descr != null)
            {
                // Any descriptor that returns a value is rejected, whatever its arguments.
                if (descr.ReturnType == typeof(void))
                {
                    return descr.Arguments.Length == 0;
                }
            }

            return false;
        }

        public WebElement[] Convert(object obj, WebPage page, Point position, bool addCaption)
        {
            var result = new List<WebElement>();

            var descr = obj as FunctionDescriptor;
            if (descr != null && descr.ReturnType == typeof(void))
            {
                CjsButtonProxy button;
                if (descr.Arguments.Length == 0)
                {
                    // If the creator returns null, the method falls through and returns an empty
                    // array.
                    button = creator.CreateElement<CjsButtonProxy>(page, position);
                }
                else
                {
                    // Cannot create button for function with arguments.
                    return result.ToArray();
                }

                if (button != null)
                {
                    // The label shows Handle.ShortName, while the command and the element name
                    // both use the full Name.
                    button.Text = descr.Handle.ShortName;
                    button.ClickCommand = new DynamicCommand() { Target = descr.Name };
                    // The element name is made unique on the page before the control is loaded.
                    creator.SetUniqueElementName(page, button, descr.Name);
                    creator.LoadControl(page, button);
                    result.Add(button);
                }
            }

            return result.ToArray();
        }
    }
}
