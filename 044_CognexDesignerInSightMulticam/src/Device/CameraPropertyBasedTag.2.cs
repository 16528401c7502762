/*
 * Exposes a device value as a tag keyed by its full path: reads go to the device value provider,
 * writes are first converted to device form by the recipe converter, and failures in either
 * direction are logged, not thrown.
 */
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.Recipes.Internal.Converter;
using Cognex.Diagnostics.Logging;
using Cognex.Extensions;
using System;

namespace Cognex.Designer.InSight.Multicam.Device;

public partial class CameraPropertyBasedTag : Tag
{
	public string FullPath => _fullPath;

	static CameraPropertyBasedTag()
	{
		Logger = LogManager.GetLogger(typeof(CameraPropertyBasedTag));
	}

	protected override Type GetDataType()
	{
		return ValueType;
	}

	protected override bool GetIsConnected()
	{
		// Reported as connected unconditionally, whatever the device's state.
		return true;
	}

	protected override bool GetIsReadOnly()
	{
		return _isReadOnly;
	}

	protected override object GetTagValue()
	{
		try
		{
			return ((ITagValueProvider)_deviceTagValueProvider).GetTagValue(FullPath);
		}
		catch (Exception exception)
		{
			Logger.ErrorException("An error occurred while reading the value of the tag:" + FullPath + ".", exception);
			// A failed read returns the default of the tag's declared type instead of propagating.
			return ValueType.GetDefaultValue();
		}
	}

	protected override void SetTagValue(object value)
	{
		try
		{
			((ITagValueProvider)_deviceTagValueProvider).SetTagValue(FullPath, ((IRecipeIngredientConverter)((IRecipeConverterProvider)_converterProvider).GetConverter()).ConvertValueToDeviceValue(ValueType, value));
		}
		catch (Exception exception)
		{
			// A failed write is only logged; the caller sees no exception.
			Logger.ErrorException("An error occurred while writing to the tag:" + FullPath + ".", exception);
		}
	}
}
