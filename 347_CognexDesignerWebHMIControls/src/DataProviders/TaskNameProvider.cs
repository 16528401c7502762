/*
 * Builds a list of task name wrappers. The first constructor option is taken as the component
 * type, each registered component of that type is wrapped by its short name, and the list is
 * sorted by wrapper text, ignoring case under the current culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    internal class TaskNameProvider : IFilteredDataProvider
    {
        public TaskNameProvider(object[] options)
        {
            _options = options;
        }

        public IEnumerable GetData()
        {
            // An empty options array, or a first entry that is not a Type, passes a null type on.
            var taskTyoe = _options.FirstOrDefault() as Type;
            return Host.Register.FindComponents(taskTyoe).Select(component => new TaskNameWrapper(component.Handle.ShortName))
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
