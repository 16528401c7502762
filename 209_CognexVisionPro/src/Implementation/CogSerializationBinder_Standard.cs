using System;
using System.Runtime.Serialization;
using System.Reflection;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation
{
	internal class CogTypeNAssembly
	{
		public string assemblyName;
		public Type type;
	}

	/// <summary>
	/// The CogSerializationBinder_Standard class provides the standard customized behavior used by the CogSerializer in
	/// deserializing
	/// </summary>
	public class CogSerializationBinder_Standard : SerializationBinder
	{
		/// <summary>
		/// Resolves the type from its name and assembly name.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type resolvedType = CogTypeResolveUtils.ResolveType(typeName + ", " + assemblyName);

			return resolvedType;
		}
	}

	/// <summary>
	/// CogDelegateSerializationSurrogate is a serialization surrogate class that assists
	/// Framework serialization in serializing/deserializing delegates. When CogSerializer is
	/// serializing a delegate instance, it will try look for a CogDelegateSerializationSurrogate
	/// and CogDelegateSerializationSurrogate.GetObjectData gets called passing in the
	/// delegate instance to serialize. CogDelegateSerializationSurrogate can deduce
	/// the necessary informations (DelegateType, TargetType, and TargetMethod) from the delegate object,
	/// which is our serialization goal. Since Framework serialization only supports certain delegates,
	/// it's best to add CogDelegateSerializationSurrogate to the soon-to-be serialized object's
	/// surrogates list (via CogSerializer.Surrogates.Add).
	/// </summary>
	[Serializable]
	public class CogDelegateSerializationSurrogate : CogSerializableObjectBase, ISerializationSurrogate, IObjectReference
	{
		private Delegate _del;

		/// <summary>
		/// Constructor
		/// </summary>
		public CogDelegateSerializationSurrogate()
		{
		}

		/// <summary>
		/// Implements ISerializationSurrogate interface
		/// </summary>
		public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
		{
			Delegate del;
			
			del = (Delegate)obj;

			info.SetType(typeof(CogDelegateSerializationSurrogate));  
			
			info.AddValue("DelegateType", del.GetType());
			info.AddValue("TargetType", del.Method.DeclaringType);
			info.AddValue("TargetMethod", del.Method.Name);

			info.AddValue("Target", del.Target);
		}

		/// <summary>
		/// Implements ISerializationSurrogate interface
		/// </summary>
		public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
		{
			return obj;
		}

		/// <summary>
		/// Implements IObjectReference interface
		/// </summary>
		public object GetRealObject(StreamingContext context)
		{
			return _del;
		}

		/// <summary>
		/// Deserialization constructor; recreates the delegate.
		/// </summary>
		protected CogDelegateSerializationSurrogate(SerializationInfo info, StreamingContext context)
		{
			Type delType;
			Type targetType;
			string targetMethod;
			object target;

			delType = (Type)info.GetValue("DelegateType", typeof(Type));
			targetType = (Type)info.GetValue("TargetType", typeof(Type));
			targetMethod = info.GetString("TargetMethod");

			target = info.GetValue("Target", typeof(object));

			if (target != null)
				_del = Delegate.CreateDelegate(delType, target, targetMethod);
			else
				_del = Delegate.CreateDelegate(delType, targetType, targetMethod);
		}												 
	}

	/// <summary>
	/// CogTypeSerializationSurrogate is a serialization surrogate class that assheals
	/// Framework serialization in serializing / deserializing 'system types', such as
	/// System.String, System.Double. When CogSerializer is serializing a type instance, it will try
	/// look for a CogTypeSerializationSurrogate and CogTypeSerializationSurrogate.GetObjectData gets
	/// called passing in the type instance to serialize. CogTypeSerializationSurrogate can deduce
	/// the necessary informations (TypeName and AssemblyName) from the type object, which is our
	/// serialization goal. Since Framework serialization only supports certain Framework built-in
	/// delegates, it's best to add CogTypeSerializationSurrogate to the soon-to-be serialized object's
	/// surrogates list (via CogSerializer.Surrogates.Add).
	/// 
	/// By 'system types', it mainly refers to any primitive types, such a int, double, float, string,
	/// and it also includes Type object that was derived from typeof() operator. In theory, we
	/// might be able to use this surrogate to serialize/deserialize type objects that are in the
	/// graph to be serialized even if we don't have information about the types at compile time.
	/// For example, we can have Object.GetType().GetGenericTypeDefinition() as one of the value of
	/// something in our serializable object graph. Because we know how to serialize/deserialize Type
	/// object, we might be able to serialize a generic type instance in this way.
	/// 
	/// This serialization surrogate doesn't serialize any properties of a Type object, since
	/// they are read-only. 
	/// </summary>
	[Serializable]
	public class CogTypeSerializationSurrogate : CogSerializableObjectBase, ISerializationSurrogate, IObjectReference
	{
		private Type _ty;

		/// <summary>
		/// Constructor
		/// </summary>
		public CogTypeSerializationSurrogate()
		{
		}

		/// <summary>
		/// Implements ISerializationSurrogate interface
		/// </summary>
		public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
		{
			Type ty;

			ty = (Type)obj;

			info.SetType(typeof(CogTypeSerializationSurrogate));

			info.AddValue("TypeName", ty.FullName);
			info.AddValue("AssemblyName", ty.Assembly.FullName);
		}

		/// <summary>
		/// Implements ISerializationSurrogate interface
		/// </summary>
		public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
		{
			return obj;
		}

		/// <summary>
		/// Implements IObjectReference interface
		/// </summary>
		public object GetRealObject(StreamingContext context)
		{
			return _ty;
		}

		/// <summary>
		/// Deserialization constructor; resolves the type.
		/// </summary>
		protected CogTypeSerializationSurrogate(SerializationInfo info, StreamingContext context)
		{
			string typeName;
			string assemName;
			SerializationBinder binder;

			typeName = info.GetString("TypeName");
			assemName = info.GetString("AssemblyName");

			binder = CogSerializationBinder.GetBindingMethod(assemName, typeName);

			_ty = binder.BindToType(assemName, typeName);

			if (_ty == null)
				throw new SerializationException(
					CogLocalizer.FormatString(this.GetType(), "RkMissingTypeAssem", typeName));
		}
	}

	/// <summary>
	/// CogExceptionSerializationSurrogate is a serialization surrogate class that assheals
	/// Framework serialization in serializing / deserializing Exception objects, which
	/// carries informations about the current stack trace. Typically, Framework knows how to
	/// serialize an exception object that is thrown in the same AppDomain where it's serialized
	/// or deserialized. However, since each each target application will be in a separate
	/// AppDomain, whenever an exception is thrown from within a teach pendant plugin back into
	/// the target app, and serializing that exception, Framework cannot serialize or deserialize
	/// the exception correctly because it lacks information about the target process that
	/// such as assemblies that are loaded (it is important to note that Framework serialization
	/// does perform MemberInfo serialization/deserialization when it's serializing Exceptions.)
	/// To solve the problem, we simply add two serialization surrogates to the instance of
	/// CogSerializer that's serializing / deserializing the object graph that may contain
	/// Exceptions - CogExceptionSerializationSurrogate and CogMemberInfoSerializationSurrogate.
	/// 
	/// It's important to ensure that the Exception itself has CogSerializableAttribute
	/// attribute, otherwise CogSerializer will call into Framework serialization mechanism
	/// and Framework serialization will not know how to serialize the object, and throw an
	/// exception. On deserialization, CogExceptionSerializationSurrogate updates the assembly
	/// and type names recorded for the throwing method to the ones found at runtime.
	/// </summary>
	public class CogExceptionSerializationSurrogate : ISerializationSurrogate
	{
		/// <summary>
		/// Implements the ISerializationSurrogate interface
		/// </summary>
		public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
		{
			ISerializable serializable;

			serializable = obj as ISerializable;
			serializable.GetObjectData(info, context);
		}

		/// <summary>
		/// Implements the ISerializationSurrogate interface
		/// </summary>
		public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
		{
			SerializationInfo modifiedInfo = new SerializationInfo(obj.GetType(), new System.Runtime.Serialization.FormatterConverter());

			bool patchVisionTypeName = CogSerializationSurrogate.HasMember(info, "_className");

			SerializationInfoEnumerator infoEnum = info.GetEnumerator();
			if (patchVisionTypeName)
			{
				while (infoEnum.MoveNext())
				{
					if ((infoEnum.Name == "_message") ||
						(infoEnum.Name == "_helpURL") ||
						(infoEnum.Name == "_source") ||
						(infoEnum.Name == "_stackTraceString") ||
						(infoEnum.Name == "_remoteStackTraceString"))
					{
						modifiedInfo.AddValue(infoEnum.Name, infoEnum.Value);
					}
				}
			}
			else
			{
				while (infoEnum.MoveNext())
				{
					object newValue = infoEnum.Value;
					if (infoEnum.Name == "ExceptionMethod" && (newValue is string))
					{
						string methodDesc = (string)newValue;
						string[] parts = methodDesc.Split(new char[] { '\0' });
						if (parts.Length > 3)
						{
							string assemblyName = parts[2];
							string typeName = parts[3];
							Type opType = null;
							opType = CogTypeResolveUtils.ResolveType(typeName + ", " + assemblyName);

							string newMethodDesc = "";
							for (int i = 0; i < parts.Length; ++i)
							{
								if (i == 2 && opType != null)
								{
									newMethodDesc += opType.Assembly.FullName;
								}
								else if (i == 3 && opType != null)
								{
									newMethodDesc += opType.FullName;
								}
								else
								{
									newMethodDesc += parts[i];
								}
								newMethodDesc += "\0";
							}
							newMethodDesc = newMethodDesc.TrimEnd(new char[] { '\0' });
							newValue = newMethodDesc;
						}
					}
					modifiedInfo.AddValue(infoEnum.Name, newValue);
				}
			}
			
			if (patchVisionTypeName)
			{
				CogSerializationSurrogate.SetObjectData(obj, modifiedInfo, context);
			}
			else
			{
				{
					Type[] constrTypes;
					ConstructorInfo constrInfo;

					object[] args;

					constrTypes = new Type[] { typeof(SerializationInfo), typeof(StreamingContext) };
					constrInfo = obj.GetType().GetConstructor(
						BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
						constrTypes, null);

					if (constrInfo == null)
					{
						return null;
					}

					args = new object[] { modifiedInfo, context };

					constrInfo.Invoke(obj, args);
				}
			}
			return obj;
		}

	}


	/// <summary>
	/// CogMemberInfoSerializationSurrogate is the only implementation that's used for serialization of
	/// the System.Reflection.MemberInfoSerializationHolder type. The type is an internal Framework type, which
	/// is used exclusively in the serialization components. There is a 'Special Case' defined
	/// for it, which we are not allowed to define any surrogates within Framework assemblies. Similarly,
	/// when serializing a System.Exception object (actually, it's because exceptions tend to carry
	/// data about the current stack trace,) the Framework serialization mechanism is actually having
	/// to serialize a MemberInfo object to represent the method where the exception occurs, and because
	/// it's an internal type, we cannot add a surrogate for it within Framework assemblies.
	/// 
	/// The only point of this surrogate is that it will detect any point in the
	/// serialized string where there's a "Cognex.VisionPro" is being serialized as a part
	/// of MemberInfo of System.Delegate, and we reconstruct the full name of Cognex.VisionPro.dll
	/// based on current runtime environment. This is a critical step in ensuring a teach pendant 
	/// plugin can call into vision package and starts to work correct when running in a newer or
	/// different version of Cognex.VisionPro.
	/// </summary>
	public class CogMemberInfoSerializationSurrogate : ISerializationSurrogate
	{
		/// <summary>
		/// Implements ISerializationSurrogate
		/// </summary>
		public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Implements ISerializationSurrogate
		/// </summary>
		public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
		{
			SerializationInfo modifiedInfo = new SerializationInfo(obj.GetType(), new System.Runtime.Serialization.FormatterConverter());
			{
				SerializationInfoEnumerator infoEnum;

				infoEnum = info.GetEnumerator();
				while (infoEnum.MoveNext())
				{
					object value = infoEnum.Value; 
					if (value is string && CogTypeResolveUtils.IsVisionProAssembly((string)value))
					{
						CogTypeResolveUtils.CogLatestAssemblyInfo latestInfo = CogTypeResolveUtils.GetLatestAssemblyInfo((string)value);
						if (latestInfo.FoundAssembly)
						{
							value = latestInfo.FullName;
						}
					}
					modifiedInfo.AddValue(infoEnum.Name, value);
				}
			}

			{
				Type[] constrTypes;
				ConstructorInfo constrInfo;

				{
					object[] args;

					constrTypes = new Type[] { typeof(SerializationInfo), typeof(StreamingContext) };
					constrInfo = obj.GetType().GetConstructor(
						BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
						constrTypes, null);

					if (constrInfo == null)
						return null;

					args = new object[] { modifiedInfo, context };

					constrInfo.Invoke(obj, args);
				}
			}
			return obj;
		}
	}

	/// <summary>
	/// CogIntPtrSerializationSurrogate ensures that 64 bit based HImage serialization contexts
	/// can correctly deserializer 32-bit based HImages, since those contain IntPtrs.
	/// </summary> 
	public class CogIntPtrSerializationSurrogate : ISerializationSurrogate
	{
		/// <summary>
		/// Implements ISerializationSurrogate
		/// </summary>
		public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
		{
			ISerializable serializable;

			serializable = obj as ISerializable;
			if (serializable != null)
				serializable.GetObjectData(info, context);
		}

		/// <summary>
		/// Implements ISerializationSurrogate
		/// </summary>
		public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
		{
			long value = info.GetInt64("value");

			// simple verification that they are not too large for a 32-bit IntPtr
			if (IntPtr.Size == 4 && (value > Int32.MaxValue || value < Int32.MinValue))
			{
				value = 0;
			}

			//Set the  m_value private member
			FieldInfo fi = obj.GetType().GetField("m_value", BindingFlags.Instance | BindingFlags.NonPublic);
			fi.SetValue(obj, value);
			return obj;
		}
	}
}
