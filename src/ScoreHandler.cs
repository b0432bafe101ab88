/*
 * Keeps the running score and hit-combo statistics in static fields and shows them as a pop-up
 * combo counter and floating "+$" labels. Awake must run before the static methods are called,
 * because it stores the transforms they use. ComputeScore adds points, grows the combo and
 * enlarges the counter text. Update ends a combo after HIT_MIN_TIME seconds without a combo hit
 * and animates the counter back to its normal size or down to nothing. Init resets everything for
 * a new run, and Clear stops updates and hides the counter.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreHandler : MonoBehaviour
{
	[NonSerialized]
	public static int SCALE_DOWN = 1;
	
	[NonSerialized]
	public static int FADE = 2;
	
	[NonSerialized]
	public static int IDLE = 3;

	[NonSerialized]
	public static float START_X_SCALE = 1f;
	
	[NonSerialized]
	public static float START_Y_SCALE = 1f;
	
	/// <summary>
	/// The combo text pops to 1.6 times its base scale on each combo hit and shrinks back from
	/// there.
	/// </summary>
	[NonSerialized]
	public static float END_X_SCALE = START_X_SCALE * 1.6f;
	
	[NonSerialized]
	public static float END_Y_SCALE = START_Y_SCALE * 1.6f;
	
	/// <summary>
	/// Seconds without a combo hit before the combo is closed.
	/// </summary>
	[NonSerialized]
	public static float HIT_MIN_TIME = 5f;
	
	[NonSerialized]
	public static int textComboState = IDLE;
	
	[NonSerialized]
	public static float comboTimer;
	
	[NonSerialized]
	public static int currentHitsCombo;
	[NonSerialized]
	public static int lastHitsCombo;
	
	[NonSerialized]
	public static float currentScore;
	[NonSerialized]
	public static float lastScore;
	
	[NonSerialized]
	public static int comboCount;
	
	[NonSerialized]
	public static int maxHitsCount;
	
	[NonSerialized]
	public static int jewelsCount;
	
	[NonSerialized]
	public static bool showComboStat;
	
	private Vector3 tmpVector = new Vector3(0, 0, 1f);
	
	public TextMesh textCombo;
	[NonSerialized]
	public static Transform textComboTransform;
	public Transform textEarnedPrefab;
	[NonSerialized]
	public static Transform textEarnedPrefabTransform;
	[NonSerialized]
	private static Transform objectTransform;
	
	public virtual void Awake()
	{
		textComboTransform = textCombo.transform;
		textEarnedPrefabTransform = textEarnedPrefab;
		objectTransform = transform;
	}
	
	public virtual void Init()
	{
		enabled = true;
		comboTimer = 0;
		currentHitsCombo = lastHitsCombo = 0;
		currentScore = lastScore = 0;
		comboCount = maxHitsCount = jewelsCount = 0;
		textComboState = IDLE;
		showComboStat = false;
		tmpVector = new Vector3(0, 0, 1f);
		textCombo.text = "x0";
		textComboTransform.localScale = new Vector3(START_X_SCALE, START_Y_SCALE, 1f);
	}
	
	public virtual void Update()
	{
		if (LoopHandler.gameInPause && LoopHandler.needGameOverState == false) return;
		
		float delta = Time.deltaTime;
		
		// A long frame counts as at most 1/16 s, so a hitch cannot make the combo timer or the
		// scale animation jump.
		if (delta > 0.0625f) delta = 0.0625f;
		
		if (currentHitsCombo >= 1)
		{
			comboTimer += delta;
			
			// The text is rebuilt only when the hit count has changed, which lastHitsCombo tracks.
			if (currentHitsCombo != lastHitsCombo)
			{
				textCombo.text = "x" + currentHitsCombo;
				lastHitsCombo = currentHitsCombo;
			}
			
			if (comboTimer > HIT_MIN_TIME)
			{
				// Closing a combo counts it only if it reached at least two hits, and maxHitsCount
				// records the longest run.
				if (currentHitsCombo > 0)
				{
					if (currentHitsCombo > 1) comboCount++;
					
					if (currentHitsCombo > maxHitsCount) maxHitsCount = currentHitsCombo;
				}
				
				comboTimer = 0;
				
				currentHitsCombo = lastHitsCombo = 0;
				
				textComboState = FADE;
			}
		}
		
		if (showComboStat)
		{
			// The scale shrinks by delta each frame, so going from 1.6 to 1 takes about 0.6 s.
			// Clamping to the exact start value lets the equality check below end the state.
			if (textComboState == SCALE_DOWN)
			{
				tmpVector.x = tmpVector.y = delta;
				
				if (textComboTransform.localScale.x > START_X_SCALE)
				{
					textComboTransform.localScale = new Vector3(textComboTransform.localScale.x - tmpVector.x, textComboTransform.localScale.y, textComboTransform.localScale.z);
				}
				else
				{
					textComboTransform.localScale = new Vector3(START_X_SCALE, textComboTransform.localScale.y, textComboTransform.localScale.z);
				}
				
				if (textComboTransform.localScale.y > START_Y_SCALE)
				{
					textComboTransform.localScale = new Vector3(textComboTransform.localScale.x, textComboTransform.localScale.y - tmpVector.y, textComboTransform.localScale.z);
				}
				else
				{
					textComboTransform.localScale = new Vector3(textComboTransform.localScale.x, START_Y_SCALE, textComboTransform.localScale.z);
				}
				
				if (textComboTransform.localScale.x == START_X_SCALE && textComboTransform.localScale.y == START_Y_SCALE)
				{
					textComboState = IDLE;
				}
			}
			else if (textComboState == FADE)
			{
				// This shrinks twice as fast, so a scale of 1 reaches 0 in about 0.5 s, after
				// which the counter is hidden and showComboStat is cleared.
				tmpVector.x = tmpVector.y = delta * 2;
				
				if (textComboTransform.localScale.x > 0)
				{
					textComboTransform.localScale = new Vector3(textComboTransform.localScale.x - tmpVector.x, textComboTransform.localScale.y, textComboTransform.localScale.z);
				}
				else
				{
					textComboTransform.localScale = new Vector3(0, textComboTransform.localScale.y, textComboTransform.localScale.z);
				}
				
				if (textComboTransform.localScale.y > 0)
				{
					textComboTransform.localScale = new Vector3(textComboTransform.localScale.x, textComboTransform.localScale.y - tmpVector.y, textComboTransform.localScale.z);
				}
				else
				{
					textComboTransform.localScale = new Vector3(textComboTransform.localScale.x, 0, textComboTransform.localScale.z);
				}
				
				if (textComboTransform.localScale.x == 0 && textComboTransform.localScale.y == 0)
				{
					textComboState = IDLE;
					showComboStat = false;
					tmpVector.x = tmpVector.y = 0;
					textComboTransform.gameObject.active = false;
				}
			}
		}
	}
	
	public virtual void Clear()
	{
		enabled = false;
		textComboTransform.gameObject.active = false;
	}
	
	/// <summary>
	/// Combo hits multiply the score by the running hit count: three combo hits worth 10 each add
	/// 10, 20 and 30, for 60 in total. Calls without a combo add the raw score and leave the combo
	/// untouched.
	/// </summary>
	public static void ComputeScore(int score, bool generateCombo, Vector3 newPos)
	{
		if (generateCombo)
		{
			// Each combo hit restarts the timer, so a combo lasts until HIT_MIN_TIME passes
			// between hits.
			comboTimer = 0;
			currentHitsCombo++;
			int finalScore = score * currentHitsCombo;
			lastScore = currentScore;
			currentScore += finalScore;
			
			textComboTransform.position = newPos;
			textComboTransform.localScale = new Vector3(END_X_SCALE, textComboTransform.localScale.y, textComboTransform.localScale.z);
			textComboTransform.localScale = new Vector3(textComboTransform.localScale.x, END_Y_SCALE, textComboTransform.localScale.z);
			
			textComboState = SCALE_DOWN;
			
			// Score and combo still count outside live in-game updating, but the counter only
			// becomes visible here.
			if (LoopHandler.loopMainState == LoopHandler.INGAME_STATE && LoopHandler.loopSubState == LoopHandler.UPDATE_STATE && StageHandler.playerState == StageHandler.LIVE)
			{
				showComboStat = true;
				textComboTransform.gameObject.active = true;
			}
			
			// The floating label spawns 0.04 units above the hit point and is parented under this
			// object.
			newPos.y += 0.04f;
			
			Transform newTextEarnedPrefab = (Transform) Instantiate(textEarnedPrefabTransform, newPos, textEarnedPrefabTransform.rotation);
			
			TextMesh newTextEarnedPrefabTextMesh = (TextMesh)newTextEarnedPrefab.GetComponent(typeof(TextMesh));
			
			newTextEarnedPrefabTextMesh.text = "+$" + finalScore;
		
			newTextEarnedPrefab.parent = objectTransform;
		}
		else
		{
			currentScore += score;
			
			newPos.y += 0.04f;
			
			Transform newTextEarnedPrefab = (Transform) Instantiate(textEarnedPrefabTransform, newPos, textEarnedPrefabTransform.rotation);
			
			TextMesh newTextEarnedPrefabTextMesh = (TextMesh)newTextEarnedPrefab.GetComponent(typeof(TextMesh));
			
			newTextEarnedPrefabTextMesh.text = "+$" + score;
		
			newTextEarnedPrefab.parent = objectTransform;
		}
		
		// The total never goes below zero: a total of 5 plus a score of -20 leaves 0.
		if (currentScore < 0) currentScore = 0;
	}
	
	/// <summary>
	/// Closes the current combo now, with the same bookkeeping as the timeout in Update, and starts
	/// the fade.
	/// </summary>
	public static void FlushComboStats()
	{
		if (currentHitsCombo > 0)
		{
			if (currentHitsCombo > 1) comboCount++;
			
			if (currentHitsCombo > maxHitsCount) maxHitsCount = currentHitsCombo;
		}
		
		comboTimer = 0;
		
		currentHitsCombo = lastHitsCombo = 0;
		
		textComboState = FADE;
	}
	
	/// <summary>
	/// Applies the same close-out as FlushComboStats.
	/// </summary>
	public static void ResetCurrentHitsCombo()
	{
		if (currentHitsCombo > 0)
		{
			if (currentHitsCombo > 1) comboCount++;
			
			if (currentHitsCombo > maxHitsCount) maxHitsCount = currentHitsCombo;
		}
		
		comboTimer = 0;
		
		currentHitsCombo = lastHitsCombo = 0;
		
		textComboState = FADE;
	}
}
