/*
 * Looks up fields, properties and methods of TReflected by name, including non-public instance
 * members, searching the type itself and then each base type up to object. The public lookups
 * reject a null name. Field and property lookups throw when nothing is found, but method lookups
 * return null. GetInstanceMethod builds a delegate whose first parameter receives the instance and
 * whose other parameters select the overload. Construct creates an instance even through a
 * non-public parameterless constructor.
 */
using System;
using System.Linq;
using System.Reflection;

namespace System
{
    public class Reflector<TReflected>
        where TReflected : class {

        /// <summary>
        /// Only instance members are matched, so static members are never found by these lookups.
        /// </summary>
        const BindingFlags GetFieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        const BindingFlags GetMethodFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public FieldInfo GetFieldInfo( string fieldName ) {
            if( fieldName == null )
                throw new ArgumentNullException( "fieldName" );
            FieldInfo fieldInfo = GetFieldFromTypeTree( fieldName );
            if( fieldInfo == null )
                throw new InvalidOperationException( string.Format( "Field '{0}' does not exist in type {1}", fieldName, typeof( TReflected ) ) );

            return fieldInfo;
        }

        public PropertyInfo GetPropertyInfo( string propertyName ) {
            if( propertyName == null )
                throw new ArgumentNullException( "propertyName" );
            PropertyInfo fieldInfo = GetPropertyFromTypeTree( propertyName );
            if( fieldInfo == null )
                throw new InvalidOperationException( string.Format( "Property '{0}' does not exist in type {1}", propertyName, typeof( TReflected ) ) );

            return fieldInfo;
        }

        /// <summary>
        /// Without argument types, Type.GetMethod throws AmbiguousMatchException when a type in the
        /// chain declares several overloads of this name.
        /// </summary>
        public MethodInfo GetMethodInfo( string methodName ) {
            if( methodName == null )
                throw new ArgumentNullException( "methodName" );
            MethodInfo methodInfo = GetMethodInfoFromTypeTree( methodName );
            return methodInfo;
        }

        public MethodInfo GetMethodInfo( string methodName, Type[] argumentTypes ) {
            if( methodName == null )
                throw new ArgumentNullException( "methodName" );
            MethodInfo methodInfo = GetMethodInfoFromTypeTree( methodName, argumentTypes );
            return methodInfo;
        }

        public TReflected Construct() {
            // The true argument lets Activator use a non-public parameterless constructor.
            return (TReflected)Activator.CreateInstance( typeof( TReflected ), true );
        }

        public TDelegateType GetInstanceMethod<TDelegateType>( string methodName ) {
            if( methodName == null )
                throw new ArgumentNullException( "methodName" );

            // For Func<TReflected, int, string>, Invoke's parameters are (TReflected, int); the
            // first must equal TReflected exactly, so a base or derived type is rejected.
            Type firstParameter = (from p in typeof( TDelegateType ).GetMethod( "Invoke" ).GetParameters() select p.ParameterType).FirstOrDefault();
            if( firstParameter != typeof( TReflected ) )
                throw new InvalidOperationException( string.Format( "First argument to delegate must be of type {0}", typeof( TReflected ) ) );

            // Skipping the first parameter leaves {int} in the example above, and these types pick
            // the overload.
            Type[] parameterTypes = ( from p in typeof( TDelegateType ).GetMethod( "Invoke" ).GetParameters() select p.ParameterType ).Skip( 1 ).ToArray();

            var methodInfo = GetMethodInfoFromTypeTree( methodName, parameterTypes );
            if( null == methodInfo )
              throw new InvalidOperationException( string.Format( "Could not find appropriate overload for method named {0} in type {1}.", methodName, typeof( TReflected ) ) );

            // Passing no target makes an open instance delegate, so each call's first argument is
            // the object the method runs on.
            return (TDelegateType)(object)Delegate.CreateDelegate( typeof( TDelegateType ), methodInfo );
        }

        public void GetInstanceMethod<TDelegateType>( string methodName, out TDelegateType method ) {
            method = GetInstanceMethod<TDelegateType>( methodName );
        }

        private FieldInfo GetFieldFromTypeTree( string fieldName ) {
            // The walk ends once BaseType is null, after object. The first match, nearest the
            // derived type, is returned, so a member that shadows one in a base type hides it.
            for( Type type = typeof( TReflected ); null != type; type = type.BaseType ) {
                FieldInfo fieldInfo = type.GetField( fieldName, GetFieldFlags );
                if( fieldInfo != null )
                    return fieldInfo;
            }

            return null;
        }

        private PropertyInfo GetPropertyFromTypeTree( string propertyName ) {
            for( Type type = typeof( TReflected ); null != type; type = type.BaseType ) {
                // Reuses the field flags, which have the same value as the method flags.
                PropertyInfo propertyInfo = type.GetProperty( propertyName, GetFieldFlags );
                if( propertyInfo != null )
                    return propertyInfo;
            }

            return null;
        }

        private MethodInfo GetMethodInfoFromTypeTree( string methodName ) {
            for( Type type = typeof( TReflected ); null != type; type = type.BaseType ) {
                MethodInfo methodInfo = type.GetMethod( methodName, GetMethodFlags );
                if( methodInfo != null )
                    return methodInfo;
            }

            return null;
        }

        private MethodInfo GetMethodInfoFromTypeTree( string methodName, Type[] argumentTypes ) {
            for( Type type = typeof( TReflected ); null != type; type = type.BaseType ) {
                MethodInfo methodInfo = type.GetMethod( methodName, GetMethodFlags, null, argumentTypes, null );
                if( methodInfo != null )
                    return methodInfo;
            }

            return null;
        }
    }
}
