namespace Cognex.Designer.IDE.Controls.Internal
{
  using System;
  using System.Windows;
  
  /// <summary>
  /// Interaction logic for PasswordEntry.xaml
  /// </summary>
  public partial class PasswordEntry
  {
    /// <summary>
    /// The password dependency property.
    /// </summary>
    public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register(
      "Password",
      typeof(string),
      typeof(PasswordEntry),
      new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.None, OnValueChanged));

    /// <summary>
    /// Initializes a new instance of the <see cref="PasswordEntry"/> class.
    /// </summary>
    public PasswordEntry()
    {
      this.InitializeComponent();

      this.Password = "";

      this.passwordBox.PasswordChanged += (sender, e) =>
      {
        // PasswordBox.Password is not a dependency property, so this handler copies it into one
        // that can be bound. The copy goes one way only: setting Password does not update the box.
        this.Password = this.passwordBox.Password;
      };
    }

    /// <summary>
    /// Gets the password.
    /// </summary>
    public string Password
    {
      get
      {
        // Convert.ToString turns null into an empty string, so callers never get null.
        return Convert.ToString(this.GetValue(PasswordProperty));
      }

      set
      {
        this.SetValue(PasswordProperty, value);
      }
    }

    /// <summary>
    /// Called when value changed.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    private static void OnValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
    }
  }
}
