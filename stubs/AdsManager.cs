// Stand-in for AdsManager, the ad and cross-promo service, which can't be had here: there is no ad
// network, so each load reports false to the listeners then present.
using System;

public static class AdsManager {
	private static Action<bool> onLoad;

	public static void AddOnLoadListener(Action<bool> listener) { onLoad += listener; }
	public static void RemoveOnLoadListener(Action<bool> listener) { onLoad -= listener; }

	public static void Load() {
		if (onLoad != null) onLoad(false);
	}
}
