/*
 * Registers the SQLite database type under a single shared "Database" template type when
 * initialization runs.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;

namespace Cognex.Designer.Database.IDE.Internal
{
  internal class Initialization : IInitialization
	{
    public static readonly TemplateType DatabaseTemplateType = new TemplateType("Database");

    public bool Initialize()
    {
      // The static field means every caller shares this one TemplateType instance; Initialize then
      // returns true without checking the registration.
      TemplateRegister.RegisterTemplateType(typeof(SQLiteDatabase), DatabaseTemplateType);

      return true;
    }
  }
}
