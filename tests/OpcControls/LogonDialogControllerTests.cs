using System;
using System.Reflection;
using Cognex.InSight.Opc.Controls;
using Cognex.InSight.Opc.Controls.Internal;
using Xunit;

namespace Tests.OpcControls
{
    // The OPC server's logon dialog controller (part 068), as the dialog joins it: each text box that changes tells the
    // controller, which enables OK once the user name and password are valid and the password is confirmed.
    public class LogonDialogControllerTests : ILogonDialogView
    {
        readonly object controller;
        string userName = "", password = "", verifyPassword = "";

        public LogonDialogControllerTests()
        {
            controller = Activator.CreateInstance(typeof(OpcOptions).Assembly.GetType("Cognex.InSight.Opc.Controls.Internal.LogonDialogController"),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { this }, null);
            controller.GetType().GetProperty("Subject").SetValue(controller, new OpcOptions());
        }

        // A text box's change, as the dialog reports it.
        void Changed(ref string field, string value, string handler)
        {
            if (field == value)
                return;
            field = value;
            controller.GetType().GetMethod(handler).Invoke(controller, new object[] { value });
        }

        public bool OKEnabled { get; set; }
        public string UserName { get => userName; set => Changed(ref userName, value, "OnUserNameChanged"); }
        public string Password { get => password; set => Changed(ref password, value, "OnPasswordChanged"); }
        public string VerifyPassword { get => verifyPassword; set => Changed(ref verifyPassword, value, "OnVerifyPasswordChanged"); }
        public string UserNameErrorInfo { set { } }
        public string PasswordErrorInfo { set { } }
        public string VerifyPasswordErrorInfo { set { } }
        public bool VerifyPasswordEnabled { set { } }

        [Fact]
        public void PasswordEditedBackToTheConfirmationEnablesOK()
        {
            Password = "secret";
            VerifyPassword = "secret";
            Assert.True(OKEnabled);
            Password = "secret2";
            Assert.False(OKEnabled);
            Password = "secret";
            Assert.True(OKEnabled);
        }
    }
}
