// Stand-in for Prime31's Etcetera plug-in on Android: showAlert prints the alert, and the
// phone's answer comes back through EtceteraAndroidManager.alertButtonClickedEvent with the
// caption of the button pressed (the host delivers it with ButtonClicked).
using System;
using UnityEngine;

public static class EtceteraAndroid
{
	/// <summary>The alert on screen: title, message, positive and negative captions.</summary>
	public static string[] shownAlert;

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		shownAlert = new[] { title, message, positiveButton, negativeButton };
		Debug.Log("[alert] " + title + ": " + message + " [" + positiveButton + "] [" + negativeButton + "]");
	}
}

public static class EtceteraAndroidManager
{
	public static event Action<string> alertButtonClickedEvent;

	public static void ButtonClicked(string caption)
	{
		EtceteraAndroid.shownAlert = null;
		if (alertButtonClickedEvent != null) alertButtonClickedEvent(caption);
	}
}
