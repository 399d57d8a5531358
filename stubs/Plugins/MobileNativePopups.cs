// Stand-in for the native pop-up plug-in (TheNextFlow.UnityPlugins): writes the dialog and
// calls onOk as the press of its only button.
using System;

namespace TheNextFlow.UnityPlugins
{
	public static class MobileNativePopups
	{
		public static void OpenAlertDialog(string title, string message, string ok, Action onOk)
		{
			UnityEngine.Debug.Log("Dialog: " + title + ": " + message + " [" + ok + "]");
			onOk();
		}
	}
}
