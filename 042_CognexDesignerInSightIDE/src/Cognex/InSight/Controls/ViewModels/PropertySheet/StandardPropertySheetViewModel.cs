using System;
using System.Linq;
using Cognex.Common.Commands;
using Cognex.InSight.Internal;
using Cognex.InSight.Services;
using Cognex.Mvvm;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// The standard property sheet of a spreadsheet function: it holds the function's expression and,
    /// once accepted, writes it into the edited cell through the sheet's property sheet service.
    /// </summary>
    public class StandardPropertySheetViewModel : BaseViewModel
    {
        private string _expression;

        public StandardPropertySheetViewModel(PropertySheetConfiguration configuration, IArgumentViewModelFactory argumentViewModelFactory)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }
            PropertySheetService = configuration.PropertySheetService;
            _expression = DefaultExpression(configuration.Function);
            Accept = CommandHelper.CreateAsyncCommand(() => configuration.PropertySheetService.SetExpressionAsync(Expression));
        }

        /// <summary>The service that writes the sheet's edits into the cells.</summary>
        public IPropertySheetService PropertySheetService { get; }

        /// <summary>The function's expression as the sheet edits it.</summary>
        public string Expression
        {
            get { return _expression; }
            set { SetField(ref _expression, value); }
        }

        /// <summary>Writes <see cref="Expression"/> into the edited cell.</summary>
        public IAsyncCommand Accept { get; }

        /// <summary>
        /// The function called with each argument's default, as the parser fills a missing argument
        /// ("F(a,b)"); null without a function.
        /// </summary>
        private static string DefaultExpression(SolmetorFunction function)
        {
            if (function == null)
            {
                return null;
            }
            var arguments = function.Arguments.Select(a => SolmetorParse.findArg(string.Empty, a.Index, a));
            return function.Name + "(" + string.Join(",", arguments) + ")";
        }
    }
}
