namespace Cognex.Designer.Authentication.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Functions;
  using Cognex.Designer.Core.Functions.Internal;
  using Cognex.Designer.Core.ObjectModel;

  /// <summary>
  /// A user management function to add a user.
  /// </summary>
  internal class AddUserFunction : ApplicationComponent, IFunction
  {
    private readonly UserManagementService owner;
    private readonly ArgumentDescriptor[] arguments;

    /// <summary>
    /// Initializes a new instance of the AddUserFunction class.
    /// </summary>
    /// <param name="owner">The user management service associated with this function.</param>
    /// <param name="fields">The list of fields to be entered for each user.</param>
    public AddUserFunction(UserManagementService owner, IEnumerable<UserField> fields)
    {
      this.owner = owner;

      var list = new List<ArgumentDescriptor> {
                new ArgumentDescriptor("Username", typeof(string)),
                new ArgumentDescriptor("Password", typeof(string))
            };
      list.AddRange(fields.Select(f => new ArgumentDescriptor(f.Name, f.Type)));

      this.arguments = list.ToArray();
    }

    /// <inheritdoc/>
    public ArgumentDescriptor[] Arguments => this.arguments;

    /// <inheritdoc/>
    public bool CanExecute => true;

    /// <inheritdoc/>
    public string Information => string.Empty;

    /// <inheritdoc/>
    public bool IsObsolete => false;

    /// <inheritdoc/>
    public IApplicationComponent Owner => this.owner;

    /// <inheritdoc/>
    public string[] References => new string[] { };

    /// <inheritdoc/>
    public Type ReturnType => null;

    /// <inheritdoc/>
    public object Execute(object[] @params)
    {
      this.owner.AddUser(@params);
      return null;
    }
  }
}
