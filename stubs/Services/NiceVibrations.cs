// Stand-in for the NiceVibrations haptics library: a device, so it only logs each haptic and keeps
// the last one.
using UnityEngine;

namespace MoreMountains.NiceVibrations
{
	public enum HapticTypes { Selection, Success, Warning, Failure, LightImpact, MediumImpact, HeavyImpact, None }

	public static class MMVibrationManager
	{
		public static HapticTypes lastHaptic = HapticTypes.None;

		public static void Haptic(HapticTypes type)
		{
			lastHaptic = type;
			Debug.Log("Haptic: " + type);
		}
	}
}
