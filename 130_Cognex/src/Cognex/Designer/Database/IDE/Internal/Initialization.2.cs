/*
 * Registers the SQLite database class with the IDE template register under a shared
 * "Database.product" template type during initialization, and reports success.
 */
using Cognex.Designer.Core; 
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.Utils;
using Cognex.Designer.IDE.Internal.Templating;

namespace Cognex.Designer.Database.IDE.Internal
{
    using TemplateRegister = Cognex.Designer.IDE.Internal.Templating.TemplateRegister;
    using SQLiteDatabase = Cognex.Designer.Database.Services.Internal.SQLiteDatabase;
    class Initialization : IInitialization
    {
        /// <summary>
        /// A single static instance, so the registration and any reader of this field use the same
        /// template type object.
        /// </summary>
        public static readonly TemplateType DatabaseTemplateType = new TemplateType("Database.product");
        public bool Initialize()
        {
           // Initialize returns true no matter what this registration call does.
           TemplateRegister.RegisterTemplateType(typeof(SQLiteDatabase), DatabaseTemplateType);
           return true;
        }
    }
}
