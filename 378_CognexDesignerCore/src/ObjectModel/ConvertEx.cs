using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Cognex.Designer.Core.ObjectModel
{
    /// <summary>
    /// A set of functions for converting values to different types.
    /// </summary>
    public abstract class ConvertEx
    {
        /// <summary>
        /// Changes the type of a value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="destinationType">Type to convert the value to.</param>
        /// <param name="provider">Culture to use when performing the conversion.</param>
        /// <param name="createValueForNullValueTypes">Relevant only if <paramref name="value"/> is null and
        /// <paramref name="destinationType"/> is a non nullable struct: when true, the result is an instance of
        /// <paramref name="destinationType"/>; when false, an <see cref="InvalidCastException"/> is thrown.</param>
        /// <exception cref="ArgumentNullException"><paramref name="destinationType" /> is <see langword="null" />.</exception>
        /// <exception cref="InvalidCastException"><paramref name="value"/> cannot be converted to the destination
        /// type.</exception>
        /// <returns>Value of type <paramref name="destinationType"/> that represents <paramref name="value"/>.
        /// </returns>
        public static object ChangeType(object value, Type destinationType, IFormatProvider provider = null, bool createValueForNullValueTypes = false)
        {
            object result;

            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }

            if (provider == null)
            {
                // Only the IConvertible step uses the provider. With none given it is the calling
                // thread's culture, so "1,5" can give different numbers on different threads.
                provider = Thread.CurrentThread.CurrentCulture;
            }

            // Null becomes null unless the destination is a non-nullable value type. That case
            // throws, or yields the default instance (0 for int) when createValueForNullValueTypes
            // is true.
            if (value == null)
            {
                if (!ReflectionExtensions.IsValueType(destinationType))
                {
                    return null;
                }

                if (Nullable.GetUnderlyingType(destinationType) != null)
                {
                    return null;
                }

                if (!createValueForNullValueTypes)
                {
                    throw new InvalidCastException("Cannot convert null to a non nullable value type.");
                }

                return Activator.CreateInstance(destinationType);
            }

            // A value that already is of the destination type, or derives from it, is returned as
            // the same object.
            if (destinationType.IsInstanceOfType(value))
            {
                return value;
            }

            // Enums are parsed from the value's text, so both names and numbers work: 2 becomes
            // "2" and then the value 2, even if no member has it. An unknown name makes Enum.Parse
            // throw ArgumentException, not InvalidCastException.
            if (destinationType.GetTypeInfo().IsEnum)
            {
                return Enum.Parse(destinationType, value.ToString());
            }

            // Only a string going to Type is handled here. A name that does not resolve moves on
            // to the later steps.
            if (MakeType(value, destinationType, out result))
            {
                return result;
            }

            IConvertible convertible = value as IConvertible;

            if (convertible != null)
            {
                // Only InvalidCastException is swallowed. FormatException and OverflowException
                // reach the caller, for example "abc" or "300" going to byte.
                try
                {
                    // ToType cannot build Nullable<T>, so an int? target is converted to int, and
                    // the boxed int serves as the int? value.
                    Type basicType = Nullable.GetUnderlyingType(destinationType);

                    if (basicType == null)
                    {
                        basicType = destinationType;
                    }

                    // A basic source such as int or string uses ToType only toward another basic
                    // type. Toward anything else, such as string to int[], it moves on to the
                    // converters and collections. IConvertible sources that are not basic always
                    // try ToType.
                    if (!IsBasicType(convertible.GetType()) || IsBasicType(basicType))
                    {
                        result = convertible.ToType(basicType, provider);
                        return result;
                    }
                }
                catch (InvalidCastException)
                {
                }
            }

            // The destination's converter is asked before the source's. No provider is passed, so
            // TypeConverter uses the current culture. An exception thrown after CanConvertFrom or
            // CanConvertTo returns true is not caught.
            if (MakeByTypeConverter(value, destinationType, out result))
            {
                return result;
            }

            if (MakeArray(value, destinationType, out result))
            {
                return result;
            }

            if (MakeEnumerable(value, destinationType, out result))
            {
                return result;
            }

            // This is reached only after every other step has failed. It retries with T, so int?
            // becomes int.
            if (MakeNullable(destinationType, out var underlyingType))
            {
                return ChangeType(value, underlyingType, provider, createValueForNullValueTypes);
            }

            throw new InvalidCastException("Unable to cast object of type '" + value.GetType().Name + "' to type '" + destinationType.Name + "'");
        }

        /// <summary>
        /// Calculates the length of each rank of the input array. If the input array is jagged, the lengths are taken
        /// from the first subarray at each level.
        /// </summary>
        /// <param name="array">Input.</param>
        /// <param name="rank">Rank of the destination array.</param>
        /// <param name="isJaggedArray">True if the input array is jagged.</param>
        /// <returns>Integer vector with the length of each rank.</returns>
        private static int[] CalculateRankLengths(Array array, int rank, bool isJaggedArray)
        {
            // For a jagged source there is one length per nesting level of the first elements. Two
            // rows whose first row holds 3 give [2, 3]. The count can differ from rank.
            int[] rankLengths = new int[rank];

            if (isJaggedArray)
            {
                rankLengths = GetJaggedArrayLengths(array).ToArray();
            }
            else
            {
                for (int rankIterator = 0; rankIterator < rank; ++rankIterator)
                {
                    rankLengths[rankIterator] = array.GetLength(rankIterator);
                }
            }

            return rankLengths;
        }

        /// <summary>
        /// Converts an array of arbitrary rank, to the destination type.
        /// </summary>
        /// <param name="current">Input array.</param>
        /// <param name="destinationElementType">Destination type.</param>
        /// <param name="rankLengths">Rank lengths.</param>
        /// <param name="isJaggedArray">True if the input array is jagged.</param>
        /// <returns>Array of rank = rankLengths.Length, where each element is of type <paramref
        /// name="destinationElementType"/>.</returns>
        private static Array RecursiveArrayConversion(Array current, Type destinationElementType, int[] rankLengths, bool isJaggedArray)
        {
            // For a jagged source the count is the product of the lengths, so [2, 3] gives 6
            // elements to visit.
            int totalLength = isJaggedArray ? rankLengths.Aggregate(1, (a, b) => a * b) : current.Length;

            int[] indices = new int[rankLengths.Length];

            Array converted = Array.CreateInstance(destinationElementType, rankLengths);

            for (int i = 0; i < totalLength; ++i)
            {
                object subValue = isJaggedArray ? GetJaggedArrayObjectValue(current, indices) : current.GetValue(indices);
                // Elements use the current culture and get no default for null, so a null element
                // going to a value type throws.
                object convertedValue = ChangeType(subValue, destinationElementType, null, false);

                converted.SetValue(convertedValue, indices);

                // The indices advance like an odometer, with the last rank moving fastest: with
                // lengths [2, 3], [0, 2] becomes [1, 0]. After the last element all indices wrap
                // back to zero.
                for (int j = indices.Length - 1; j >= 0; --j)
                {
                    if (indices[j] < rankLengths[j] - 1)
                    {
                        indices[j]++;
                        break;
                    }

                    indices[j] = 0;
                }
            }

            return converted;
        }

        /// <summary>
        /// Determines if the specified <paramref name="type"/> is a basic type.
        /// </summary>
        /// <param name="type">Type to evaluate.</param>
        /// <returns>True if type is a basic type.</returns>
        private static bool IsBasicType(Type type)
        {
            // Enums, nullables and object are not basic; string, DateTime and decimal are.
            return new[]
                {
                    typeof(bool), typeof(byte), typeof(char), typeof(DateTime), typeof(decimal), typeof(double),
                    typeof(short), typeof(int), typeof(long), typeof(sbyte), typeof(float), typeof(ushort),
                    typeof(uint), typeof(ulong), typeof(string)
                }.Any(t => t == type);
        }

        /// <summary>
        /// Checks whether destination is nullable or not, returning its underlying type if it is.
        /// </summary>
        /// <param name="destinationType">Destination type.</param>
        /// <param name="destinationTypeNullable">Nullable type.</param>
        /// <returns>True if <paramref name="destinationType"/> is nullable. False otherwise.</returns>
        private static bool MakeNullable(Type destinationType, out Type destinationTypeNullable)
        {
            // This matches only Nullable<T>, not other generic types.
            if (destinationType.GetTypeInfo().IsGenericType && destinationType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                destinationTypeNullable = destinationType.GetGenericArguments()[0];
                return true;
            }

            destinationTypeNullable = null;
            return false;
        }

        /// <summary>
        /// Converts the input value to the specified destination type by means of a type converter.
        /// </summary>
        /// <param name="value">Input.</param>
        /// <param name="destinationType">Destination type.</param>
        /// <param name="result">Converted value.</param>
        /// <returns>True if the conversion was performed successfully. False otherwise.</returns>
        private static bool MakeByTypeConverter(object value, Type destinationType, out object result)
        {
            Type sourceType = value.GetType();

            TypeConverter destinationConverter = TypeDescriptor.GetConverter(destinationType);

            if (destinationConverter.CanConvertFrom(sourceType))
            {
                result = destinationConverter.ConvertFrom(value);
                return true;
            }

            TypeConverter sourceConverter = TypeDescriptor.GetConverter(sourceType);

            if (sourceConverter.CanConvertTo(destinationType))
            {
                result = sourceConverter.ConvertTo(value, destinationType);
                return true;
            }

            result = null;
            return false;
        }

        /// <summary>
        /// Given an input array and a destination array type, performs an individual conversion of each of the
        /// elements contained in the array. A vector converted to a multi rank array is treated as a jagged array.
        /// </summary>
        /// <param name="value">Array to convert.</param>
        /// <param name="destinationType">Destination type.</param>
        /// <param name="result">Converted value.</param>
        /// <returns>True if the input value is an array and the destination type is also an array of a matching
        /// rank; the result will then be an array containing its converted elements. False otherwise.</returns>
        private static bool MakeArray(object value, Type destinationType, out object result)
        {
            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }

            if (!destinationType.IsArray)
            {
                result = null;
                return false;
            }

            Array currentArray = value as Array;

            if (currentArray == null)
            {
                result = null;
                return false;
            }

            Type destinationElementType = destinationType.GetElementType();
            int destinationArrayRank = destinationType.GetArrayRank();

            // A vector going to a multi-rank type is read as nested arrays, so an object[] of
            // int[] rows fills an int[,]. A jagged destination such as int[][] has rank 1, so each
            // of its rows goes through ChangeType.
            bool isJaggedArray = currentArray.Rank == 1 && destinationArrayRank > 1;
            int[] rankLengths = CalculateRankLengths(currentArray, destinationArrayRank, isJaggedArray);

            if (rankLengths.Length != destinationArrayRank)
            {
                result = null;
                return false;
            }

            result = RecursiveArrayConversion(currentArray, destinationElementType, rankLengths, isJaggedArray);

            return true;
        }

        /// <summary>
        /// Given an array of rank 1, traverses it to count the length of each sub array.
        /// </summary>
        /// <param name="array">Array to calculate the lengths for.</param>
        /// <returns>The lengths of each of the sub arrays within <paramref name="array"/>.</returns>
        internal static IEnumerable<int> GetJaggedArrayLengths(Array array)
        {
            // Only the chain of first elements is measured, so every other subarray must be at
            // least as long or a later read throws. An empty array throws at GetValue(0). The
            // recursion stops at the first element that is not an array, including null.
            List<int> lengths = new List<int>
            {
                // Inserts length of root array.
                array.Length
            };

            // Depends on value of jagged subarray at index 0.
            Array childArray = array.GetValue(0) as Array;
            if (childArray != null)
            {
                lengths.AddRange(GetJaggedArrayLengths(childArray));
            }

            return lengths;
        }

        /// <summary>
        /// Retrieves the element of the specified array at the specified position.
        /// </summary>
        /// <param name="array">Array to retrieve from.</param>
        /// <param name="indices">Indices to index.</param>
        /// <returns>Value contained within the specified array at the specified position.</returns>
        internal static object GetJaggedArrayObjectValue(Array array, IEnumerable<int> indices)
        {
            // One index is used per level, so [1, 2] reads array[1][2]. A value that is not an
            // array ends the walk, and any indices left over are ignored.
            object value = array.GetValue(indices.First());
            Array childArray = value as Array;

            if (childArray != null)
            {
                return GetJaggedArrayObjectValue(childArray, indices.Skip(1));
            }

            return value;
        }

        /// <summary>
        /// Given a source value and a destination type, if destination type is a generic collection and source value
        /// is an enumerable, create an instance of the destination type containing the elements of the source value;
        /// after converting them to the appropriate element type.
        /// </summary>
        /// <param name="value">Input.</param>
        /// <param name="destinationType">Destination type.</param>
        /// <param name="converted">Output.</param>
        /// <returns>True if value can be converted to enumerable.</returns>
        private static bool MakeEnumerable(object value, Type destinationType, out object converted)
        {
            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }

            converted = null;

            if (!destinationType.IsGenericType)
            {
                return false;
            }

            IEnumerable enumerable = value as IEnumerable;

            if (enumerable == null)
            {
                return false;
            }

            Type destinationElementGenericTypeDefinition = destinationType.GetGenericTypeDefinition();

            // Single throws InvalidOperationException for types with two arguments, such as
            // Dictionary<TKey, TValue>.
            Type destinationElementType = destinationType.GetGenericArguments().Single();
            Type destinationElementGenericType = destinationElementGenericTypeDefinition.MakeGenericType(destinationElementType);

            // Interfaces such as IList<int> cannot be created, so they are declined.
            if (destinationElementGenericType.IsInterface)
            {
                return false;
            }

            // This needs a public parameterless constructor. A Nullable<T> target also gets here;
            // CreateInstance then returns null, so it is declined below and left to MakeNullable.
            object result = Activator.CreateInstance(destinationElementGenericType);

            // Only targets that implement non-generic IList qualify, such as List<T>; HashSet<T>
            // is declined.
            IList elementList = result as IList;

            if (elementList == null)
            {
                return false;
            }

            IEnumerator enumerator = enumerable.GetEnumerator();

            try
            {
                while (enumerator.MoveNext())
                {
                    object element = ChangeType(enumerator.Current, destinationElementType, null, false);

                    elementList.Add(element);
                }
            }
            finally
            {
                // The enumerator is disposed as foreach would do it, even when an element
                // conversion throws.
                IDisposable disposable = enumerator as IDisposable;

                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            converted = result;

            return true;
        }

        /// <summary>
        /// Tries to resolve type from string.
        /// </summary>
        /// <param name="value">Input.</param>
        /// <param name="destinationType">type info.</param>
        /// <param name="converted">Resolved type.</param>
        /// <returns>True if type resolved.</returns>
        private static bool MakeType(object value, Type destinationType, out object converted)
        {
            converted = null;

            if (destinationType != typeof(Type))
            {
                return false;
            }

            string name = value as string;

            if (name == null)
            {
                return false;
            }

            converted = Internal.SystemTypeResolver.TypeFromName(name);

            if (converted == null)
            {
                return false;
            }

            return true;
        }
    }
}
