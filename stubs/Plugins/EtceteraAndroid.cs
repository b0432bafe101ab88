// Stand-in for the Etcetera Android plug-in: an alert prints and stays open until the player presses one
// of its buttons; the review prompt prints once until it is reset.
using System;
using System.Linq;
using UnityEngine;

public static class EtceteraAndroid
{
    public static string[] openAlertButtons;
    static bool reviewAsked;

    static void Show(string title, string message, params string[] buttons)
    {
        openAlertButtons = buttons;
        Console.WriteLine($"[alert] {title}: {message} " + string.Join(" ", buttons.Select(b => "[" + b + "]")));
    }

    public static void showAlert(string title, string message, string positiveButton) => Show(title, message, positiveButton);
    public static void showAlert(string title, string message, string positiveButton, string negativeButton) => Show(title, message, positiveButton, negativeButton);

    // The player's "alert BUTTON": presses a button of the open alert.
    public static bool PressAlertButton(string button)
    {
        if (openAlertButtons == null || !openAlertButtons.Contains(button)) return false;
        openAlertButtons = null;
        PluginMessage.Send("EtceteraAndroidManager", "alertButtonClicked", button);
        return true;
    }

    public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isTest)
    {
        if (reviewAsked) return;
        reviewAsked = true;
        Console.WriteLine($"[review] {title}: {message}");
    }

    public static void resetAskForReview() => reviewAsked = false;
}

public class EtceteraAndroidManager : MonoBehaviour
{
    public static event Action<string> alertButtonClickedEvent;
    public void alertButtonClicked(string button) => alertButtonClickedEvent?.Invoke(button);
}
