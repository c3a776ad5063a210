/*
 * Static helpers that forward width, height, size conversion and preparation to the shared
 * AdUtilityBridge instance.
 */
using UnityEngine;
using AudienceNetwork;

namespace AudienceNetwork.Utility
{
	/** Utility methods for scaling banners etc */
	public class AdUtility {
		internal static double width() {
			return AdUtilityBridge.Instance.width();
		}
		internal static double height() {
			return AdUtilityBridge.Instance.height();
		}
		internal static double convert(double deviceSize) {
			return AdUtilityBridge.Instance.convert (deviceSize);
		}

		internal static void prepare() {
			AdUtilityBridge.Instance.prepare();
		}
	}
}
