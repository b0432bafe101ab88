using System;
using UnityEngine;

/// <summary>
/// The game's wrapper over the engine's Social API: the session of the chosen sign-in service and the
/// three leaderboards the game posts to.
/// </summary>
public class SocialGaming
{
	public static int NONE = -1;
	public static int PLAY_GAMES = 0;
	public static int GAME_CENTER = 1;

	public static string HIGHSCORES_LB_ID = "highscores";
	public static string TOP_SMASHERS_LB_ID = "top_smashers";
	public static string BEST_MULTIPLIERS_LB_ID = "best_multipliers";

	private static int currentService = NONE;
	private static bool isSignedIn = false;

	public static void InitGameSession(int service)
	{
		currentService = service;
		if (service != NONE)
			SignIn(null);
	}

	private static void SignIn(Action onSignedIn)
	{
		Social.localUser.Authenticate(success => {
			isSignedIn = success;
			if (success && onSignedIn != null)
				onSignedIn();
		});
	}

	public static void CheckConnectionToGooglePlus()
	{
		if (currentService == PLAY_GAMES && !isSignedIn)
			SignIn(null);
	}

	public static void PostScore(int score, string leaderboardID)
	{
		if (isSignedIn)
			Social.ReportScore(score, leaderboardID, success => { });
	}

	public static void ShowLeaderboards()
	{
		if (isSignedIn)
			Social.ShowLeaderboardUI();
		else if (currentService != NONE)
			SignIn(Social.ShowLeaderboardUI);
	}

	public static void ClearSocialGamingData()
	{
		isSignedIn = false;
	}

	public static void UnloadUnusedGameAssets()
	{
		// No service was started on this platform, so no session is kept for it.
		if (currentService == NONE)
			ClearSocialGamingData();
	}
}
