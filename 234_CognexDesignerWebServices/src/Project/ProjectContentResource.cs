/*
 * Gives read-only, path-based access to the values inside one ProjectContent snapshot; every verb
 * other than Get throws NotSupportedException.
 */
using Cognex.Designer.Core;
using Cognex.Remoting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Cognex.Designer.WebServices.Project
{
  internal class ProjectContentResource : BaseResource
  {
    private readonly ProjectContent _content;

    public ProjectContentResource(ProjectContent content, IRemoteResource parent)
    {
      this._content = content;
      this.Parent = parent;
    }

    public override object Get(string path)
    {
      // Empty segments are dropped, so "a//b/" reads as a then b; an empty or slash-only path
      // leaves no segment, and indexing the first one throws IndexOutOfRangeException.
      string[] strArray = path.Split(new char[1]
      {
        '/'
      }, StringSplitOptions.RemoveEmptyEntries);
      object obj;
      // The first segment must be a key of the content dictionary.
      if (!this._content.Content.ContainsKey(strArray[0]))
        throw new NotSupportedException("Invalid path");
      obj = this._content.Content[strArray[0]];
      using (IEnumerator<string> enumerator = strArray.Skip<string>(1).GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          string nextKey = enumerator.Current;
          PropertyInfo[] properties = obj.GetType().GetProperties();
          // Later segments walk object properties: an exact CLR property name wins, otherwise a
          // property whose DataMember name matches, so serialized names work too.
          PropertyInfo propertyInfo = properties.FirstOrDefault<PropertyInfo>((Func<PropertyInfo, bool>) (pi => pi.Name == nextKey)) ?? properties.FirstOrDefault<PropertyInfo>((Func<PropertyInfo, bool>) (pi => ((DataMemberAttribute) pi.GetCustomAttribute<DataMemberAttribute>())?.Name == nextKey));
          if (!(propertyInfo != (PropertyInfo) null))
            throw new NotSupportedException("Value is not a dictionary or property");
          obj = propertyInfo.GetValue(obj);
        }
      }
      return obj;
    }

    public override void Listen(string path)
    {
      throw new NotSupportedException();
    }

    public override object Post(string path, object[] args)
    {
      throw new NotSupportedException();
    }

    public override void Put(string path, object value)
    {
      throw new NotSupportedException();
    }

    public override void Unlisten(string path)
    {
      throw new NotSupportedException();
    }
  }
}
