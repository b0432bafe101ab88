/*
 * Plays the game's music and sound effects through two AudioSources held in static fields, so any
 * code can call the static methods once an instance has run Awake. Clips are loaded from Resources
 * as a menu set and an in-game set, and the matching unload calls release them. PlayMusic,
 * PauseMusic and StopMusic only set fadeState, and PlayMusic also sets the target track. Update
 * then ramps the music volume each frame and, when it reaches zero, swaps the clip and plays,
 * pauses or stops the source. Several effects are rate-limited by per-effect timers that
 * PlaySoundFX starts and Update advances.
 */
using UnityEngine;


[System.Serializable]
public class AudioManager : MonoBehaviour
{
//<!-- ---------------------------------------------------------------------------------- -->
//<!--                                    Properties                                      -->
//<!-- ---------------------------------------------------------------------------------- --> 
	// PUBLIC STATIC
		[System.NonSerialized]
		public static int INGAME_MUSIC = 1;
		/// <summary>
		/// MENU_MUSIC has no initializer, so it is 0 and sits beside INGAME_MUSIC = 1 as a track id
		/// for PlayMusic.
		/// </summary>
		[System.NonSerialized]
		public static int MENU_MUSIC;

		/// <summary>
		/// Effect ids for PlaySoundFX run from 0 to 13; an id that matches none of its branches
		/// plays nothing.
		/// </summary>
		[System.NonSerialized]
		public static int UI_BUTTON_PRESSED;
		[System.NonSerialized]
		public static int UI_CLEAR_DATA = 1;
		[System.NonSerialized]
		public static int JEWEL_SMASH_DONE = 2;
		[System.NonSerialized]
		public static int JEWEL_SMASH_FAILURE = 3;
		[System.NonSerialized]
		public static int FINGER_SWOSH = 4;
		[System.NonSerialized]
		public static int SLOW_MOTION_ON = 5;
		[System.NonSerialized]
		public static int SLOW_MOTION_OFF = 6;
		[System.NonSerialized]
		public static int EXTRA_ELEMENT_SMASH = 7;
		[System.NonSerialized]
		public static int BONUS_HOURGLASS_PLUS = 8;
		[System.NonSerialized]
		public static int BONUS_HOURGLASS_MINUS = 9;
		[System.NonSerialized]
		public static int BOMB_EXPLODE = 10;
		[System.NonSerialized]
		public static int ELECTRIC_SHOCK = 11;
		[System.NonSerialized]
		public static int ELEMENT_THROWN = 12;
		[System.NonSerialized]
		public static int MISSED_JEWEL = 13;

		/// <summary>
		/// Minimum seconds between two plays of each effect that PlaySoundFX rate-limits; effects
		/// without a TTL play on every call.
		/// </summary>
		[System.NonSerialized]
		public static float JEWEL_SMASH_DONE_SFX_TTL = 0.016f;
		[System.NonSerialized]
		public static float JEWEL_SMASH_FAILURE_SFX_TTL = 0.35f;
		[System.NonSerialized]
		public static float FINGER_SWOSH_SFX_TTL = 0.2f;
		[System.NonSerialized]
		public static float ELEMENT_THROWN_SFX_TTL = 0.25f;
		[System.NonSerialized]
		public static float MISSED_JEWEL_SFX_TTL = 0.1f;

		/// <summary>
		/// NONE (-1) means no fade for fadeState and no track switch for currentMusic; Update acts
		/// on the four fade states that follow.
		/// </summary>
		[System.NonSerialized]
		public static int NONE = -1;
		[System.NonSerialized]
		public static int MUSIC_FADE_IN;
		[System.NonSerialized]
		public static int MUSIC_FADE_OUT_THEN_PLAY = 1;
		[System.NonSerialized]
		public static int MUSIC_FADE_OUT_THEN_PAUSE = 2;
		[System.NonSerialized]
		public static int MUSIC_FADE_OUT_THEN_STOP = 3;

