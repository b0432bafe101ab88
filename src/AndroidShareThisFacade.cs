using System;
using UnityEngine;

/// <summary>
/// Shares a text by mail: the device's mail app opens with the subject and the body filled in.
/// </summary>
public class AndroidShareThisFacade
{
	public static void ShareThis(string subject, string text)
	{
		Application.OpenURL("mailto:?subject=" + Uri.EscapeDataString(subject) + "&body=" + Uri.EscapeDataString(text));
	}
}
