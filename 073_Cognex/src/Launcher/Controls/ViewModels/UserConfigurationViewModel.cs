/*
 * Lets the user view and edit the user accounts of one In-Sight controller, check them locally,
 * and write them back through a user configuration service. After base initialization,
 * ReadDataAsync reads the device's current users into the Users collection. Add, remove and edit
 * actions each rerun Validate, which records errors and re-raises the primary command's
 * CanExecuteChanged. That event in turn refreshes the add and remove commands.
 * OperationImplementation sends the list to the device for validation first and writes it only if
 * the device accepts it.
 */
using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Extensions;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Mvvm;
using System;
using System.Annotations;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Cognex.Launcher.Controls.ViewModels
{
   public class UserConfigurationViewModel : BaseControllerConfigurationViewModel, INotifyDataErrorInfo
   {
      /// <summary>
      /// Every configuration must contain a user with this exact name, and each newly added user
      /// starts with it.
      /// </summary>
      public const string AdminUser = "admin";
      private readonly IUserConfigurationServiceForInSightController _userConfigurationService;
      private readonly string _heading;
      private readonly DelegateCommand _addUserCommand;
      private readonly DelegateCommand _removeUserCommand;
      private ObservableCollection<UserDataViewModel> _users;
      private UserDataViewModel _selectedUser;
      private ViewModelErrorState _errorState;
      /// <summary>
      /// Holds errors keyed by property name; Validate stores the whole-list errors under the
      /// empty-string key, and CanDoOperation and HasErrors read it.
      /// </summary>
      private readonly Dictionary<string, ICollection<string>> _validationErrors = new Dictionary<string, ICollection<string>>();

      public UserConfigurationViewModel(DeviceModel device, Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, IFactoryForInSightController factory)
         : base(device, type, options, factory)
      {
         _heading = Resources.UserConfiguration;
         _userConfigurationService = Factory.CreateUserConfigurationServiceForInSightController();
         _users = new ObservableCollection<UserDataViewModel>();
         _addUserCommand = new DelegateCommand(() => AddUser());
         _removeUserCommand = new DelegateCommand(() => RemoveUsers(), () => CanRemoveUser());
         // Any change in the primary command's executability also refreshes the add and remove
         // commands through OnCommandCanExecuteChanged.
         PrimaryOperationCommand.CanExecuteChanged += OnCommandCanExecuteChanged;
      }

      public override async Task Initialize()
      {
         await base.Initialize();
         // Not awaited, so Initialize returns while the read is still running; progress and
         // results arrive later through Message and Users.
         ReadDataAsync();
      }

      private async void ReadDataAsync()
      {
         Message = Resources.DiscoveringDevice;

         using (OperationsInProgressIndicator.CreateOperation())
         {
            await BaseInitialization();

            // Cancellation during base initialization ends the dialog as unsuccessful, before any
            // user settings are read.
            if (_cancelSrc.IsCancellationRequested)
            {
               Complete(false);
               return;
            }

            Message = Resources.ReadingCurrentUserSettings;
            var readingSettings = await GetCurrentUserSettings();
            if (readingSettings == null || readingSettings.Status.Error != null)
            {
               // A missing result is always reported, but a failure caused by task cancellation
               // ends the dialog without a message.
               if (readingSettings == null || !readingSettings.Status.Error.IsTaskCancelError())
               {
                  await Broadcast(new InformationalMessageViewModel
                  {
                     Message = string.Format(Resources.FailureToReadTheUserConfigurationOf0, Device.HostName),
                     Heading = Heading
                  });
               }

               Complete(false);
               return;
            }

            var users = readingSettings.Users.Select(CreateUserDataViewModel);
            // The collection is cleared and refilled rather than replaced, so views bound to the
            // existing instance see the new users.
            Users.Clear();
            Users.AddRange(users);
            Validate();
            Message = string.Format(Resources.ConfigureTheUserSettingsFor0, Device.HostName);
         }

         // Raised only after the using block has ended the operation, so CanDoOperation's busy
         // check sees it finished; the early returns skip this.
         PrimaryOperationCommand.RaiseCanExecuteChanged();
      }

      public override string Heading => _heading;

      public DelegateCommand AddUserCommand => _addUserCommand;

      public DelegateCommand RemoveUserCommand => _removeUserCommand;

      public ObservableCollection<UserDataViewModel> Users
      {
         [NotNull]
         get => _users;
         // A null assignment is replaced with an empty collection, which keeps the NotNull getter
         // true.
         set => SetField(ref _users, value ?? new ObservableCollection<UserDataViewModel>());
      }

      public UserDataViewModel SelectedUser
      {
         get => _selectedUser;
         set
         {
            if (SetField(ref _selectedUser, value))
            {
               AddUserCommand.RaiseCanExecuteChanged();
               RemoveUserCommand.RaiseCanExecuteChanged();
            }
         }
      }

      public ViewModelErrorState ErrorState
      {
         get => _errorState;
         set => SetField(ref _errorState, value);
      }

      protected override ILoginServiceForInSightController LoginService => _userConfigurationService;

      private async Task<InSightControllerUserSettings> GetCurrentUserSettings()
      {
         // Sends a one-element request list for the logged-in device and awaits the resulting
         // tasks together.
         var readResult = await Task.WhenAll(_userConfigurationService.GetUserConfiguration(
            new List<InSightControllerUserSettings> { new InSightControllerUserSettings { Device = _loggedInController.Device } },
            new Progress<InSightController>(Operation_ProgressChanged),
            _cancelSrc.Token));

         // Returns null when the service produced no result, which ReadDataAsync treats as a read
         // failure.
         return readResult.FirstOrDefault();
      }

      public void AddUser()
      {
         var user = new UserDataViewModel(this, AdminUser, string.Empty, string.Empty, AccessLevelsTypes.Full);
         Users.Add(user);
         // Selecting the new user raises CanExecuteChanged on both commands through the
         // SelectedUser setter.
         SelectedUser = user;
         Validate();
      }

      private bool CanRemoveUser()
      {
         // Removal needs a selection and is disabled when only one user is left, so the list
         // cannot be emptied this way.
         return Users.Count > 1 && SelectedUser != null;
      }

      private void RemoveUsers()
      {
         Users.Remove(SelectedUser);
         // Validate raises the primary command's CanExecuteChanged, which refreshes this command,
         // so the check for at least two users is evaluated again.
         Validate();
      }

      public void EndUserEditing()
      {
         foreach (var user in Users)
         {
            user.EndEdit();
         }
      }

      protected override async Task OperationImplementation(INetworkService service)
      {
         Message = Resources.DeviceIsValidatingUserConfiguration;

         var inSightControllerUserSettings = new InSightControllerUserSettings
         { Device = _loggedInController.Device };

         // Access levels are sent as their integer value; CreateUserDataViewModel casts the
         // integer back to AccessLevelsTypes when reading.
         inSightControllerUserSettings.SetUsers(Users.Select(user => new User(user.Username, user.Password, user.Comment, (int)user.AccessLevel.EnumValue)).ToList());

         var validationResult = await Task.WhenAll(_userConfigurationService.ValidateUserConfiguration(
            new List<InSightControllerUserSettings> { inSightControllerUserSettings },
            new Progress<InSightController>(Operation_ProgressChanged),
            _cancelSrc.Token));

         var validationResultForDevice = validationResult.First();
         // The write happens only after the device reports no validation error for this exact user
         // list.
         if (validationResultForDevice.Status.Error == null)
         {
            Message = Resources.SettingTheUserConfiguration;

            var setResult = await Task.WhenAll(_userConfigurationService.SetUserConfiguration(
               new List<InSightControllerUserSettings> { inSightControllerUserSettings },
               UserCredentials,
               new Progress<InSightController>(Operation_ProgressChanged),
               _cancelSrc.Token));

            var setResultForDevice = setResult.First();
            // A rejected write is broadcast with the exception attached, but the dialog still
            // completes below.
            if (setResultForDevice.Status.Error != null)
            {
               await Broadcast(new ErrorMessageViewModel
               {
                  Message = Resources.TheDeviceRejectedThisUserConfiguration,
                  Heading = Heading,
                  Exception = setResultForDevice.Status.Error
               });
            }
         }
         else
         {
            // When device validation fails, nothing is written and the message lists each user the
            // device reported as invalid, one per line.
            var errorMessage = new StringBuilder();

            errorMessage.AppendLine(Resources.TheFollowingUsersWereInvalid);
            foreach (var invalidUser in validationResultForDevice.InvalidUsers)
            {
               errorMessage.AppendLine(" - " + invalidUser.Username);
            }
            errorMessage.AppendLine(Resources.NoChangesWereMade);

            await Broadcast(new InformationalMessageViewModel
            {
               Message = errorMessage.ToString(),
               Heading = Heading
            });
         }

         // Reached on every path that does not throw, including device rejection and invalid
         // users.
         Complete(true);
      }

      private void Operation_ProgressChanged(InSightController controller)
      {
         // Shows the error message when the controller reports one, otherwise its normal status
         // text.
         ProgressStatus = controller.Status.Error != null ? controller.Status.Error.Message : controller.Status.Status;
      }

      public bool Validate()
      {
         // Errors are rebuilt from scratch on each call, so fixed problems disappear at once.
         _validationErrors.Clear();

         var validationErrors = GetValidationErrors();

         var hasErrors = validationErrors.Any();
         if (hasErrors)
         {
            _validationErrors.Add(string.Empty, validationErrors);
            var fullError = string.Join(Environment.NewLine, validationErrors);
            // With two errors, such as duplicate names and a missing admin user, ErrorState shows
            // both messages joined by a newline.
            ErrorState = new ViewModelErrorState(fullError, ErrorStateStatusLevel.Error);
         }
         else
         ErrorState = null;
         // Raised even when nothing changed, so the primary command is always re-checked after
         // each edit.
         PrimaryOperationCommand.RaiseCanExecuteChanged();
         return !hasErrors;
      }

      private List<string> GetValidationErrors()
      {
         List<string> validationErrors = new List<string>();

         // The checks are independent, so a single call can add all four messages.
         if (Users.Count > 64)
         {
            validationErrors.Add(Resources.TooManyUsersTheLimitIs64);
         }

         // Relies on each UserDataViewModel reporting its own field errors through Error.
         if (Users.Any(user => user.Error != null))
         {
            validationErrors.Add(Resources.OneOrMoreUsersHaveInvalidUserConfiguration);
         }

         // For example, two users both named "admin" give one distinct name against a count of
         // two, which adds the uniqueness error.
         if (Users.Select(user => user.Username).Distinct().Count() != Users.Count)
         {
            validationErrors.Add(Resources.AllUserNamesMustBeUnique);
         }

         // True for an empty list as well, so zero users also gives the missing-admin error.
         if (Users.All(user => user.Username != AdminUser))
         {
            validationErrors.Add(Resources.TheadminUserIsRequired);
         }

         return validationErrors;
      }

      protected override bool CanDoOperation()
      {
         // Both ErrorState and the stored errors must be empty, no operation may be running, and
         // the base class conditions must hold.
         return ErrorState == null && !_validationErrors.Any() && !OperationsInProgressIndicator.IsBusy && base.CanDoOperation();
      }

      #region INotifyDataErrorInfo members

      public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
      private void RaiseErrorsChanged(string propertyName)
      {
         ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
      }

      public System.Collections.IEnumerable GetErrors(string propertyName)
      {
         // Returns null for an empty property name and for names that have no stored errors.
         return string.IsNullOrEmpty(propertyName) || !_validationErrors.ContainsKey(propertyName) ? null : (System.Collections.IEnumerable)_validationErrors[propertyName];
      }

      public bool HasErrors => _validationErrors.Count > 0;

      #endregion INotifyDataErrorInfo members

      private void OnCommandCanExecuteChanged(object sender, EventArgs e)
      {
         AddUserCommand.RaiseCanExecuteChanged();
         RemoveUserCommand.RaiseCanExecuteChanged();
      }

      private UserDataViewModel CreateUserDataViewModel(User user)
      {
         // The integer access level from the device is cast directly to AccessLevelsTypes.
         return new UserDataViewModel(this, user.Username, user.Password, user.Comment, (AccessLevelsTypes)user.AccessLevel);
      }
   }
}
