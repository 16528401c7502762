/*
 * Shows modal prompts for view models and writes the user's answers back to them. The constructor
 * fills a table that maps each supported view model type to a handler. Each handler shows a
 * message box, a password or login window, a file dialog or a folder browser, then calls
 * MarkComplete on the view model. Receive picks the handler by the view model's runtime type and
 * reports whether one existed. The WPF dialogs are owned by the stack receiver's LastWindow, which
 * is read when each prompt opens.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Windows;
using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.Wpf.Windows;
using Cognex.Mvvm;
using JetBrains.Annotations;
using Microsoft.Win32;

namespace Cognex.Launcher.Controls.Wpf.Common
{
    public class MessageBoxViewModelReceiver : IViewModelReceiver
    {
        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute", Justification = "The dictionary will be null if not initialized, which makes no sense.")]
        public MessageBoxViewModelReceiver([NotNull] ModalWindowViewModelReceiver stackReceiver)
        {
            this.stackReceiver = stackReceiver;
            // The table must exist before the AddHandler calls below, since each one adds to it.
            this.handlers = new Dictionary<Type, Action<BaseViewModel>>();

            AddHandler<InformationalMessageViewModel>(
                a =>
                {
                    MessageBox.Show(this.stackReceiver.LastWindow, a.Message, a.Heading, MessageBoxButton.OK, MessageBoxImage.Information);
                    // Informational and error messages have only an OK button, so completion
                    // carries no result.
                    a.MarkComplete();
                });

            AddHandler<YesNoPromptViewModel>(
                a =>
                {
                    var result = MessageBox.Show(this.stackReceiver.LastWindow, a.Message, a.Heading, MessageBoxButton.YesNo, MessageBoxImage.Information);
                    a.MarkComplete(result == MessageBoxResult.Yes);
                });

            AddHandler<ErrorMessageViewModel>(
                a =>
                {
                    MessageBox.Show(this.stackReceiver.LastWindow, a.Message, a.Heading, MessageBoxButton.OK, MessageBoxImage.Error);
                    a.MarkComplete();
                });

            AddHandler<PasswordPromptViewModel>(
                a =>
                {
                    var promptWindow = new PasswordPromptWindow();

                    promptWindow.Owner = stackReceiver.LastWindow;
                    promptWindow.DataContext = a;
                    promptWindow.Title = a.Heading;

                    var result = promptWindow.ShowDialog();

                    // A null or false result from ShowDialog counts as a cancel, so the password
                    // is set only after OK.
                    if (result ?? false)
                    {
                        a.Password = promptWindow.Password;
                    }
                    else
                    {
                        a.MarkComplete(false);
                        return;
                    }

                    a.MarkComplete(true);
                });

            AddHandler<UserCredentialsPromptViewModel>(
                a =>
                {
                    var promptWindow = new LoginWindow();

                    while (true)
                    {
                        promptWindow.Owner = stackReceiver.LastWindow;
                        promptWindow.DataContext = a;

                        var result = promptWindow.ShowDialog();

                        if (result ?? false)
                        {
                            // The typed user name and password replace the credential, but its
                            // domain is kept: a domain of "CORP" stays "CORP", and with no prior
                            // credential it becomes empty.
                            a.UserCredential = new NetworkCredential(promptWindow.Username, promptWindow.Password, a.UserCredential?.Domain ?? string.Empty);
                            break;
                        }
                        else
                        {
                            a.MarkComplete(false);
                            return;
                        }
                    }

                    a.MarkComplete(true);
                });

            AddHandler<SaveFileViewModel>(a => HandleFileDialog(a, new SaveFileDialog()));
            AddHandler<OpenFileViewModel>(a => HandleFileDialog(a, new OpenFileDialog()));
            AddHandler<SelectDirectoryViewModel>(
                a =>
                {
                    using (var dialog = new System.Windows.Forms.FolderBrowserDialog { Description = a.Message, SelectedPath = a.DefaultDirectory })
                    {
                        bool chosen = dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK;
                        // SelectedPath is copied even on cancel, so callers must check the
                        // completion flag rather than the path.
                        a.SelectedDirectory = dialog.SelectedPath;
                        a.MarkComplete(chosen);
                    }
                });
        }

        /// <summary>
        /// Wraps a typed handler so it can sit in the table: the cast is valid because Receive
        /// picks the handler by the view model's own type. Registering the same type twice makes
        /// Dictionary.Add throw.
        /// </summary>
        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute", Justification = "The dictionary will be null if not initialized, which makes no sense.")]
        private void AddHandler<T>(Action<T> a) where T : BaseViewModel
        {
            handlers.Add(typeof(T), vm => a((T)vm));
        }

        /// <summary>
        /// Matches the exact runtime type only, so a subclass of a registered type is not handled
        /// and gets false. The sender argument is not used.
        /// </summary>
        bool IViewModelReceiver.Receive(BaseViewModel sender, BaseViewModel viewModel)
        {
            Type viewModelType = viewModel.GetType();

            if (this.handlers.TryGetValue(viewModelType, out var handler))
            {
                handler(viewModel);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Shared by the save and open dialogs, which both derive from FileDialog.
        /// </summary>
        internal static void HandleFileDialog([NotNull] FileViewModel a, [NotNull] FileDialog d)
        {
            if (a.Filters != null)
            {
                // Each filter becomes "Description (pattern) |pattern" and entries are joined by
                // "|"; for example, Text and *.txt give "Text (*.txt) |*.txt".
                d.Filter = a.Filters.Select(item => $"{item.Description} ({item.Filter}) |{item.Filter}").JoinToString("|");
            }

            d.Title = a.Heading;
            bool? result = d.ShowDialog();
            // FileName is copied whatever the result, and completion is true only when ShowDialog
            // returned true.
            a.ChosenFile = d.FileName;

            a.MarkComplete(result == true);
        }

        private readonly ModalWindowViewModelReceiver stackReceiver;
        private readonly Dictionary<Type, Action<BaseViewModel>> handlers;
    }
}
