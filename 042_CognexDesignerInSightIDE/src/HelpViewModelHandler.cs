/*
 * Handles dialog requests for function help view models by opening a help topic instead of a
 * dialog. TryHandle accepts only FunctionHelpViewModel instances and turns the view model's path
 * into a topic. It then passes the topic to the help system found through the service locator, and
 * any failure there is logged as a warning rather than rethrown.
 */
using Cognex.Diagnostics.Logging;
using Cognex.Documentation;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Controls.Wpf;
using Cognex.InSight.Internal;
using Cognex.ServiceLocator;
using System;

namespace Cognex.Designer.InSight.IDE
{
    public class HelpViewModelHandler : IViewModelHandler
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(HelpViewModelHandler));

        bool IViewModelHandler.TryHandle(IDialogProvider dialogProvider, BaseViewModel viewModel)
        {
            FunctionHelpViewModel functionHelpViewModel = viewModel as FunctionHelpViewModel;
            if (functionHelpViewModel == null)
                return false;
            ShowHelpForInSight(SolmetorHelpResolver.GetHelpTopic(functionHelpViewModel.Path));
            // The request counts as handled even if showing help failed, because that exception is
            // caught below.
            return true;
        }

        private static void ShowHelpForInSight(string p)
        {
            try
            {
                Locator.Current.GetInstance<IHelpSystem>().ShowHelpTopic(p);
            }
            catch (System.Exception ex)
            {
                HelpViewModelHandler.Logger.WarnException("Failure to call ShowHelp", ex);
            }
        }
    }
}
