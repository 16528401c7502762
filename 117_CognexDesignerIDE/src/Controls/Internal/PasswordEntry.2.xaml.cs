/*
 * A user control that exposes the text of its inner passwordBox as a bindable Password dependency
 * property. The constructor sets Password to an empty string and then calls Init, which subscribes
 * to PasswordChanged so that each edit in the box is copied into Password.
 */
namespace Cognex.Designer.IDE.Controls.Internal;

using System;
using System.Windows;
using System.Windows.Controls;

public partial class PasswordEntry : UserControl
{
    bool init;

    public PasswordEntry()
    {
        InitializeComponent();
        Password = "";
        Init();
    }

    private void Init()
    {
        // The init flag makes sure the PasswordChanged handler is attached at most once, even if
        // Init is called again.
        if (init)
        {
            return;
        }

        init = true;
        passwordBox.PasswordChanged += new RoutedEventHandler(passwordBox_PasswordChanged);
    }

    #region Dependency Properties

    public static readonly DependencyProperty PasswordProperty =
        DependencyProperty.Register("Password", typeof(string), typeof(PasswordEntry),
            new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.None,
                new PropertyChangedCallback(OnPasswordPropertyChanged)));

    public string Password
    {
        get
        {
            // Convert.ToString turns a null stored value into an empty string, so this getter does
            // not return null.
            return Convert.ToString(GetValue(PasswordProperty)); ;
        }
        set
        {
            SetValue(PasswordProperty, value);
        }
    }
    #endregion

    #region Event handlers

    private static void OnPasswordPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }

    void passwordBox_PasswordChanged(object sender, RoutedEventArgs e)
    {
        this.Password = passwordBox.Password;
    }
    #endregion
}
