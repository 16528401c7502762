using System;
using System.Text;
using System.Resources;

namespace Cognex.Telvaren.Intellect.Internal
{
	#region Class: TelvarenIntellectResources
	/// <summary>
	/// TelvarenIntellect String Table
	/// </summary>
	public class TelvarenIntellectResources
	{
		#region Fields/Props
		static ResourceManager _resourceMan;
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(_resourceMan, null))
				{
					System.Reflection.Assembly thisAssembly = typeof(TelvarenIntellectResources).Assembly;
					_resourceMan = new ResourceManager("Cognex.Telvaren.Intellect.Properties.Strings", thisAssembly);
				}
				return _resourceMan;
			}
		}	
		#endregion

		#region Methods
		public static string Text(string resourceName)
		{
			return ResourceManager.GetString(resourceName, Cognex.Telvaren.TelvarenApplication.Culture);
		}
		
		public static string Text(TelvarenIntellectModelType type)
		{
			return GetString<TelvarenIntellectModelType>(type);
		}

		public static string Text(TelvarenIntellectImagerType type)
		{
			return GetString<TelvarenIntellectImagerType>(type);
		}
		
		/// <summary>
		/// Get the message associated with this System Error Code.
		/// </summary>
		/// <param name="type">The System Error Code.</param>
		/// <returns>The message associated with the System Error Code.</returns>
		[CoverageExclude]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#")]
		internal static string Text(TelvarenIntellectSystemErrorCode type)
		{
			return GetString<TelvarenIntellectSystemErrorCode>(type);
		}

		/// <summary>
		/// Get the message associated with this Imaging Error Code.
		/// </summary>
		/// <param name="type">The Imaging Error Code.</param>
		/// <returns>The message associated with the Imaging Error Code.</returns>
		[CoverageExclude]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#")]
		internal static string Text(TelvarenIntellectImagingErrorCode type)
		{
			return GetString<TelvarenIntellectImagingErrorCode>(type);
		}

		/// <summary>
		/// Get the message associated with this Product Load Error Code.
		/// </summary>
		/// <param name="type">The Product Load Error Code.</param>
		/// <returns>The message associated with the Product Load Error Code.</returns>
		[CoverageExclude]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#")]
		internal static string Text(TelvarenIntellectProductErrorCode type)
		{
			return GetString<TelvarenIntellectProductErrorCode>(type);
		}

		/// <summary>
		/// Get the message associated with this Login Code.
		/// </summary>
		/// <param name="type">The Login Code.</param>
		/// <returns>The message associated with the Login Code.</returns>
		[CoverageExclude]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#")]
		internal static string Text(TelvarenIntellectLoginCode type)
		{
			return GetString<TelvarenIntellectLoginCode>(type);
		}

		/// <summary>
		/// Get the message associated with this Object's Name.
		/// </summary>
		/// <param name="type">The Object.</param>
		/// <returns>The message associated with the Object's Name.</returns>
		[CoverageExclude]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#")]
		internal static string Text(TelvarenIntellectName type)
		{
			return GetString<TelvarenIntellectName>(type);
		}

		/// <summary>
		/// Get the message associated with this Failure Type.
		/// </summary>
		/// <param name="type">The Failure Type.</param>
		/// <returns>The message associated with the Failure Type.</returns>
		[CoverageExclude]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#")]
		internal static string Text(TelvarenIntellectException type)
		{
			return GetString<TelvarenIntellectException>(type);
		}

		/// <summary>convert value of enum T to string from resources file</summary>
		/// <param name="value">value of enumerate</param>
		/// <typeparam name="T">enum type</typeparam>
		/// <returns>TelvarenIntellect enum value to appropriate string</returns>
		[CoverageExclude]
		private static string GetString<T>(T value)
		{
			// Get string from the resources file with a key: enum type name + '_' + enum name
			Type type = typeof(T);
			string name = type.Name;
			// remove TelvarenIntellect prefix from the type name
			string tag = name.Substring("TelvarenIntellect".Length);
			string suffix = value.ToString();
			string key = tag + "_" + suffix;
			return ResourceManager.GetString(key,
				TelvarenApplication.Culture);
		}
		#endregion
	}
	#endregion
}
