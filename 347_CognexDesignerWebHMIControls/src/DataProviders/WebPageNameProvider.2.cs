/*
 * Builds a sorted list of web page name wrappers: the first option is the component type, each
 * matching registered component is wrapped by its short name, and wrappers are ordered
 * case-insensitively under the current culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    public class WebPageNameProvider : IFilteredDataProvider
    {
        public WebPageNameProvider(object[] options)
        {
            _options = options;
        }

        public IEnumerable GetData()
        {
            // If the first option is missing or not a Type, null is passed as the type.
            var webPageTyoe = _options.FirstOrDefault() as Type;
            return Host.Register.FindComponents(webPageTyoe).Select(component => new WebPageNameWrapper(component.Handle.ShortName))
                .OrderBy(c => c.ToString(), StringComparer.CurrentCultureIgnoreCase);
        }

        public string GetValuePath()
        {
            return null;
        }

        public string GetDisplayPath()
        {
            return null;
        }

        private readonly object[] _options;
    }
}
