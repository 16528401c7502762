/*
 * Extends collection events with KeyChanging and KeyChanged, both using the key-change handler
 * type.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public interface ISolmetorKeyedCollectionEvents : ISolmetorCollectionEvents
    {
        event SolmetorCollectionKeyChangeEventHandler KeyChanging;

        event SolmetorCollectionKeyChangeEventHandler KeyChanged;
    }
}