	// STATE
		[System.NonSerialized]
	 	public static int fadeState;	
		/// <summary>
		/// Track whose clip Update assigns when a fade-out ends; NONE leaves the source's current
		/// clip in place.
		/// </summary>
		[System.NonSerialized]
		private static int currentMusic;
		/// <summary>
		/// Volume the fade-in climbs back to, read from the music source in Awake.
		/// </summary>
		[System.NonSerialized]
		private static float defaultMusicVolume = 1f;

		/// <summary>
		/// Static copies of the inspector sources, so the static methods can reach them without an
		/// instance reference.
		/// </summary>
		[System.NonSerialized]
		private static AudioSource aSourceMusic;
		[System.NonSerialized]
		private static AudioSource aSourceSounds;

		[System.NonSerialized]
		private static AudioClip menuMusicClip;
		[System.NonSerialized]
		private static AudioClip inGameMusicClip;

		[System.NonSerialized]
		private static AudioClip uiButtonPressedSFX;
		[System.NonSerialized]
		private static AudioClip uiClearDataSFX;
		[System.NonSerialized]
		private static AudioClip jewelSmashDone01SFX;
		[System.NonSerialized]
		private static AudioClip jewelSmashDone02SFX;
		[System.NonSerialized]
		private static AudioClip jewelSmashDone03SFX;
		[System.NonSerialized]
		private static AudioClip jewelSmashFailureSFX;
		[System.NonSerialized]
		private static AudioClip fingerSwosh01SFX;
		[System.NonSerialized]
		private static AudioClip fingerSwosh02SFX;
		[System.NonSerialized]
		private static AudioClip fingerSwosh03SFX;
		[System.NonSerialized]
		private static AudioClip slowMotionOnSFX;
		[System.NonSerialized]
		private static AudioClip slowMotionOffSFX;
		[System.NonSerialized]
		private static AudioClip extraElementSmashSFX;
		[System.NonSerialized]
		private static AudioClip bonusHourglassPlusSFX;
		[System.NonSerialized]
		private static AudioClip bonusHourglassMinusSFX;
		[System.NonSerialized]
		private static AudioClip bombExplodeSFX;
		[System.NonSerialized]
		private static AudioClip electricShockSFX;
		[System.NonSerialized]
		private static AudioClip elementThrownSFX;
		[System.NonSerialized]
		private static AudioClip missedJewelSFX;

		// TIMERS
		[System.NonSerialized]
		private static float jewelSmashDoneTimer = -1f;
		[System.NonSerialized]
		private static float jewelSmashFailureTimer = -1f;
		[System.NonSerialized]
		private static float fingerSwoshTimer = -1f;
		[System.NonSerialized]
		private static float elementThrownTimer = -1f;
		[System.NonSerialized]
		private static float missedJewelTimer = -1f;

