/*
 * Enum of gender values, with Unknown as the zero default.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female,
	}
}
