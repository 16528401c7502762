using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Defines a delegate for an application function.
    /// </summary>
    /// <param name="target">The target object.</param>
    /// <param name="parameters">An arrays of parameters.</param>
    /// <returns>The result of the function.</returns>
    public delegate object ApplicationFunction(object target, object[] parameters);

    /// <summary>
    /// Defines a delegate for a property getter.
    /// </summary>
    /// <param name="target">The target object.</param>
    /// <returns>The result of the property.</returns>
    public delegate object Getter(object target);

    /// <summary>
    /// Defines a delegate for a property setter.
    /// </summary>
    /// <param name="target">The target object.</param>
    /// <param name="value">The new value.</param>
    public delegate void Setter(object target, object value);

    /// <summary>
    /// A generator for dynamic methods using IL generation.
    /// </summary>
    internal class DynamicMethodGenerator
    {
        /// <summary>
        /// Prevents instances of the generator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DynamicMethodGenerator()
        {
        }

        /// <summary>
        /// Create a dynamic method for the given MethodInfo.
        /// </summary>
        /// <param name="methodInfo">The method info for the method.</param>
        /// <returns>A dynamically created method delegate.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApplicationFunction CreateDelegate(MethodInfo methodInfo)
        {
            // Owning the method by the declaring type's module lets the generated code reach
            // members visible within that module.
            var dynamicMethod = new DynamicMethod(string.Empty, typeof(object), new[] { typeof(object), typeof(object[]) }, methodInfo.DeclaringType.Module);
            ILGenerator generator = dynamicMethod.GetILGenerator();

            // get the parameter of the method
            ParameterInfo[] parameters = methodInfo.GetParameters();
            Type[] paramTypes = GetParameterTypes(parameters);

            // Each argument is copied into a typed local first so by-reference parameters have an
            // address to pass and to read back after the call.
            LocalBuilder[] locals = new LocalBuilder[paramTypes.Length];

            for (int i = 0; i < paramTypes.Length; i++)
            {
                // The locals are pinned, so the address taken for a by-reference argument stays
                // fixed during the call.
                locals[i] = generator.DeclareLocal(paramTypes[i], true);
            }

            // For instance methods the target is pushed before the arguments, since it becomes the
            // implicit first argument of the call.
            if (methodInfo.IsStatic == false)
            {
                generator.Emit(OpCodes.Ldarg_0);
                if (methodInfo.DeclaringType.IsValueType)
                {
                    generator.Emit(OpCodes.Unbox, methodInfo.DeclaringType);
                }
            }

            // convert object to givemn by the target type
            for (int i = 0; i < paramTypes.Length; i++)
            {
                // The parameters array must hold at least as many elements as the method has
                // parameters, or the element load throws at run time.
                generator.Emit(OpCodes.Ldarg_1);
                EmitFastInt(generator, i);
                generator.Emit(OpCodes.Ldelem_Ref);
                // A null element unboxed to a value type throws, so value-type parameters need a
                // non-null argument.
                EmitCastToReference(generator, paramTypes[i]);
                generator.Emit(OpCodes.Stloc, locals[i]);
            }

            for (int i = 0; i < paramTypes.Length; i++)
            {
                // By-reference parameters receive the address of their local, so the callee writes
                // into the local, which is copied back below.
                if (parameters[i].ParameterType.IsByRef)
                {
                    generator.Emit(OpCodes.Ldloca_S, locals[i]);
                }
                else
                {
                    generator.Emit(OpCodes.Ldloc, locals[i]);
                }
            }

            // call the method on the target
            if (methodInfo.IsStatic || methodInfo.DeclaringType.IsValueType)
            {
                generator.EmitCall(OpCodes.Call, methodInfo, null);
            }
            else
            {
                // A null target makes the virtual call throw instead of invoking the method on
                // null.
                generator.EmitCall(OpCodes.Callvirt, methodInfo, null);
            }

            // if the method return is void, return null
            if (methodInfo.ReturnType == typeof(void))
            {
                // Void methods still need a value on the stack, because the delegate returns
                // object.
                generator.Emit(OpCodes.Ldnull);
            }
            else
            {
                EmitBoxIfNeeded(generator, methodInfo.ReturnType);
            }

            // write the by-reference parameters back to the parameter array
            for (int i = 0; i < paramTypes.Length; i++)
            {
                // The result stays on the stack under this loop; the write-back leaves the stack
                // as it was, so the final return still returns the result.
                if (parameters[i].ParameterType.IsByRef)
                {
                    generator.Emit(OpCodes.Ldarg_1);
                    EmitFastInt(generator, i);
                    generator.Emit(OpCodes.Ldloc, locals[i]);
                    // Value-type locals must be boxed before being stored into the object array.
                    if (locals[i].LocalType.IsValueType)
                    {
                        generator.Emit(OpCodes.Box, locals[i].LocalType);
                    }

                    generator.Emit(OpCodes.Stelem_Ref);
                }
            }

            generator.Emit(OpCodes.Ret);

            ApplicationFunction invoker = (ApplicationFunction)dynamicMethod.CreateDelegate(typeof(ApplicationFunction));
            return invoker;
        }

        /// <summary>
        /// Create a dynamic getter method for the given PropertyInfo.
        /// </summary>
        /// <param name="propInfo">The PropertyInfo of the property.</param>
        /// <returns>A dynamically created getter method delegate.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Getter GetPropertyGetter(PropertyInfo propInfo)
        {
            var dynamicMethod = new DynamicMethod(string.Empty, typeof(object), new[] { typeof(object) }, propInfo.DeclaringType.Module);
            ILGenerator generator = dynamicMethod.GetILGenerator();

            generator.Emit(OpCodes.Ldarg_0);
            // The property must have a public getter, or the call is emitted with a null method.
            generator.EmitCall(OpCodes.Callvirt, propInfo.GetGetMethod(), null);

            // Value-type property values are boxed so every getter returns object; e.g. an int of
            // 5 comes back as a boxed 5.
            EmitBoxIfNeeded(generator, propInfo.PropertyType);
            generator.Emit(OpCodes.Ret);

            Getter getter = (Getter)dynamicMethod.CreateDelegate(typeof(Getter));
            return getter;
        }

        /// <summary>
        /// Create a dynamic setter method for the given PropertyInfo.
        /// </summary>
        /// <param name="propInfo">The PropertyInfo of the property.</param>
        /// <returns>A dynamically created setter method delegate.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Setter GetPropertySetter(PropertyInfo propInfo)
        {
            var dynamicMethod = new DynamicMethod(string.Empty, null, new[] { typeof(object), typeof(object) }, propInfo.DeclaringType.Module);
            ILGenerator generator = dynamicMethod.GetILGenerator();

            generator.Emit(OpCodes.Ldarg_0);
            generator.Emit(OpCodes.Ldarg_1);
            // The incoming object is unboxed or cast to the property type before the setter call,
            // so a value of the wrong type throws.
            EmitCastToReference(generator, propInfo.PropertyType);
            generator.EmitCall(OpCodes.Callvirt, propInfo.GetSetMethod(), null);

            generator.Emit(OpCodes.Ret);

            Setter setter = (Setter)dynamicMethod.CreateDelegate(typeof(Setter));
            return setter;
        }

        /// <summary>
        /// Emit casting to a reference type.
        /// </summary>
        /// <param name="code">The code generator.</param>
        /// <param name="type">The type to cast to.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EmitCastToReference(ILGenerator code, Type type)
        {
            // Value types are unboxed into their own type; reference types only get a checked
            // cast.
            if (type.IsValueType)
            {
                code.Emit(OpCodes.Unbox_Any, type);
            }
            else
            {
                code.Emit(OpCodes.Castclass, type);
            }
        }

        /// <summary>
        /// Emit a box opcode if needed.
        /// </summary>
        /// <param name="code">The code generator.</param>
        /// <param name="type">The type of the object.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EmitBoxIfNeeded(ILGenerator code, Type type)
        {
            if (type.IsValueType)
            {
                code.Emit(OpCodes.Box, type);
            }
        }

        /// <summary>
        /// Emit a integer value.
        /// </summary>
        /// <param name="code">The code generator.</param>
        /// <param name="value">The integer value.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EmitFastInt(ILGenerator code, int value)
        {
            // Values from -1 to 8 have single-byte opcodes with the constant built in.
            switch (value)
            {
                case -1:
                    code.Emit(OpCodes.Ldc_I4_M1);
                    return;
                case 0:
                    code.Emit(OpCodes.Ldc_I4_0);
                    return;
                case 1:
                    code.Emit(OpCodes.Ldc_I4_1);
                    return;
                case 2:
                    code.Emit(OpCodes.Ldc_I4_2);
                    return;
                case 3:
                    code.Emit(OpCodes.Ldc_I4_3);
                    return;
                case 4:
                    code.Emit(OpCodes.Ldc_I4_4);
                    return;
                case 5:
                    code.Emit(OpCodes.Ldc_I4_5);
                    return;
                case 6:
                    code.Emit(OpCodes.Ldc_I4_6);
                    return;
                case 7:
                    code.Emit(OpCodes.Ldc_I4_7);
                    return;
                case 8:
                    code.Emit(OpCodes.Ldc_I4_8);
                    return;
            }

            // Values that fit a signed byte use the short form, so 100 takes two bytes of IL
            // instead of five.
            if ((value >= -128) && (value <= 127))
            {
                code.Emit(OpCodes.Ldc_I4_S, (sbyte)value);
            }
            else
            {
                code.Emit(OpCodes.Ldc_I4, value);
            }
        }

        /// <summary>
        /// Gets the types of the parameters, using the element type for by-reference parameters.
        /// </summary>
        /// <param name="parameters">The parameters of the method.</param>
        /// <returns>The parameter types.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Type[] GetParameterTypes(ParameterInfo[] parameters)
        {
            Type[] paramTypes = new Type[parameters.Length];

            for (int i = 0; i < paramTypes.Length; i++)
            {
                if (parameters[i].ParameterType.IsByRef)
                {
                    // A by-reference parameter such as ref int gives int here, so the local holds
                    // the value itself and not a reference.
                    paramTypes[i] = parameters[i].ParameterType.GetElementType();
                }
                else
                {
                    paramTypes[i] = parameters[i].ParameterType;
                }
            }

            return paramTypes;
        }
    }
}
