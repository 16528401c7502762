using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Reads and writes the sensor's ModelConfig system settings. Read failures are traced and come
	/// back as null, so none of the getters throw on a device error.
	/// </summary>
	internal class SolmetorLegacyModelConfig
	{
		private const string DefaultValue = "DEFAULT";
		private const string TrueValue = "1";
		private const string ModelConfig = "ModelConfig.";
		private const string ModelConfigEditable = "ModelConfig.Editable";
		private const string ModelConfigSalesModelEnabled = "ModelConfig.SalesModelEnabled";
		private const string ModelConfigRequestedModel = "ModelConfig.RequestedModel";
		private const string ModelConfigRequestedResolution = "ModelConfig.RequestedResolution";
		private const string ModelConfigType = "ModelConfig.Type";
		private const string ModelConfigAvailable = "ModelConfig.Available";
		private const string ModelConfigAllAvailable = "ModelConfig.AllAvailable";

		private readonly SolmetorSensor mSensor;

		public SolmetorLegacyModelConfig(SolmetorSensor sensor)
		{
			mSensor = sensor;
		}

		public bool IsEditable
		{
			get
			{
				string editable = GetSystemConfig(ModelConfigEditable) ?? string.Empty;
				// Only the exact text "1" counts as true. "true" and a missing value are both
				// false.
				return string.Equals(editable, TrueValue);
			}
		}

		public bool IsSalesModel
		{
			get
			{
				string salesModel = GetSystemConfig(ModelConfigSalesModelEnabled) ?? string.Empty;
				return string.Equals(salesModel, TrueValue);
			}
		}

		public string RequestedModel
		{
			get { return GetSystemConfig(ModelConfigRequestedModel); }
		}

		public string RequestedResolution
		{
			get { return GetSystemConfig(ModelConfigRequestedResolution); }
		}

		public SolmetorModelConfigResolution CurrentResolution
		{
			get
			{
				// When the requested resolution is missing or cannot be parsed, the result is
				// whatever TryParse leaves in its out value.
				string rez = RequestedResolution ?? string.Empty;
				SolmetorModelConfigResolution result;
				SolmetorModelConfigResolution.TryParse(rez, out result);
				return result;
			}
		}

		public IEnumerable<SolmetorModelConfigItem> Available
		{
			get
			{
				var type = mSensor.SystemSubtype;

				foreach (var item in Fetch(ModelConfigAvailable))
				{
					yield return SolmetorModelConfigItem.Parse(type, item, item);
				}
			}
		}

		public IEnumerable<SolmetorModelConfigItem> AllAvailable
		{
			get
			{
				foreach (var item in Fetch(ModelConfigAllAvailable))
				{
					yield return SolmetorModelConfigItem.Parse(mSensor.SystemSubtype, item, item);
				}
			}
		}

		/// <summary>
		/// Picks the current item in this order: an exact match on the requested model, otherwise a
		/// match on the requested resolution, otherwise the first item. It returns null only when
		/// items is empty.
		/// </summary>
		public SolmetorModelConfigItem GetCurrent(SolmetorModelConfigItem[] items)
		{
			SolmetorModelConfigItem result = null;

			// check if the requested model is present, as that will allow the 
			// change to occur normally.
			var requested = RequestedModel;
			// When a requested model is present and valid but not in items, the resolution is
			// tried next.
			if (!string.IsNullOrEmpty(requested) && SolmetorSensor.IsValidEvResponse(requested))
			{
				result = items.FirstOrDefault(i => string.Equals(i.Value, requested));
			}
			if (result == null)
			{
				// if not, check for the required resolution that will achieve the change
				// the user requested. Helps to force a reset when the server's state is
				// inconsistent (which can occur when switching in Pre kernel diagnostics).
				var resolution = CurrentResolution;
				if (resolution != null)
				{
					result = items.Where(i => i.Resolution != null).FirstOrDefault(i => i.Resolution.Equals(resolution));
				}
			}

			// still no match, default to just going with the first value.
			if (result == null && items.Length > 0)
			{
				result = items.First();
			}

			return result;
		}

		public void UpdateModelConfig(SolmetorModelConfigItem item)
		{
			try
			{
				// The model value is sent inside double quotes. A failed write is traced and not
				// rethrown, so callers get no signal that it failed.
				string new_value = string.Format("\"{0}\"", item.Value);
				mSensor.SetSystemConfig(ModelConfigType, new_value);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}
		}

		private IEnumerable<string> Fetch(string property)
		{
			// this custom behavior is called out in the internal manual
			// for the ModelConfig.Available and ModelConfig.AllAvailable options.

			string response = GetSystemConfig(property);
			if (string.IsNullOrEmpty(response))
				yield break;

			// The reply is split on commas with no trimming, so "A, B" yields " B". An entry equal
			// to "DEFAULT", in any letter case, is skipped.
			string[] models = response.Split(',');
			foreach (string model in models)
			{
				if (model.Equals(DefaultValue, StringComparison.OrdinalIgnoreCase))
					continue;

				yield return model;
			}
		}

		private string GetSystemConfig(string request)
		{
			try
			{
				return mSensor.GetSystemConfig(request);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}

			return null;
		}
	}
}
