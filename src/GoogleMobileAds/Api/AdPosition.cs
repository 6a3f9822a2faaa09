/*
 * Enum of banner placement on screen: top or bottom.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		Bottom,
	}
}
