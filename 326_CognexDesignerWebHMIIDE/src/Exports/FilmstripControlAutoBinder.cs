/*
 * Editor hook that runs when a filmstrip proxy element is added to a web page and sets its task
 * name to the short name of the first Task component the register returns. Other element types, a
 * register with no Task, and element removal are all ignored.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.DocumentEditors;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.WebHMI.IDE.Exports
{
    [Export(typeof(IWebEditorHooks))]
    [Shared]
    class FilmstripControlAutoBinder : IWebEditorHooks
    {
        private readonly IRegister _register;

        [ImportingConstructor]
        public FilmstripControlAutoBinder(IRegister register)
        {
            _register = register;
        }

        void IWebEditorHooks.WebElementAdded(IWebElement webElement)
        {
            if (!(webElement is CjsFilmstripProxy))
            {
                return;
            }

            // DefaultIfEmpty makes First return null instead of throwing when no Task is
            // registered, and the null check below then ends the call.
            Task filmstripTask = _register.FindComponents<Task>().DefaultIfEmpty().First();
            if (filmstripTask is null)
            {
                return;
            }

            (webElement as CjsFilmstripProxy).TaskName = filmstripTask.Handle.ShortName;
        }

        void IWebEditorHooks.WebElementRemoved(IWebElement webElement)
        {
        }
    }
}
