/*
 * Keeps a logon dialog's user name, password and verification fields in step with an OpcOptions
 * object. OK is enabled only when the user name and password pass SolmetorUser's checks and the
 * verification matches. Subject must be set before OnOK, because it supplies the options object
 * that OnOK fills from the view. Each change handler sets one flag, sets or clears that field's
 * error text, and recomputes the OK state.
 */
using System;
using Cognex.InSight.Opc;
using Cognex.InSight.Sensor;

using res = Cognex.InSight.Opc.Controls.Resources.OpcControls;

namespace Cognex.InSight.Opc.Controls.Internal
{
  // paradigm: passive model;
  internal class LogonDialogController : ILogonDialogController 
  {
    private bool _ValidUserName;
    private bool _ValidPassword;
    private bool _PasswordVerified;

    private OpcOptions _OpcOptions;
    private readonly ILogonDialogView _View;
    
    internal LogonDialogController(ILogonDialogView view)
    {
      _View = view;
    }
    
    #region ILogonDialogController Members

    public void OnOK() {
      _OpcOptions.LogonUserName = _View.UserName;
      _OpcOptions.LogonPassword = _View.Password;
    }

    public void OnPasswordChanged(String password) {
      if (SolmetorUser.IsValidPassword(password)) {
        _View.PasswordErrorInfo = "";
        _View.Password = password;
        _ValidPassword = true;
      } else {
        _View.PasswordErrorInfo = res.PasswordError;
        _ValidPassword = false;
      }
      // An empty password needs no verification, so the verify box is disabled and the match flag
      // is set. A non-empty password is compared against whatever is already in the verify box.
      _View.VerifyPasswordEnabled = password != string.Empty;
      _PasswordVerified = password == string.Empty || password.Equals(_View.VerifyPassword);
      UpdateAllControlDataValid();
    }

    public void OnVerifyPasswordChanged(String password) {
      VerifyPassword(_View.Password, password);
    }

    public OpcOptions Subject {
      set {
        // A null subject is replaced by new OpcOptions, so OnOK has an object to write to once
        // Subject has been set.
        _OpcOptions = value ?? new OpcOptions();
        _View.UserName = _OpcOptions.LogonUserName;
        _View.Password = _OpcOptions.LogonPassword;
        _View.VerifyPassword = _OpcOptions.LogonPassword;
        UpdateAllControlDataValid();
      }
    }

    public void OnUserNameChanged(String userName) {
      if (SolmetorUser.IsValidUserName(userName)) {
        _View.UserNameErrorInfo = "";
        _ValidUserName = true;
      } else {
        // An empty user name is invalid but shows no error text, so a blank field is not flagged
        // before the user types.
        _View.UserNameErrorInfo = userName.Equals("") ? "" : res.UserNameError;
        _ValidUserName = false;
      }
      UpdateAllControlDataValid();
    }
    #endregion

    #region private members
    private void VerifyPassword(string password, string verifyPassword)
    {
      if (password.Equals(verifyPassword))
      {
        _View.VerifyPasswordErrorInfo = "";
        _PasswordVerified = true;
      }
      else
      {
        _View.VerifyPasswordErrorInfo = res.VerifyPasswordError;
        _PasswordVerified = false;
      }
      UpdateAllControlDataValid();
    }
    
    private void UpdateAllControlDataValid()
    {
      _View.OKEnabled = _ValidUserName && _ValidPassword && _PasswordVerified;
    }
    #endregion
  }
}
