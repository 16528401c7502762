/*
 * Holds the tags of one block keyed by name, with typed lookup. Get returns null when a key is
 * missing or holds another tag type, so the nested CMT and EZT text reads yield null at any
 * missing step. Both also return null outside cell tag blocks.
 */
using System.Collections.Generic;

namespace Cognex.InSight.Job.Ise.Tags
{
  public class TagSet: Dictionary<string, Tag>
  {
    public TagType TagType { get; }

    public string Comment
    {
      get
      {
        if( TagType != TagType.CellTags )
          return null;
        return ReadNestedTXTTag( "CMT" );
      }
    }

    public string EasyBuilderTag
    {
      get
      {
        if( TagType != TagType.CellTags )
          return null;
        return ReadNestedTXTTag( "EZT" );
      }
    }

    public TagSet( TagType type )
    {
      TagType = type;
    }

    public TTag Get<TTag>( string key ) where TTag: Tag
    {
      if( !TryGetValue( key, out var tag ) )
      {
        return null;
      }

      return tag as TTag;
    }

    private string ReadNestedTXTTag( string topLevelTagName )
    {
      return Get<TagGroup>( topLevelTagName )?.SubTags?.Get<StringTag>( "TXT" )?.Value;
    }
  }
}
