// Stand-in for the share-sheet plug-in (not its code): prints and records the share.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Engine.Print("share: " + title + " " + url);
	}
}
