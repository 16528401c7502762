/*
 * Converts the text of one XML response element into a float, int or string. The Parse path throws
 * XmlException on any failure, and the TryParse path returns false with a default value instead.
 * Each entry point picks an optional required element name ("Float", "String" or none) and a
 * converter function. It passes both to the shared generic method, which checks the name before
 * converting.
 */
using System;
using System.Xml;
using System.Xml.Linq;

namespace Cognex.InSight.Internal
{
	internal class EvResponseParser
	{
		private const string FloatName = "Float";
		private const string StringName = "String";

		private static int Int32Convert(XElement value)
		{
			return XmlConvert.ToInt32(value.Value);
		}

		private static float SingleConvert(XElement value)
		{
			return XmlConvert.ToSingle(value.Value);
		}

		private static string StringConvert(XElement value)
		{
			return value.Value;
		}

		/// <summary>
		/// Accepts either a Float element or an integer element. Convert.ToInt32 rounds a float to
		/// the nearest integer with ties to even, so "2.5" gives 2 and "3.5" gives 4. A value
		/// outside the int range throws OverflowException.
		/// </summary>
		private static int SingleOrInt32Convert(XElement value)
		{
			if (value.Name == FloatName)
			{
				return Convert.ToInt32(SingleConvert(value));
			}
			else
			{
				return Int32Convert(value);
			}
		}

		// for the cases where we expect "Float" as the element name on the response node
		internal static float ParseFloat(XElement response)
		{
			return Parse(response, FloatName, SingleConvert);
		}

		// for the case of "evPic.SetupOffsetAlignment" where the expected result is a Float
		// but is also sometimes a String (Unicode: interesting, ascii: hnnn?) hopefully only
		// returning junk codes that will get caught by the Catch in Parse())
		internal static float ParseAsFloat(XElement response)
		{
			return Parse(response, null, SingleConvert);
		}

		internal static string ParseString(XElement response)
		{
			return Parse(response, StringName, StringConvert);
		}

		internal static string ParseAsString(XElement response)
		{
			return Parse(response, null, StringConvert);
		}

		internal static int ParseAsInt32(XElement response)
		{
			return Parse(response, null, Int32Convert);
		}

		internal static int ParseConvertToInt32(XElement response)
		{
			return Parse(response, null, SingleOrInt32Convert);
		}

		private static T Parse<T>(XElement response, string elementName, System.Func<XElement, T> convertFunc)
		{
			if (response == null)
			{
				throw new ArgumentNullException("response");
			}

			// The name comparison is exact, so a namespaced or differently named element is
			// rejected, and a null elementName skips the check entirely.
			if (elementName != null && response.Name != elementName)
			{
				throw new XmlException("XElement is not a " + elementName);
			}

			try
			{
				return convertFunc(response);
			}
			catch (XmlException)
			{
				// An XmlException from XmlConvert is rethrown unchanged. Any other failure, such
				// as FormatException or OverflowException, is wrapped below so callers only need
				// to catch XmlException.
				throw;
			}
			catch (Exception ex)
			{
				throw new XmlException(ex.Message, ex);
			}
		}

		internal static bool TryParseFloat(XElement response, out float result)
		{
			return TryParse(response, FloatName, SingleConvert, out result);
		}

		internal static bool TryParseAsFloat(XElement response, out float result)
		{
			return TryParse(response, null, SingleConvert, out result);
		}

		internal static bool TryParseString(XElement response, out string result)
		{
			return TryParse(response, StringName, StringConvert, out result);
		}

		internal static bool TryParseAsString(XElement response, out string result)
		{
			return TryParse(response, null, StringConvert, out result);
		}

		internal static bool TryParseAsInt32(XElement response, out int result)
		{
			return TryParse(response, null, Int32Convert, out result);
		}

		internal static bool TryParseConvertToInt32(XElement response, out int result)
		{
			return TryParse(response, null, SingleOrInt32Convert, out result);
		}

		private static bool TryParse<T>(XElement response, string elementName, System.Func<XElement, T> convertFunc, out T result)
		{
			try
			{
				// A null response or a mismatched name returns false without calling the
				// converter. Any converter exception is swallowed by the empty catch, leaving
				// default(T), which is 0 or null.
				if (response != null && (elementName == null || response.Name == elementName))
				{
					result = convertFunc(response);
					return true;
				}
			}
			catch
			{
			}

			result = default(T);
			return false;
		}
	}
}
