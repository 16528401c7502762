namespace Cognex.Designer.AuditTrail.IDE.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0"), DebuggerNonUserCode]
    public class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Cognex.Designer.AuditTrail.IDE.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static string _0TableAlreadyExists
        {
            get
            {
                return ResourceManager.GetString(ResourceLookup.gssVbKTvi1(0), resourceCulture);
            }
        }

        public static string ATableCalled0AlreadyExistsAndIsInAValidFormIt
        {
            get
            {
                return ResourceManager.GetString(ResourceLookup.gssVbKTvi1(44), resourceCulture);
            }
        }

        public static string ATableCalled0AlreadyExistsYouNeedToDeleteThis
        {
            get
            {
                return ResourceManager.GetString(ResourceLookup.gssVbKTvi1(138), resourceCulture);
            }
        }

        public static string EnableAuditTrail
        {
            get
            {
                return ResourceManager.GetString(ResourceLookup.gssVbKTvi1(232), resourceCulture);
            }
        }

        public static string New
        {
            get
            {
                return ResourceManager.GetString(ResourceLookup.gssVbKTvi1(268), resourceCulture);
            }
        }

        public static string SelectedDatabase
        {
            get
            {
                return ResourceManager.GetString(ResourceLookup.gssVbKTvi1(278), resourceCulture);
            }
        }

        public static string SelectedTable
        {
            get
            {
                return ResourceManager.GetString(ResourceLookup.gssVbKTvi1(314), resourceCulture);
            }
        }

        public static string TheEnteredTagDoesNotExist
        {
            get
            {
                return ResourceManager.GetString(ResourceLookup.gssVbKTvi1(344), resourceCulture);
            }
        }

        public static string TheSelectedTableDoesNotHaveTheCorrectStructureFor
        {
            get
            {
                return ResourceManager.GetString(ResourceLookup.gssVbKTvi1(398), resourceCulture);
            }
        }

        public static string UnableToCreate0Table
        {
            get
            {
                return ResourceManager.GetString(ResourceLookup.gssVbKTvi1(500), resourceCulture);
            }
        }

        public static string UserTag
        {
            get
            {
                return ResourceManager.GetString(ResourceLookup.gssVbKTvi1(544), resourceCulture);
            }
        }

        public static string YouMustSelectADatabase
        {
            get
            {
                return ResourceManager.GetString(ResourceLookup.gssVbKTvi1(562), resourceCulture);
            }
        }

        public static string YouMustSelectATable
        {
            get
            {
                return ResourceManager.GetString(ResourceLookup.gssVbKTvi1(610), resourceCulture);
            }
        }

        public static string YouMustSelectATagThatWillStoreTheUsername
        {
            get
            {
                return ResourceManager.GetString(ResourceLookup.gssVbKTvi1(652), resourceCulture);
            }
        }
    }
}
