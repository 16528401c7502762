using System;
using System.Reflection;
using System.Collections;
using System.Globalization;
using System.Resources;

#pragma warning disable 1591

namespace Cognex.VisionPro
{
	/// <summary>
	/// This class provides developers with the ability to create new UserControls, classes or services without having to 
	/// worry about .net resourceation or their different localization usage on windows NT/2000/XP and 9x/Me. Can be used 
	/// as a parallel approach to .net resources.
	/// </summary>
	public class CogLocalizer
	{
		/// <summary>
		/// This method should be called only once during the design and development of 'VisionPro' supported 
		/// UserControls/applications, if either '.net resource editor or RC/RCT resource editor' is not being used.
		/// It sets locale(language) content according to 'Environment.OSVersion.Version.Major' and 'CultureInfo.UICulture.LCID'.
		/// As these values returned by these methods can not be changed without changing .net framework, so it is not a 
		/// dynamic API.
		/// </summary>
		public static void SetVisionProCulture()
		{
			if (oldDic_ == null)
			{
				// Created lazily on first use, from a COM class looked up by CLSID; it fails where
				// that class is not registered.
				oldDic_ = (Implementation.ICogDictionary)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("CE8B6334-C7A0-11D3-BF42-006008BE1019")));
			}
			
			// Before Vista, the neutral Chinese culture is mapped to the PRC language id
			if (Environment.OSVersion.Version.Major < 6 && CultureInfo.CurrentUICulture.LCID == 4)
			{
				oldDic_.LanguageID = 2052;
			}
			else
			{
				oldDic_.LanguageID = CultureInfo.CurrentUICulture.LCID;
			}

		}

		private static Implementation.ICogDictionary oldDic_ = null;

		/// <summary>
		///  Returns the value of the string resource named by the key parameter from source.resource's resource set.
		/// </summary>
		/// <param name="source">Type of the caller object.</param>
		/// <param name="strKey">Name of the resource to retrieve (not case-sensitive).</param>
		/// <returns>The resource value.</returns>
		public static string GetString(Type source, string strKey)
		{
			if (oldDic_ == null)
			{
				oldDic_ = (Implementation.ICogDictionary)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("CE8B6334-C7A0-11D3-BF42-006008BE1019")));
			}

			string str = getStringRM(source.Assembly).GetString(strKey);
			// check the shared resources for a given key before trying the
			// resources of the given type
			if (str == null)
			{
				return (new ResourceManager(source).GetString(strKey));
			}
			return str;
		}

		/// <summary>
		/// Replaces parameter arg0 with the value of the string resource named by the key parameter from 
		/// source.resource's resource set.
		/// </summary>
		/// <param name="source">Type of the caller object.</param>
		/// <param name="strKey">Name of the resource to retrieve (not case-sensitive).</param>
		/// <param name="arg0">A object to replace format item in the resource value.</param>
		/// <returns>The formatted resource value.</returns>
		public static string FormatString(Type source, string strKey, object arg0)
		{
			string strRes = GetString(source, strKey);
			// A missing key gives a null format string, which string.Format rejects with
			// ArgumentNullException.
			return (string.Format(strRes, arg0));
		}

		/// <summary>
		/// Replaces parameter value of the string resource named by the key parameter from source.resource's 
		/// resource set with format items of arg0 and arg1.
		/// </summary>
		/// <param name="source">Type of the caller object.</param>
		/// <param name="strKey">Name of the resource to retrieve (not case-sensitive).</param>
		/// <param name="arg0">A object to replace format item in the resource value.</param>
		/// <param name="arg1">A object to replace format item in the resource value.</param>
		/// <returns>The formatted resource value.</returns>
		public static string FormatString(Type source, string strKey, object arg0, object arg1)
		{
			string strRes = GetString(source, strKey);
			return (string.Format(strRes, arg0, arg1));
		}

		/// <summary>
		/// Replaces parameter value of the string resource named by the key parameter from source.resource's 
		/// resource set with format items of arg0, arg1, and arg2. 
		/// </summary>
		/// <param name="source">Type of the caller object.</param>
		/// <param name="strKey">Name of the resource to retrieve (not case-sensitive).</param>
		/// <param name="arg0">A object to replace format item in the resource value.</param>
		/// <param name="arg1">A object to replace format item in the resource value.</param>
		/// <param name="arg2">A object to replace format item in the resource value.</param>
		/// <returns>The formatted resource value.</returns>
		public static string FormatString(Type source, string strKey, object arg0, object arg1, object arg2)
		{
			string strRes = GetString(source, strKey);
			return (string.Format(strRes, arg0, arg1, arg2));
		}

		/// <summary>
		/// Returns the help file that is specified in the source.resource's resource set. If not specified, 
		/// it will return string.empty.
		/// </summary>
		/// <param name="source">Type of the caller object.</param>
		/// <returns>The help file path.</returns>
		public static string GetHelpFile(Type source)
		{
			// The "RkHelpFile" key is resolved in the same order as GetString; a missing entry
			// gives an empty string, never null.
			string strHelpFile = GetString(source, "RkHelpFile");
			if (strHelpFile == null)
			{
				strHelpFile = string.Empty;
			}

			return strHelpFile;
		}

		//a runtime constructor
		/// <summary>
		///  Initializes a new instance of the CogLocalizer class.
		/// </summary>
		/// <param name="resSource">The type of the caller object.</param>
		public CogLocalizer(Type resSource)
		{
			//if a Form class, need resouce for both string and Form, but a Form could be a object of the Control class
			if (resSource.IsSubclassOf(typeof(System.Windows.Forms.Form)) || resSource.IsSubclassOf(typeof(System.Windows.Forms.Control)))
			{ 
				uirm_ = new ResourceManager(resSource);
			}
			srm_ = getStringRM(resSource.Assembly);
		}


		// The list of pre-created Assembly -> string resourc manager
		private static Hashtable srms_ = new Hashtable(2);

		// Returns a ResourceManager for a given Assemby.
		protected static ResourceManager getStringRM(Assembly assem)
		{
			ResourceManager rm;
			lock (srms_.SyncRoot)
			{
				rm = (ResourceManager)srms_[assem];
				if (rm == null)
				{
					rm = new ResourceManager(assem.GetName().Name +".strings", assem);
					srms_.Add(assem, rm);
				}
			}
			return rm;
		}


		// Returns the value of the string resource for the given key, looking first in the locally associated 
		// Assembly and then here. If it can't finnd the key in both, it returns null.
		/// <summary>
		///  Returns the value of the string resource for the given key.
		/// </summary>
		/// <param name="strkey">The key of the string resource to retrieve.</param>
		public string GetString(string strkey)
		{ // Internal use only
			string s = null;

			if (uirm_ != null)
			{
				s = uirm_.GetString(strkey);
			}

			if ((s == null) && (srm_ != null))
			{
				s = srm_.GetString(strkey);
			}

			return s;
		}

		// Replaces parameter arg0 with the value of the string resource for the given key, looking first in 
		// the locally associated Assembly and then here. If it can't finnd the key in both, it returns null.
		/// <param name="strKey">The key of the string resource to retrieve.</param>
		/// <param name="arg0">A object to replace format item in the resource value.</param>
		public string FormatString(string strKey, object arg0)
		{
			string strRes = this.GetString(strKey);
			return (string.Format(strRes, arg0));
		}

		// Replaces parameter value of the string resource for the given key, looking first in the locally 
		// associated Assembly and then here. If it can't finnd the key in both, it returns null.
		/// <param name="strKey">The key of the string resource to retrieve.</param>
		/// <param name="arg0">A object to replace format item in the resource value.</param>
		/// <param name="arg1">A object to replace format item in the resource value.</param>
		public string FormatString(string strKey, object arg0, object arg1)
		{
			string strRes = this.GetString(strKey);
			return (string.Format(strRes, arg0, arg1));
		}

		// Replaces parameter value of the string resource for the given key, looking first in the locally 
		// associated Assembly and then here. If it can't finnd the key in both, it returns null.
		/// <param name="strKey">The key of the string resource to retrieve.</param>
		/// <param name="arg0">A object to replace format item in the resource value.</param>
		/// <param name="arg1">A object to replace format item in the resource value.</param>
		/// <param name="arg2">A object to replace format item in the resource value.</param>
		public string FormatString(string strKey, object arg0, object arg1, object arg2)
		{
			string strRes = this.GetString(strKey);
			return (string.Format(strRes, arg0, arg1, arg2));
		}

		// Returns the value of the object resource for the given key from the associated Type's resource
		// manager and returns it. If it can't find the key, this returns null.
		/// <param name="objkey">The key of the object resource to retrieve.</param>
		public object GetObject(string objkey)
		{ // Internal use only
			if (uirm_ != null)
			{
				return (uirm_.GetObject(objkey));
			}

			return (null);
		}

		// a resource manager per instance, in addition to the one per Assembly
		private ResourceManager uirm_;

		// Stores the reference to the resource manager (per-Assembly) for the
		// resources supplied in the file assemblyname.strings.resources.
		private ResourceManager srm_;
	}
}
