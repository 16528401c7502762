/*
 * Script container that registers each user script item child under its name and adds a function
 * for it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.AttributeInfo;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Internal.Functions;

namespace Cognex.Designer.Scripting.Internal.Model
{
    [TypeName( "UserScripts" )]
    [AutoImport(ConflictResolution.ReplaceExistingComponent)]
    public class UserScripts : ScriptContainer
    {
        protected override void OnRegisterChild( IProjectComponent component )
        {
            var script = component as UserScriptItem;

            // Any child that is not a UserScriptItem fails the cast and is neither registered nor
            // given a function.
            if ( script != null )
            {
                RegisterComponent( script, script.Name ); 
                AddNewFunction( script );
            }
        }
    }
}
