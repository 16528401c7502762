using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Utils;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    using StandardTag = Cognex.Designer.VisionPro.Implementation.StandardTag; // the copy of StandardTag that is built (399)
    /// <summary>
    /// A static utility class used to publish the tags and functions of a component
    /// </summary>
    public sealed class ObjectPublisher
    {
        #region Public Methods
        /// <summary>
        /// The private constructor keeps the type from being created; every member is static.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ObjectPublisher()
        {
        }

        /// <summary>
        /// All tags and functions will be published
        /// </summary>
        /// <param name="component">A <see cref="IApplicationComponent"/></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PublishAll(IApplicationComponent component)
        {
            // Functions are published before tags, so the log shows the two timings in that order.
            ObjectPublisher.PublishFunctions(component);

            ObjectPublisher.PublishTags(component);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnPublishAll(IApplicationComponent component)
        {
            #region removing tags and functions

            // Tags and functions are removed before the child add-ins are deleted, the reverse of
            // publishing, which adds functions and then tags.
            Host.Tags.RemoveTags(component);

            Host.Functions.RemoveFunctions(component);
            #endregion
            
            #region 删除所有的子 addin

            // Children are copied into an array first because deleting a component can alter the
            // live child collection while it is being walked.
            Handle[] allChildren = component.Handle.Children.ToArray();

            for (int i = 0; i < allChildren.Length; i++)
            {
                Handle handle = allChildren[i];

                Host.Addins.DeleteComponent(handle.GetComponent());
            }

            #endregion
        }

        #endregion

        #region Private Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void PublishFunctions(IApplicationComponent a)
        {
            StandardFunction function;

            //方法
            IEnumerable<MethodInfo> methodInfos;
            string dispatcherId;

            double start = 0;

            start = SystemClock.GetSystemMilliseconds();

            //获取所有被 PublishedAttribute 标记过的 methodinfo 的 IEnumable
            methodInfos = a.GetType().GetMethods().Where(Method => Method.IsDefined(typeof(PublishedAttribute), true));
            //enumarator methodInfos
            using (IEnumerator<MethodInfo> methodClass = methodInfos.GetEnumerator())
            {
                while (methodClass.MoveNext())
                {
                    MethodInfo m = methodClass.Current;

                    // A member without DispatcherAttribute gets an empty dispatcher id rather than
                    // null, so callers never need a null check.
                    dispatcherId = GetDispatcherId(m);

                    //populate a function class
                    function = new StandardFunction(a, m, dispatcherId);

                    //register the function into host.register, use Methodname
                    Host.Register.RegisterComponent(function, m.Name, a);

                    //register the function into host.functions 
                    Host.Functions.AddNewFunction(function);
                }

            }

            // The elapsed milliseconds are passed as a format argument and fill the message's
            // placeholder, so the figure shows in the log text.
            Log.Debug("Publish functions: {0}", SystemClock.GetSystemMilliseconds() - start);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void PublishTags(IApplicationComponent a)
        {
            StandardTag tag;

            //属性集合
            IEnumerable<PropertyInfo> properties;
            string dispatcherId;

            double start = 0; 

            start = SystemClock.GetSystemMilliseconds();

            // Properties come from ObjectExplorer's per-type cache, while methods are reflected
            // afresh on every call; only public members with PublishedAttribute, inherited
            // included, are picked.
            properties = ObjectExplorer.GetCachedProperties(a.GetType()).Where(Tag => Attribute.IsDefined(Tag, typeof(PublishedAttribute), true));

            foreach (PropertyInfo pInfo in properties)
            {
                dispatcherId = GetDispatcherId(pInfo);

                // The tag keeps only the property name, not the PropertyInfo, so the value is
                // resolved later from the name.
                tag = new StandardTag(a, pInfo.Name, dispatcherId);

                //register the tag into Host.Register
                Host.Register.RegisterComponent(tag, tag.DisplayName, a);

                Host.Tags.AddTag(tag);
            }

            Log.Debug("Published tags: {0}", SystemClock.GetSystemMilliseconds() - start);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetDispatcherId(MemberInfo memberInfo)
        {
            // Checking first avoids casting a null result; with inherit set to true, an attribute
            // declared on a base member also counts.
            if (!Attribute.IsDefined(memberInfo, typeof(DispatcherAttribute), true))
            {
                return string.Empty;
            }

            //Get the custom attributes for a specified type of Dispatherattribute that are applied to a specified member and identifies the dispatcher Id.
            DispatcherAttribute dispatcher = (DispatcherAttribute)Attribute.GetCustomAttribute(memberInfo, typeof(DispatcherAttribute), true);

            return dispatcher.DispatcherId;
        }
        #endregion

        private static readonly NLog.Logger Log = SystemLog.GetCurrentClassLogger();
    }
}
