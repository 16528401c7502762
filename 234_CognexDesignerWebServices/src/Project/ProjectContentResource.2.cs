/*
 * Gives read-only access into a ProjectContent's Content dictionary through a slash-separated
 * path. The first segment picks a dictionary entry, and each later segment steps into one public
 * property of the current value. A segment is matched by the property's own name first and by its
 * DataMember name second. Listen, Post, Put and Unlisten all throw NotSupportedException.
 */
using System.Linq;
using System;
using System.Reflection;
using System.Runtime.Serialization;
using Cognex.Diagnostics;
using Cognex.Remoting;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebServices.Project
{
    internal class ProjectContentResource : BaseResource
    {
        /// <summary>
        /// Its Content dictionary is the starting point of every Get lookup.
        /// </summary>
        private readonly ProjectContent _content;

        public ProjectContentResource(ProjectContent content, IRemoteResource parent)
        {
            Parent = parent;
            _content = content;
        }

        public override object Get(string path)
        {
            // RemoveEmptyEntries turns "a//b/" into ["a","b"]; an empty or all-slash path yields
            // no segments, and split[0] then throws.
            var split = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (!_content.Content.ContainsKey(split[0]))
                throw new NotSupportedException("Container not supported");

            var result = _content.Content[split[0]];
            foreach (var item in split.Skip(1))
            {
                // If the previous step returned null, GetType throws NullReferenceException here.
                var props = result.GetType().GetProperties();
                // An exact, case-sensitive match on the property name takes priority over any
                // DataMember alias.
                var prop = props.FirstOrDefault(pi => pi.Name == item);

                if (prop != null)
                {
                    result = prop.GetValue(result);
                }
                else
                { 
                    var context = item;
                    prop = props.FirstOrDefault(pi => 
                        {
                            var att = pi.GetCustomAttribute<DataMemberAttribute>();
                            // Properties without the attribute compare null with the segment, and
                            // segments are never empty, so they never match here; for example,
                            // segment "gain" matches [DataMember(Name="gain")].
                            return string.Equals(att != null ? att.Name : null, context);
                        });

                    if (prop == null)
                        throw new NotSupportedException("Unknown item");

                    result = prop.GetValue(result);
                }
            }

            return result;
        }

        public override void Listen(string path)
        {
            throw new System.NotSupportedException();
        }

        public override object Post(string path, object[] args)
        {
            throw new System.NotSupportedException();
        }

        public override void Put(string path, object value)
        {
            throw new System.NotSupportedException();
        }

        public override void Unlisten(string path)
        {
            throw new System.NotSupportedException();
        }
    }
}