	// PUBLIC
		public AudioSource ASMusic;
		public AudioSource ASSounds;
//<!-- ---------------------------------------------------------------------------------- -->
//<!--                                 Unity  Functions                                   -->
//<!-- ---------------------------------------------------------------------------------- -->
	//---------------------------------------------------------------------------
	public void  Awake()
	{	
		
		// Starts with no fade and no pending track, so Update leaves the music alone until a Play,
		// Pause or Stop call.
		fadeState = NONE;
		currentMusic = NONE;
	
		// Awake must run before any static call, since every music and sound method dereferences
		// these sources.
		aSourceMusic = this.ASMusic;
		aSourceSounds = this.ASSounds;
		// The inspector volume becomes the fade-in target; later changes made through ASMusic do
		// not move it.
		defaultMusicVolume = aSourceMusic.volume;
	}
	//---------------------------------------------------------------------------
	public static void  LoadMenuAssets()
	{	
		// The null checks keep the button, smash and swosh clips that UnloadMenuAssets leaves
		// referenced, so repeated calls reuse them; the clear-data clip is reloaded on every call,
		// and the unload nulls it.
		if (menuMusicClip == null)
			menuMusicClip = (AudioClip) Resources.Load("Audio/blue_planet_60_loop");

		if (uiButtonPressedSFX == null)
			uiButtonPressedSFX = (AudioClip) Resources.Load("Audio/SFX/ui_button_pressed");

		uiClearDataSFX = (AudioClip) Resources.Load("Audio/SFX/echo_snare");

		if (jewelSmashDone01SFX == null)
			jewelSmashDone01SFX = (AudioClip) Resources.Load("Audio/SFX/jewel_smash_01");
		if (jewelSmashDone02SFX == null)
			jewelSmashDone02SFX = (AudioClip) Resources.Load("Audio/SFX/jewel_smash_02");
		if (jewelSmashDone03SFX == null)
			jewelSmashDone03SFX = (AudioClip) Resources.Load("Audio/SFX/jewel_smash_03");

		if (fingerSwosh01SFX == null)
			fingerSwosh01SFX = (AudioClip) Resources.Load("Audio/SFX/sword_swosh01");
		if (fingerSwosh02SFX == null)
			fingerSwosh02SFX = (AudioClip) Resources.Load("Audio/SFX/sword_swosh02");
		if (fingerSwosh03SFX == null)
			fingerSwosh03SFX = (AudioClip) Resources.Load("Audio/SFX/sword_swosh03");
	}
	//---------------------------------------------------------------------------
	public static void  LoadInGameAssets()
	{	
		if (inGameMusicClip == null)
			inGameMusicClip = (AudioClip) Resources.Load("Audio/blue_planet_60_loop");

		// These clips are loaded on every call, with no null checks.
		jewelSmashFailureSFX 	= (AudioClip) Resources.Load("Audio/SFX/echo_snare");
		slowMotionOnSFX 		= (AudioClip) Resources.Load("Audio/SFX/slow_motion_on");
		slowMotionOffSFX 		= (AudioClip) Resources.Load("Audio/SFX/slow_motion_off");
		extraElementSmashSFX 	= (AudioClip) Resources.Load("Audio/SFX/extra_element_smash");
		bonusHourglassPlusSFX 	= (AudioClip) Resources.Load("Audio/SFX/hourglass_bonus");
		bonusHourglassMinusSFX 	= (AudioClip) Resources.Load("Audio/SFX/hourglass_malus");
		bombExplodeSFX 		= (AudioClip) Resources.Load("Audio/SFX/bomb_explode");
		electricShockSFX 		= (AudioClip) Resources.Load("Audio/SFX/electric_shock");
		elementThrownSFX 		= (AudioClip) Resources.Load("Audio/SFX/element_thrown");
		missedJewelSFX 		= (AudioClip) Resources.Load("Audio/SFX/missed_jewel");
	}
	//---------------------------------------------------------------------------
	public static void  UnloadMenuAssets()
	{	
		menuMusicClip = null;

		// Only the menu track and the clear-data clip are released; the button, smash and swosh
		// clips stay referenced.
		uiClearDataSFX = null;

		// Resetting the timers to -1 lets each rate-limited effect play at once the next time,
		// instead of waiting on a count left from before.
		jewelSmashDoneTimer = -1f;
		jewelSmashFailureTimer = -1f;
		fingerSwoshTimer = -1f;
		elementThrownTimer = -1f;
		missedJewelTimer = -1f;
	}
	//---------------------------------------------------------------------------
	public static void  UnloadInGameAssets()
	{	
		inGameMusicClip = null;

		jewelSmashFailureSFX 	= null;
		slowMotionOnSFX 		= null;
		slowMotionOffSFX 		= null;
		extraElementSmashSFX 	= null;
		bonusHourglassPlusSFX 	= null;
		bonusHourglassMinusSFX 	= null;
		bombExplodeSFX 		= null;
		electricShockSFX 		= null;
		elementThrownSFX 		= null;
		missedJewelSFX 		= null;

		jewelSmashDoneTimer = -1f;
		jewelSmashFailureTimer = -1f;
		fingerSwoshTimer = -1f;
		elementThrownTimer = -1f;
		missedJewelTimer = -1f;
	}
	//---------------------------------------------------------------------------
	public void  Update()
	{
		// While paused, Update still runs if a fade is in progress, so PauseMusic and StopMusic
		// can finish fading; the SFX timers freeze during the pause.
		if (LoopHandler.gameInPause == true && fadeState == NONE){
			return;
		}
		
		var  dt = Time.deltaTime;
		// Clamping dt to 1/16 s keeps one long frame from jumping a fade or timer: a 0.2 s hitch
		// moves the volume by at most 0.125 at the fade-in rate.
		if (dt > 0.0625f) dt = 0.0625f;

		// MUSIC FADE EFFECTS
		if (fadeState == MUSIC_FADE_OUT_THEN_PLAY){
			// Fades out at 2 per second, so from full volume the dip lasts 0.5 s, then it switches
			// to fade-in in the same step.
			aSourceMusic.volume -= dt*2;
			if (aSourceMusic.volume <= 0){
				aSourceMusic.volume = 0;
				fadeState = MUSIC_FADE_IN;

				// With currentMusic NONE the clip already on the source is kept, so the result is
				// a dip and return of the same track.
				if (currentMusic != NONE){
					if (currentMusic == MENU_MUSIC)
						aSourceMusic.clip = menuMusicClip;
					else if (currentMusic == INGAME_MUSIC)
						aSourceMusic.clip = inGameMusicClip;
				}
				// Play is called only when nothing is playing, which restarts a paused or stopped
				// track; with enableMusic other than 1 nothing is started, though the fade-in
				// still raises the volume.
				if (LoopHandler.enableMusic == 1 && aSourceMusic.isPlaying == false){
					aSourceMusic.Play();
				}
			}
		}else if (fadeState == MUSIC_FADE_OUT_THEN_PAUSE){
			// Pause and stop fade three times faster, at 6 per second, so full volume is gone in
			// about 0.17 s.
			aSourceMusic.volume -= dt*6;
			if (aSourceMusic.volume <= 0){
				aSourceMusic.volume = 0;
				// fadeState returns to NONE with the volume left at 0; a later PlayMusic then
				// reaches zero on its first frame and fades back in from there.
				fadeState = NONE;

				if (currentMusic != NONE){
					if (currentMusic == MENU_MUSIC)
						aSourceMusic.clip = menuMusicClip;
					else if (currentMusic == INGAME_MUSIC)
						aSourceMusic.clip = inGameMusicClip;
				}
				if (aSourceMusic.isPlaying == true){
					aSourceMusic.Pause();
				}
			}
		}else if (fadeState == MUSIC_FADE_OUT_THEN_STOP){
			aSourceMusic.volume -= dt*6;
			if (aSourceMusic.volume <= 0){
				aSourceMusic.volume = 0;
				fadeState = NONE;

				if (currentMusic != NONE){
					if (currentMusic == MENU_MUSIC)
						aSourceMusic.clip = menuMusicClip;
					else if (currentMusic == INGAME_MUSIC)
						aSourceMusic.clip = inGameMusicClip;
				}
				if (aSourceMusic.isPlaying == true){
					aSourceMusic.Stop();
				}
			}
		}else if (fadeState == MUSIC_FADE_IN){
			// Rises at 2 per second and snaps to defaultMusicVolume, so going from 0 to a default
			// of 1 takes 0.5 s.
			aSourceMusic.volume += dt*2;
			if (aSourceMusic.volume >= defaultMusicVolume){
				aSourceMusic.volume = defaultMusicVolume;
				fadeState = NONE;
			}
		}

		// SFX TIMERS
		if (jewelSmashDoneTimer != -1f && jewelSmashDoneTimer < JEWEL_SMASH_DONE_SFX_TTL){
				// Each timer stays at -1 until its effect first plays, then counts up only until
				// it reaches its TTL, so it passes TTL by at most one clamped frame; PlaySoundFX
				// reads it to decide whether enough time has gone by.
				jewelSmashDoneTimer += dt;
		}
		if (jewelSmashFailureTimer != -1f && jewelSmashFailureTimer < JEWEL_SMASH_FAILURE_SFX_TTL){
			jewelSmashFailureTimer += dt;
		}
		if (fingerSwoshTimer != -1f && fingerSwoshTimer < FINGER_SWOSH_SFX_TTL){
			fingerSwoshTimer += dt;
		}
		if (elementThrownTimer != -1f && elementThrownTimer < ELEMENT_THROWN_SFX_TTL){
			elementThrownTimer += dt;
		}
		if (missedJewelTimer != -1f && missedJewelTimer < MISSED_JEWEL_SFX_TTL){
			missedJewelTimer += dt;
		}
	}
//<!-- ---------------------------------------------------------------------------------- -->
//<!--                               Public Functions                                     -->
//<!-- ---------------------------------------------------------------------------------- -->
	//---------------------------------------------------------------------------
	// MUSIC
    public static void PlayMusic(int music)
    {   
        // Requesting the track whose clip is already on the source sets currentMusic to NONE, so
        // Update keeps the clip and only dips the volume, resumes playback if needed and restores
        // the volume.
        if (music == MENU_MUSIC){
        	if (aSourceMusic.clip != menuMusicClip){
				fadeState = MUSIC_FADE_OUT_THEN_PLAY;
				currentMusic = music;
			}else{
				fadeState = MUSIC_FADE_OUT_THEN_PLAY;
				currentMusic = NONE;
			}
        }else if (music == INGAME_MUSIC){
        	// If the in-game clip is already set, the call does nothing while the game is paused,
        	// so the music is not restarted under a pause; other music ids are ignored entirely.
        	if (aSourceMusic.clip != inGameMusicClip){
        		fadeState = MUSIC_FADE_OUT_THEN_PLAY;
        		currentMusic = music;
        	}else{
        		if (LoopHandler.gameInPause == false){
	        		fadeState = MUSIC_FADE_OUT_THEN_PLAY;
        			currentMusic = NONE;
	        	}
	        }
        }
    }
	//---------------------------------------------------------------------------    
    public static void  PauseMusic()
    {
        // Only the state changes here; the volume ramp and the Pause happen in later Update
        // frames, and a PlayMusic call before then replaces this request.
        fadeState = MUSIC_FADE_OUT_THEN_PAUSE;
    }
    //---------------------------------------------------------------------------        
    public static void StopMusic()
    {
    	fadeState = MUSIC_FADE_OUT_THEN_STOP;
    }

