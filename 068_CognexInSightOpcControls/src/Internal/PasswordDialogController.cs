/*
 * Edits the configuration launch password held in an OpcOptions object. OK is enabled only when
 * the password passes SolmetorUser's check and its verification matches. Unlike the logon dialog,
 * every password change clears the verify field and its error, so a non-empty password must be
 * typed again in the verify box before OK turns on. Subject must be set before OnOK writes the
 * password back.
 */
using System;
using Cognex.InSight.Opc;
using Cognex.InSight.Sensor;

using res = Cognex.InSight.Opc.Controls.Resources.OpcControls;

namespace Cognex.InSight.Opc.Controls.Internal
{
  // paradigm: passive model;
  internal class PasswordDialogController : IPasswordDialogController 
  {
    private bool _ValidPassword;
    private bool _PasswordVerified;

    private OpcOptions _OpcOptions;
    private readonly IPasswordDialogView _View;
    
    internal PasswordDialogController(IPasswordDialogView view)
    {
      _View = view;
    }
    
    #region IPasswordDialogController Members

    public void OnOK() {
      _OpcOptions.ConfigurationLaunchPassword = _View.Password;
    }

    public void OnPasswordChanged(String password) {
      _View.VerifyPasswordErrorInfo = "";
      _View.VerifyPassword = string.Empty;
      if (SolmetorUser.IsValidPassword(password)) {
        _View.PasswordErrorInfo = "";
        _View.Password = password;
        _ValidPassword = true;
      } else {
        _View.PasswordErrorInfo = res.PasswordError;
        _ValidPassword = false;
      }
      // The verify box opens only for a non-empty, valid password. An empty password is the only
      // case counted as verified without being typed again.
      _View.VerifyPasswordEnabled = password != string.Empty && _ValidPassword;
      _PasswordVerified = password == string.Empty;
      UpdateAllControlDataValid();
    }

    public void OnVerifyPasswordChanged(String password) {
      VerifyPassword(_View.Password, password);
    }

    public OpcOptions Subject {
      get { return _OpcOptions; }
      set {
        // A null subject is replaced by new OpcOptions, and the stored password prefills both
        // fields.
        _OpcOptions = value ?? new OpcOptions();
        _View.Password = _OpcOptions.ConfigurationLaunchPassword;
        _View.VerifyPassword = _OpcOptions.ConfigurationLaunchPassword;
        UpdateAllControlDataValid();
      }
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
      _View.OKEnabled = _ValidPassword && _PasswordVerified;
    }
    #endregion
  }
}
