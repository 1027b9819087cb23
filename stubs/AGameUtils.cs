// Stand-in for the publisher's utility library, which can't be had here: it opens nothing and prints
// one line saying what it would open.
using UnityEngine;

public static class AGameUtils
{
	public static void moreAppsLink() { Debug.Log("AGameUtils: would open the publisher's more apps page"); }
	public static void SendFeedbackMail() { Debug.Log("AGameUtils: would open a feedback mail to rate the game"); }
}
