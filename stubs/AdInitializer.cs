// Stand-in for the ad service: shows no ad and logs the call.
using UnityEngine;

public static class AdInitializer {
	public static void ShowStartButtonPressAdd() { Debug.Log("AdInitializer.ShowStartButtonPressAdd: no ad shown"); }
}
