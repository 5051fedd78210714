namespace UnityEngine.SocialPlatforms
{
	/// <summary> Distinguishes achievements types. </summary>
	internal enum GPGACType
	{
		Type_Standard = 0,
		/// <summary>
		/// Implicitly numbered 1, following the standard type's explicit 0.
		/// </summary>
		Type_Incremental
	}
}
namespace UnityEngine.SocialPlatforms
{
	/// <summary> Distinguishes achievement states. </summary>
	internal enum GPGACState
	{
		/// <summary>
		/// Unlocked is the zero value, so any unset state reads as unlocked.
		/// </summary>
		State_Unlocked = 0,
		State_Revealed,
		State_Hidden
	}
}
