/*
 * Wraps members of an object as StandardFunction or StandardTag instances, using the object as
 * their IApplicationComponent. When the member carries a DispatcherAttribute, its dispatcher id is
 * passed on as well.
 */
#pragma warning disable

using System;
using System.Composition;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.VisionPro.Implementation
{
	[Export(typeof(IReflectionGenerator))]
	public class ReflectionGenerator : IReflectionGenerator
	{
		public IFunction CreateFunction(object obj, MethodInfo info)
		{
			// An object that is not an IApplicationComponent becomes null here and is passed on
			// without a check.
			IApplicationComponent applicationComponent = obj as IApplicationComponent;
			if (!Attribute.IsDefined(info, typeof(DispatcherAttribute)))
			{
				return new StandardFunction(applicationComponent, info);
			}
			// Single throws if the method has more than one DispatcherAttribute.
			string dispatcherId = info.GetCustomAttributes<DispatcherAttribute>().Single<DispatcherAttribute>().DispatcherId;
			return new StandardFunction(applicationComponent, info, dispatcherId);
		}

		public IFunction CreateFunction(object obj, string name)
		{
			// Creating a function by name is not supported; this always throws.
			throw new NotSupportedException();
		}

		public ITag CreateTag(object obj, PropertyInfo info)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			IApplicationComponent applicationComponent = obj as IApplicationComponent;
			// Tags require an IApplicationComponent; a null or non-component object throws
			// ArgumentNullException.
			if (!(obj is IApplicationComponent))
			{
				throw new ArgumentNullException("obj", "IApplicationComponent expected.");
			}
			if (!info.IsDefined(typeof(DispatcherAttribute)))
			{
				return new StandardTag(applicationComponent, info.Name);
			}
			string dispatcherId = (string)info.GetCustomAttributes<DispatcherAttribute>().Single<DispatcherAttribute>().DispatcherId;
			return new StandardTag(applicationComponent, info.Name, dispatcherId);
		}

		public ITag CreateTag(object obj, string name)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			IApplicationComponent applicationComponent = obj as IApplicationComponent;
			if (!(obj is IApplicationComponent))
			{
				throw new ArgumentNullException("obj", "IApplicationComponent expected.");
			}
			// The name is not checked against the object's properties here.
			return new StandardTag(applicationComponent, name);
		}
	}
}
