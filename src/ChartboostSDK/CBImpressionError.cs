/*
 * Numeric codes for ad impression failures; the numbering skips 7, so no member has that value.
 */
namespace ChartboostSDK
{
	using UnityEngine;

	public enum CBImpressionError
	{
	Internal = 0,
	InternetUnavailable = 1,
	TooManyConnections = 2,
	WrongOrientation = 3,
	FirstSessionInterstitialsDisabled = 4,
	NetworkFailure = 5,
	NoAdFound = 6,
	ImpressionAlreadyVisible = 8,
	NoHostActivity = 9,
	UserCancellation = 10,
	}
}
