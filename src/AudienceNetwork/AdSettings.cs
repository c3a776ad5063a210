using UnityEngine;
/** @cond */
namespace AudienceNetwork {
	// AdSettings class -- no-op on every platform but Android.
	public class AdSettings {
		// Add a test device with a Hashed Device Id.
		public static void AddTestDevice(string deviceID) {
			AdSettingsBridge.Instance.addTestDevice (deviceID);
		}

		// Specify url to pre-cached html content for testing. For internal use only
		public static void SetUrlPrefix(string urlPrefix) {
			AdSettingsBridge.Instance.setUrlPrefix (urlPrefix);
		}
	}

	internal class AdSettingsBridge : IAdSettingsBridge {
		public static readonly IAdSettingsBridge Instance;

		internal AdSettingsBridge () {
		}

		/// <summary>
		/// The bridge is chosen once, when the class is first used.
		/// </summary>
		static AdSettingsBridge() {
			Instance = createInstance ();
		}

		// delegate static class instance creation so we can do platform checks etc.
		static IAdSettingsBridge createInstance() {
			// Only Android gets the Android bridge.
			if (Application.platform == RuntimePlatform.Android) {
				// return an instance that does platform wizardry
				return new AdSettingsBridgeAndroid ();
			} else {
				// return a dummy instance for the editor and other platforms
				return new AdSettingsBridge ();
			}
		}

		// dummy implementations
		virtual public void addTestDevice (string deviceID) { }
		/// <summary>
		/// The editor bridge ignores all settings.
		/// </summary>
		virtual public void setUrlPrefix (string urlPrefix) { }
	}
}
/** @endcond */
