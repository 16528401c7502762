// Stand-ins for the vision engine's corner-extraction enums (the native engine is not rebuilt). The corner
// operators (Cog3DRangeImageCrossSectionExtractCorner and its V2) convert their settings into these for the
// engine; the names are the ones those converters use, the values plain ones. Two versions of the engine
// name the sort orders differently: both names stand, with one value each.

internal enum c3ip_crossSectionCornerPolarity
{
	both = 0,
	peak = 1,
	valley = 2,
}

internal enum c3ip_cornerSortType
{
	leftToRight = 0,
	rightToLeft = 1,
	sortBySharpness = 2,
	c3ip_sortLeftToRight = leftToRight,
	c3ip_sortRightToLeft = rightToLeft,
	c3ip_sortSharpestCorner = sortBySharpness,
}

internal enum c3ip_xSectionCornerPoint
{
	c3ip_useProtrudedPoint = 0,
	c3ip_useClosestPoint = 1,
	c3ip_useMinIntersectionDist = 2,
}

[System.Flags]
internal enum c3ip_xSectionCornerType
{
	c3ip_peak = 1,
	c3ip_valley = 2,
	c3ip_upper = 4,
	c3ip_left = 8,
	c3ip_right = 16,
}