	// SOUND FX
    public static void PlaySoundFX(int fx)
    {   
		// enableSound 0 silences every effect, and the rate-limit timers are neither started nor
		// consumed.
		if (LoopHandler.enableSound == 0) return;

		if (fx == UI_BUTTON_PRESSED)
		{
			// Effects played through PlayOneShot overlap each other on the single sounds source.
			aSourceSounds.PlayOneShot(uiButtonPressedSFX);
		}
		else if (fx == UI_CLEAR_DATA)
		{
			aSourceSounds.PlayOneShot(uiClearDataSFX);
		}
		else if (fx == JEWEL_SMASH_DONE)
		{
			// Plays only when the timer is unstarted or has reached TTL, and a reached timer keeps
			// its overshoot: at 0.02 s with a TTL of 0.016 it becomes 0.004, so the next smash can
			// sound once it climbs back to 0.016.
			if (jewelSmashDoneTimer == -1f || jewelSmashDoneTimer >= JEWEL_SMASH_DONE_SFX_TTL)
			{
				if (jewelSmashDoneTimer >= JEWEL_SMASH_DONE_SFX_TTL)
					jewelSmashDoneTimer -= JEWEL_SMASH_DONE_SFX_TTL;
				else if (jewelSmashDoneTimer == -1f)
					jewelSmashDoneTimer = 0f;

				// Random.Range with int bounds excludes the upper one, so rnd is 0, 1 or 2 and
				// each of the three variants can be picked.
				int rnd = Random.Range (0,3);
				if (rnd == 0){
					aSourceSounds.PlayOneShot(jewelSmashDone01SFX);
				}else if (rnd == 1){
					aSourceSounds.PlayOneShot(jewelSmashDone02SFX);
				}else if (rnd == 2){
					aSourceSounds.PlayOneShot(jewelSmashDone03SFX);
				}
			}
		}
		else if (fx == JEWEL_SMASH_FAILURE)
		{
			// The same throttle with a 0.35 s TTL: failures that come within that window after a
			// played one are dropped, not queued.
			if (jewelSmashFailureTimer == -1f || jewelSmashFailureTimer >= JEWEL_SMASH_FAILURE_SFX_TTL)
			{
				if (jewelSmashFailureTimer >= JEWEL_SMASH_FAILURE_SFX_TTL)
					jewelSmashFailureTimer -= JEWEL_SMASH_FAILURE_SFX_TTL;
				else if (jewelSmashFailureTimer == -1f)
					jewelSmashFailureTimer = 0f;

				aSourceSounds.PlayOneShot(jewelSmashFailureSFX);
			}
		}
		else if (fx == FINGER_SWOSH)
		{
			if (fingerSwoshTimer == -1f || fingerSwoshTimer >= FINGER_SWOSH_SFX_TTL)
			{
				if (fingerSwoshTimer >= FINGER_SWOSH_SFX_TTL)
					fingerSwoshTimer -= FINGER_SWOSH_SFX_TTL;
				else if (fingerSwoshTimer == -1f)
					fingerSwoshTimer = 0f;

				int rnd = Random.Range (0,3);
				if (rnd == 0){
					aSourceSounds.PlayOneShot(fingerSwosh01SFX);
				}else if (rnd == 1){
					aSourceSounds.PlayOneShot(fingerSwosh02SFX);
				}else if (rnd == 2){
					aSourceSounds.PlayOneShot(fingerSwosh03SFX);
				}
			}
		}
		else if (fx == SLOW_MOTION_ON)
		{
			aSourceSounds.PlayOneShot(slowMotionOnSFX);
		}
		else if (fx == SLOW_MOTION_OFF)
		{
			aSourceSounds.PlayOneShot(slowMotionOffSFX);
		}
		else if (fx == EXTRA_ELEMENT_SMASH)
		{
			aSourceSounds.PlayOneShot(extraElementSmashSFX);
		}
		else if (fx == BONUS_HOURGLASS_PLUS)
		{
			aSourceSounds.PlayOneShot(bonusHourglassPlusSFX);
		}
		else if (fx == BONUS_HOURGLASS_MINUS)
		{
			aSourceSounds.PlayOneShot(bonusHourglassMinusSFX);
		}
		else if (fx == BOMB_EXPLODE)
		{
			aSourceSounds.PlayOneShot(bombExplodeSFX);
		}
		else if (fx == ELECTRIC_SHOCK)
		{
			aSourceSounds.PlayOneShot(electricShockSFX);
		}
		else if (fx == ELEMENT_THROWN)
		{
			if (elementThrownTimer == -1f || elementThrownTimer >= ELEMENT_THROWN_SFX_TTL)
			{
				if (elementThrownTimer >= ELEMENT_THROWN_SFX_TTL)
					elementThrownTimer -= ELEMENT_THROWN_SFX_TTL;
				else if (elementThrownTimer == -1f)
					elementThrownTimer = 0f;

				aSourceSounds.PlayOneShot(elementThrownSFX);
			}
		}
		else if (fx == MISSED_JEWEL)
		{
			if (missedJewelTimer == -1f || missedJewelTimer >= MISSED_JEWEL_SFX_TTL)
			{
				if (missedJewelTimer >= MISSED_JEWEL_SFX_TTL)
					missedJewelTimer -= MISSED_JEWEL_SFX_TTL;
				else if (missedJewelTimer == -1f)
					missedJewelTimer = 0f;

				aSourceSounds.PlayOneShot(missedJewelSFX);
			}
		}
	}
//<!-- ---------------------------------------------------------------------------------- -->
}
