/*
 * Stores one object per name and returns it later, returning null for names never stored.
 */
namespace Cognex.Designer.IDE.Internal.Commands
{
  using System.Collections.Generic;

  internal sealed class StateRecorder
  {
    private readonly Dictionary<string, object> mDictionary;

    public StateRecorder()
    {
      // InvariantCultureIgnoreCase makes "Cam1" and "CAM1" the same key, so storing under either
      // replaces the other's state.
      this.mDictionary = new Dictionary<string, object>(System.StringComparer.InvariantCultureIgnoreCase);
    }

    public object GetState(string name)
    {
      if ( !this.mDictionary.ContainsKey(name) )
      {
        return null;
      }

      return this.mDictionary[name];
    }

    public void StoreState(string name, object state)
    {
      if ( this.mDictionary.ContainsKey(name) )
      {
        this.mDictionary[name] = state;
      }
      else
      {
        this.mDictionary.Add(name, state);
      }
    }
  }
}
