/*
 * Adds a leaf node to the IDE explorer whose default action, Edit, opens a user-management window
 * on the current UserManagementService. It is exported through System.Composition as a
 * SystemBaseNode, and its text, description, icon and help topic come from resource lookups.
 * EditUsers copies the service's configuration, loads that copy and every saved user row into a
 * new UserService window, and shows it as a centered dialog. Changes go back to the service only
 * when the dialog returns true; otherwise the service keeps its original configuration and users,
 * because the window worked on a separate copy.
 */
namespace UserExplorer
{
    [System.Composition.ExportAttribute(typeof(Cognex.Designer.IDE.Explorer.Nodes.Internal.SystemBaseNode))]
    internal partial class UsersNode : Cognex.Designer.IDE.Explorer.Nodes.Internal.SystemBaseNode
    {
        /// <summary>
        /// Label for the default action, which ExecuteDefaultAction carries out by calling
        /// EditUsers.
        /// </summary>
        public override string DefaultActionName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Cognex.Designer.Authentication.IDE.Properties.Resources.Edit;
            }
        }

        public override string Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetConfigureUsersDescription();
            }
        }

        public override string HelpTopic
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return gJBqqUPIoOUv6xqPmw.ebSNI9qN06lbpaB4ht.Ua07DSfB6G(2328);
            }
        }

        /// <summary>
        /// The looked-up string has to be an absolute URI, because new Uri(string) throws
        /// UriFormatException for anything else.
        /// </summary>
        public override System.Windows.Media.ImageSource Icon
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new System.Uri(gJBqqUPIoOUv6xqPmw.ebSNI9qN06lbpaB4ht.Ua07DSfB6G(2352)));
            }
        }

        public override string Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Cognex.Designer.Authentication.IDE.Properties.Resources.Users;
            }
        }

        /// <summary>
        /// Always false, so the explorer treats this node as a leaf with nothing to expand.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool CanHaveChildren()
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void EditUsers()
        {
            // The UserService is cast to Window when shown, so it serves as both the editor model
            // and the dialog window.
            M37y2iJpiXaTR7r3Lc.UserService userService = new M37y2iJpiXaTR7r3Lc.UserService();
            // Working on a copy means edits made in the dialog cannot reach the service's
            // configuration object or its field objects unless the user accepts.
            Cognex.Designer.Authentication.Internal.UserConfiguration configuration = CopyConfiguration((Cognex.Designer.Authentication.Internal.UserConfiguration)GetServiceConfiguration(_userManagementService));
            // Both the configuration and the saved rows are loaded into the window before it is
            // shown.
            ApplyConfiguration(userService, configuration);
            // Each user is an object[] row, and the whole set is handed over as object[][].
            LoadUsers(userService, (object[][])_userManagementService.GetAllUsers());
            // Blocks until the window closes and returns its nullable DialogResult.
            System.Nullable<bool> result = Cognex.Designer.UI.Utils.WindowManager.ShowCenteredDialog((System.Windows.Window)userService);
            // Comparing the nullable with true treats false and null alike, so a cancelled dialog
            // or one closed without a result writes nothing back.
            if (result == true)
            {
                // The service's configuration is replaced with the one the window now holds,
                // before the rows are written.
                _userManagementService.Configuration = (Cognex.Designer.Authentication.Internal.UserConfiguration)GetUserConfiguration(userService);
                // The rows the window holds are then passed to ConfigureUsers as an
                // IEnumerable<object[]>.
                _userManagementService.ConfigureUsers((System.Collections.Generic.IEnumerable<object[]>)GetUserRecords(userService));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ExecuteDefaultAction()
        {
            // The default action and the Edit command both go through the same path.
            EditUsers();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Cognex.Designer.Authentication.Internal.UserConfiguration CopyConfiguration(Cognex.Designer.Authentication.Internal.UserConfiguration source)
        {
            // Builds a new UserConfiguration carrying the source's authentication type, a copy of
            // its settings and cloned fields.
            Cognex.Designer.Authentication.Internal.UserConfiguration copy = new Cognex.Designer.Authentication.Internal.UserConfiguration();
            SetAuthenticationType(copy, GetAuthenticationType(source));
            // The new Dictionary gets the same entries, so adding or removing keys on the copy
            // leaves the source's dictionary alone, while the values themselves are shared.
            // Settings must be a Dictionary<string, object> at runtime or the cast throws, and a
            // null Settings makes the Dictionary constructor throw ArgumentNullException.
            copy.Settings = new System.Collections.Generic.Dictionary<string, object>((System.Collections.Generic.IDictionary<string, object>)(System.Collections.Generic.Dictionary<string, object>)source.Settings);
            // Each field is replaced by a new UserField from CloneUserField, keeping the same
            // order; for example, a source with three fields yields a new array of three new
            // objects, and editing the second one in the dialog leaves the source's second field
            // unchanged.
            SetConfigFields(copy, System.Linq.Enumerable.ToArray<Cognex.Designer.Authentication.Internal.UserField>(System.Linq.Enumerable.Select<Cognex.Designer.Authentication.Internal.UserField, Cognex.Designer.Authentication.Internal.UserField>((System.Collections.Generic.IEnumerable<Cognex.Designer.Authentication.Internal.UserField>)GetConfigFields(source), UserFieldCloner.CloneUserField)));
            return copy;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetConfigureUsersDescription()
        {
            return Cognex.Designer.Authentication.IDE.Properties.Resources.ConfigureSystemUsers;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetServiceConfiguration(object service)
        {
            // The argument must be a UserManagementService; the returned Configuration is then
            // cast back to UserConfiguration by the caller.
            return ((Cognex.Designer.Authentication.UserManagementService)service).Configuration;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyConfiguration(object userService, object configuration)
        {
            ((M37y2iJpiXaTR7r3Lc.UserService)userService).SetConfiguration((Cognex.Designer.Authentication.Internal.UserConfiguration)configuration);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadUsers(object userService, object users)
        {
            ((M37y2iJpiXaTR7r3Lc.UserService)userService).SetSavedRows((object[][])users);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUserConfiguration(object userService)
        {
            return ((M37y2iJpiXaTR7r3Lc.UserService)userService).GetConfiguration();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUserRecords(object userService)
        {
            return ((M37y2iJpiXaTR7r3Lc.UserService)userService).GetSavedRows();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAuthenticationType(object configuration)
        {
            return ((Cognex.Designer.Authentication.Internal.UserConfiguration)configuration).AuthenticationType;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAuthenticationType(object configuration, object value)
        {
            ((Cognex.Designer.Authentication.Internal.UserConfiguration)configuration).AuthenticationType = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetConfigFields(object configuration)
        {
            return ((Cognex.Designer.Authentication.Internal.UserConfiguration)configuration).Fields;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetConfigFields(object configuration, object fields)
        {
            ((Cognex.Designer.Authentication.Internal.UserConfiguration)configuration).Fields = (Cognex.Designer.Authentication.Internal.UserField[])fields;
        }

        /// <summary>
        /// Produces a field-by-field copy of a UserField for CopyConfiguration.
        /// </summary>
        static class UserFieldCloner
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static Cognex.Designer.Authentication.Internal.UserField CloneUserField(Cognex.Designer.Authentication.Internal.UserField source)
            {
                // The clone gets the source's database column name, default value, name, type and
                // type name, each read from the source and assigned to the new instance.
                Cognex.Designer.Authentication.Internal.UserField clone = new Cognex.Designer.Authentication.Internal.UserField();
                SetDatabaseColumnName(clone, source.DatabaseColumnName);
                // The default value is assigned as is, so for a reference type the clone and the
                // source point at the same object.
                clone.DefaultValue = GetDefaultValue(source);
                SetFieldName(clone, GetFieldName(source));
                SetFieldType(clone, GetFieldType(source));
                SetTypeName(clone, source.TypeName);
                return clone;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetDatabaseColumnName(object field, object value)
            {
                ((Cognex.Designer.Authentication.Internal.UserField)field).DatabaseColumnName = (string)value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDefaultValue(object field)
            {
                return ((Cognex.Designer.Authentication.Internal.UserField)field).DefaultValue;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetFieldName(object field)
            {
                return ((Cognex.Designer.Authentication.Internal.UserField)field).Name;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetFieldName(object field, object value)
            {
                ((Cognex.Designer.Authentication.Internal.UserField)field).Name = (string)value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static System.Type GetFieldType(object field)
            {
                return ((Cognex.Designer.Authentication.Internal.UserField)field).Type;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetFieldType(object field, System.Type value)
            {
                ((Cognex.Designer.Authentication.Internal.UserField)field).Type = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTypeName(object field, object value)
            {
                ((Cognex.Designer.Authentication.Internal.UserField)field).TypeName = (string)value;
            }
        }
    }
}
