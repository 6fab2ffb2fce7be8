/*
 * Unity component that initializes SmartBeat when its object wakes, then forwards the app's pause
 * and resume changes to it.
 */
using UnityEngine;

namespace SmartBeat
{
	public class SmartBeatBehaviour : MonoBehaviour 
	{
		private const string APP_KEY = "YOUR_SMARTBEAT_APP_KEY";

		private void Awake()
		{
			// SmartBeat init
			SmartBeat.init(APP_KEY, enabled());
			init();
		}

		private void init() {
		}

		private bool enabled() {
			bool enable = true;
			return enable;
		}

		private void OnApplicationPause(bool pauseStatus) {
			// Unity passes true when the app pauses and false when it resumes.
			SmartBeat.onPause (pauseStatus);
		}

	}
}
