using UnityEngine;

/// <summary>
/// Opens a store address (a market:// or store page link) in the device's store app.
/// </summary>
public class AndroidStoreFacade
{
	public static void OpenAndroidStore(string url)
	{
		Application.OpenURL(url);
	}
}
