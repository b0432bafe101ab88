/*
 * Holds level-generation settings in public static fields, so every instance and every reader
 * shares one set of values. Init runs LevelUp, which picks a random tier from
 * StageHandler.currentLevel and overwrites every field with that tier's table. Clear restores a
 * fixed baseline. The fields form groups of weights (generation pattern, position, height, jewel
 * and item kinds, colours, direction), plus min/max element counts per pattern and GENERATION_TTL.
 * Because each call overwrites the values wholesale, the last call to LevelUp or Clear decides
 * what any later reader sees.
 */
using UnityEngine;

public class LevelConfigurator : MonoBehaviour {

	//General
	public static float GENERATION_TTL = 3.0f;

	/// <summary>
	/// Element-count ranges per generation pattern; the tiers in LevelUp grow them, e.g. from 1-2
	/// parallel elements at tier 1 to 4-5 at tier 10.
	/// </summary>
	public static int PARALLEL_MIN_ELEMENTS = 1;
	public static int PARALLEL_MAX_ELEMENTS = 2;

	public static int WAVE_MIN_ELEMENTS = 2;
	public static int WAVE_MAX_ELEMENTS = 3;

	public static int RANDOM_MIN_ELEMENTS = 2;
	public static int RANDOM_MAX_ELEMENTS = 3;

	//Preferencies
	public static int MAX_HEIGHT_PREF = 100;
	/// <summary>
	/// The initializers here are the values before the first Init or Clear. Each weight group sums
	/// to 100: height 100+0+0, position 50+50, colours 100 on mono red alone, and direction 100
	/// vertical.
	/// </summary>
	public static int MIN_HEIGHT_PREF = 0;
	public static int MID_HEIGHT_PREF = 0;

	public static int PARALLEL_GEN_PREF = 34;
	public static int WAVE_GEN_PREF = 33;
	public static int RANDOM_GEN_PREF = 33;

	/// <summary>
	/// Jewel types, hourglasses and power-ups form one group. Here the jewels give 4×10+20 and the
	/// other four give 10 each, so the group totals 100, and every tier in LevelUp keeps that
	/// total.
	/// </summary>
	public static int JEWEL_TYPE_A_PREF = 10;
	public static int JEWEL_TYPE_B_PREF = 10;
	public static int JEWEL_TYPE_C_PREF = 10;
	public static int JEWEL_TYPE_D_PREF = 10;
	public static int JEWEL_TYPE_E_PREF = 20; 

	public static int HOURGLASS_BONUS_PREF = 10;
	public static int HOURGLASS_MALUS_PREF = 10;

	public static int POWERUP1_PREF = 10;
	public static int POWERUP2_PREF = 10;

	public static int POS_DOWN_PREF = 50;
	public static int POS_UP_PREF = 50;

	/// <summary>
	/// Weights for five single colours and ten two-colour pairs; every tier sums these fifteen to
	/// 100. As the tier rises, weight moves from single colours (75 at tier 1) toward pairs (70 at
	/// tiers 9 and 10).
	/// </summary>
	public static int MONO_RED_PREF = 100;
	public static int MONO_BLUE_PREF = 0;
	public static int MONO_GREEN_PREF = 0;
	public static int MONO_YELLOW_PREF = 0;
	public static int MONO_PURPLE_PREF = 0;

	public static int RED_BLUE_PREF = 0;
	public static int RED_GREEN_PREF = 0; 
	public static int RED_YELLOW_PREF = 0; 
	public static int RED_PURPLE_PREF = 0; 

	public static int BLUE_GREEN_PREF = 0;
	public static int BLUE_YELLOW_PREF = 0;
	public static int BLUE_PURPLE_PREF = 0;

	public static int GREEN_YELLOW_PREF = 0;
	public static int GREEN_PURPLE_PREF = 0;

	public static int YELLOW_PURPLE_PREF = 0;

	/// <summary>
	/// Direction weights; the tiers move them from all vertical (all horizontal at tier 2) toward
	/// 25 each at tiers 9 and 10.
	/// </summary>
	public static int VERT_PREF = 100;
	public static int HORI_PREF = 0;
	public static int DIALX_PREF = 0;
	public static int DIARX_PREF = 0;

	/// <summary>
	/// Init adds no setup of its own, so the starting tier is as random as any later LevelUp.
	/// </summary>
	public virtual void Init ()
	{
		LevelUp ();
	}

	/// <summary>
	/// Maps the current level to one of ten tiers and applies that tier's full table.
	/// </summary>
	public virtual void LevelUp()
	{
		int levelInterval = 0;


		// Random.Range with ints excludes the upper bound. Levels up to 3 give tier 1 or 2, up to
		// 8 give 4, 5 or 6, up to 14 give 8 or 9, and above 14 give 9 or 10. Zero or negative
		// levels land in this first branch. The four conditions together cover every int, so
		// levelInterval never stays 0 and one block below always runs.
		if(StageHandler.currentLevel <= 3){
			levelInterval = Random.Range(1, 3);
		}
		else if(StageHandler.currentLevel <= 8){
			levelInterval = Random.Range(4, 7);
		}
		else if(StageHandler.currentLevel <= 14){
			levelInterval = Random.Range(8, 10);
		}
		else if(StageHandler.currentLevel > 14){
			levelInterval = Random.Range(9, 11);
		}

		if (levelInterval == 1) {
			//Time to generate next level
			GENERATION_TTL = 2.0f;
			// Tier 1 matches the Clear baseline in counts, heights, positions and jewel weights.
			// It differs in colours, split 75 single (15 each) against 25 pairs, and in direction,
			// which is fully vertical where Clear sets all four weights to 0.
			PARALLEL_MIN_ELEMENTS = 1;
			PARALLEL_MAX_ELEMENTS = 2;
			WAVE_MIN_ELEMENTS = 2;
			WAVE_MAX_ELEMENTS = 3;
			RANDOM_MIN_ELEMENTS = 2;
			RANDOM_MAX_ELEMENTS = 3;
			MIN_HEIGHT_PREF = 0;
			MID_HEIGHT_PREF = 00;
			MAX_HEIGHT_PREF = 100;
			PARALLEL_GEN_PREF = 34;
			WAVE_GEN_PREF = 33;
			RANDOM_GEN_PREF = 33;
			POS_DOWN_PREF = 100;
			POS_UP_PREF = 0;
			JEWEL_TYPE_A_PREF = 20;
			JEWEL_TYPE_B_PREF = 20;
			JEWEL_TYPE_C_PREF = 20;
			JEWEL_TYPE_D_PREF = 20;
			JEWEL_TYPE_E_PREF = 20;
			HOURGLASS_BONUS_PREF = 0;
			HOURGLASS_MALUS_PREF = 0;
			POWERUP1_PREF = 0;
			POWERUP2_PREF = 0;
			MONO_RED_PREF = 15;
			MONO_BLUE_PREF = 15;
			MONO_GREEN_PREF = 15;
			MONO_YELLOW_PREF = 15;
			MONO_PURPLE_PREF = 15;
			RED_BLUE_PREF = 3;
			RED_GREEN_PREF = 3; 
			RED_YELLOW_PREF = 3; 
			RED_PURPLE_PREF = 3;
			BLUE_GREEN_PREF = 3;
			BLUE_YELLOW_PREF = 2;
			BLUE_PURPLE_PREF = 2;
			GREEN_YELLOW_PREF = 2;
			GREEN_PURPLE_PREF = 2;
			YELLOW_PURPLE_PREF = 2;
			VERT_PREF = 100;
			HORI_PREF = 0;
			DIALX_PREF = 0;
			DIARX_PREF = 0;
		}
		else if (levelInterval == 2) {
			// Tier 2 differs from tier 1 only in a wave maximum of 4, heights of 0/30/70, and all
			// direction weight on horizontal.
			GENERATION_TTL = 2.0f;
			PARALLEL_MIN_ELEMENTS = 1;
			PARALLEL_MAX_ELEMENTS = 2;
			WAVE_MIN_ELEMENTS = 2;
			WAVE_MAX_ELEMENTS = 4;
			RANDOM_MIN_ELEMENTS = 2;
			RANDOM_MAX_ELEMENTS = 3;
			MIN_HEIGHT_PREF = 0;
			MID_HEIGHT_PREF = 30;
			MAX_HEIGHT_PREF = 70;
			PARALLEL_GEN_PREF = 34;
			WAVE_GEN_PREF = 33;
			RANDOM_GEN_PREF = 33;
			POS_DOWN_PREF = 100;
			POS_UP_PREF = 0;
			JEWEL_TYPE_A_PREF = 20;
			JEWEL_TYPE_B_PREF = 20;
			JEWEL_TYPE_C_PREF = 20;
			JEWEL_TYPE_D_PREF = 20;
			JEWEL_TYPE_E_PREF = 20;
			HOURGLASS_BONUS_PREF = 0;
			HOURGLASS_MALUS_PREF = 0;
			POWERUP1_PREF = 0;
			POWERUP2_PREF = 0;
			MONO_RED_PREF = 15;
			MONO_BLUE_PREF = 15;
			MONO_GREEN_PREF = 15;
			MONO_YELLOW_PREF = 15;
			MONO_PURPLE_PREF = 15;
			RED_BLUE_PREF = 3;
			RED_GREEN_PREF = 3; 
			RED_YELLOW_PREF = 3; 
			RED_PURPLE_PREF = 3;
			BLUE_GREEN_PREF = 3;
			BLUE_YELLOW_PREF = 2;
			BLUE_PURPLE_PREF = 2;
			GREEN_YELLOW_PREF = 2;
			GREEN_PURPLE_PREF = 2;
			YELLOW_PURPLE_PREF = 2;
			VERT_PREF = 0;
			HORI_PREF = 100;
			DIALX_PREF = 0;
			DIARX_PREF = 0;
		}
		else if (levelInterval == 3) {
			//Time to generate next level
			GENERATION_TTL = 2.0f;
			// Tier 3 raises each element range by one (parallel 2-3, wave 3-5, random 3-4), sends
			// 20 of the position weight up, and returns direction to fully vertical.
			PARALLEL_MIN_ELEMENTS = 2;
			PARALLEL_MAX_ELEMENTS = 3;
			WAVE_MIN_ELEMENTS = 3;
			WAVE_MAX_ELEMENTS = 5;
			RANDOM_MIN_ELEMENTS = 3;
			RANDOM_MAX_ELEMENTS = 4;
			MIN_HEIGHT_PREF = 0;
			MID_HEIGHT_PREF = 30;
			MAX_HEIGHT_PREF = 70;
			PARALLEL_GEN_PREF = 34;
			WAVE_GEN_PREF = 33;
			RANDOM_GEN_PREF = 33;
			POS_DOWN_PREF = 80;
			POS_UP_PREF = 20;
			JEWEL_TYPE_A_PREF = 20;
			JEWEL_TYPE_B_PREF = 20;
			JEWEL_TYPE_C_PREF = 20;
			JEWEL_TYPE_D_PREF = 20;
			JEWEL_TYPE_E_PREF = 20;
			HOURGLASS_BONUS_PREF = 0;
			HOURGLASS_MALUS_PREF = 0;
			POWERUP1_PREF = 0;
			POWERUP2_PREF = 0;
			MONO_RED_PREF = 15;
			MONO_BLUE_PREF = 15;
			MONO_GREEN_PREF = 15;
			MONO_YELLOW_PREF = 15;
			MONO_PURPLE_PREF = 15;
			RED_BLUE_PREF = 3;
			RED_GREEN_PREF = 3; 
			RED_YELLOW_PREF = 3; 
			RED_PURPLE_PREF = 3;
			BLUE_GREEN_PREF = 3;
			BLUE_YELLOW_PREF = 2;
			BLUE_PURPLE_PREF = 2;
			GREEN_YELLOW_PREF = 2;
			GREEN_PURPLE_PREF = 2;
			YELLOW_PURPLE_PREF = 2;
			VERT_PREF = 100;
			HORI_PREF = 0;
			DIALX_PREF = 0;
			DIARX_PREF = 0;
		} else if (levelInterval == 4) {
			//Time to generate next level
			GENERATION_TTL = 2.0f;
			// Tier 4 keeps tier 3's counts and heights. It first gives weight to the hourglass
			// bonus (5, taken by lowering each jewel from 20 to 19), favours parallel at 40/30/30,
			// and sends 30 of the direction weight horizontal.
			PARALLEL_MIN_ELEMENTS = 2;
			PARALLEL_MAX_ELEMENTS = 3;
			WAVE_MIN_ELEMENTS = 3;
			WAVE_MAX_ELEMENTS = 5;
			RANDOM_MIN_ELEMENTS = 3;
			RANDOM_MAX_ELEMENTS = 4;
			MIN_HEIGHT_PREF = 0;
			MID_HEIGHT_PREF = 30;
			MAX_HEIGHT_PREF = 70;
			PARALLEL_GEN_PREF = 40;
			WAVE_GEN_PREF = 30;
			RANDOM_GEN_PREF = 30;
			POS_DOWN_PREF = 80;
			POS_UP_PREF = 20;
			JEWEL_TYPE_A_PREF = 19;
			JEWEL_TYPE_B_PREF = 19;
			JEWEL_TYPE_C_PREF = 19;
			JEWEL_TYPE_D_PREF = 19;
			JEWEL_TYPE_E_PREF = 19;
			HOURGLASS_BONUS_PREF = 5;
			HOURGLASS_MALUS_PREF = 0;
			POWERUP1_PREF = 0;
			POWERUP2_PREF = 0;
			MONO_RED_PREF = 13;
			MONO_BLUE_PREF = 13;
			MONO_GREEN_PREF = 13;
			MONO_YELLOW_PREF = 13;
			MONO_PURPLE_PREF = 13;
			RED_BLUE_PREF = 4;
			RED_GREEN_PREF = 4; 
			RED_YELLOW_PREF = 4; 
			RED_PURPLE_PREF = 4;
			BLUE_GREEN_PREF = 4;
			BLUE_YELLOW_PREF = 3;
			BLUE_PURPLE_PREF = 3;
			GREEN_YELLOW_PREF = 3;
			GREEN_PURPLE_PREF = 3;
			YELLOW_PURPLE_PREF = 3;
			VERT_PREF = 70;
			HORI_PREF = 30;
			DIALX_PREF = 0;
			DIARX_PREF = 0;
		} else if (levelInterval == 5) {
			//Time to generate next level
			GENERATION_TTL = 2.0f;
			// Tier 5 drops wave generation to 0 with random at 60. It adds the hourglass malus and
			// power-up 1 at 5 each, which cuts the jewels to 17 each, and gives each diagonal 5.
			PARALLEL_MIN_ELEMENTS = 2;
			PARALLEL_MAX_ELEMENTS = 3;
			WAVE_MIN_ELEMENTS = 3;
			WAVE_MAX_ELEMENTS = 5;
			RANDOM_MIN_ELEMENTS = 3;
			RANDOM_MAX_ELEMENTS = 4;
			MIN_HEIGHT_PREF = 0;
			MID_HEIGHT_PREF = 30;
			MAX_HEIGHT_PREF = 70;
			PARALLEL_GEN_PREF = 40;
			WAVE_GEN_PREF = 0;
			RANDOM_GEN_PREF = 60;
			POS_DOWN_PREF = 80;
			POS_UP_PREF = 20;
			JEWEL_TYPE_A_PREF = 17;
			JEWEL_TYPE_B_PREF = 17;
			JEWEL_TYPE_C_PREF = 17;
			JEWEL_TYPE_D_PREF = 17;
			JEWEL_TYPE_E_PREF = 17;
			HOURGLASS_BONUS_PREF = 5;
			HOURGLASS_MALUS_PREF = 5;
			POWERUP1_PREF = 5;
			POWERUP2_PREF = 0;
			MONO_RED_PREF = 11;
			MONO_BLUE_PREF = 11;
			MONO_GREEN_PREF = 11;
			MONO_YELLOW_PREF = 11;
			MONO_PURPLE_PREF = 11;
			RED_BLUE_PREF = 5;
			RED_GREEN_PREF = 5; 
			RED_YELLOW_PREF = 5; 
			RED_PURPLE_PREF = 5;
			BLUE_GREEN_PREF = 5;
			BLUE_YELLOW_PREF = 4;
			BLUE_PURPLE_PREF = 4;
			GREEN_YELLOW_PREF = 4;
			GREEN_PURPLE_PREF = 4;
			YELLOW_PURPLE_PREF = 4;
			VERT_PREF = 60;
			HORI_PREF = 30;
			DIALX_PREF = 5;
			DIARX_PREF = 5;
		} else if (levelInterval == 6) {
			//Time to generate next level
			GENERATION_TTL = 2.0f;
			// Tier 6 swaps the pattern split to wave 60 and random 0. It adds power-up 2, so the
			// jewels are 16 each beside four extras of 5, and it sets all ten colour pairs to 5.
			PARALLEL_MIN_ELEMENTS = 2;
			PARALLEL_MAX_ELEMENTS = 3;
			WAVE_MIN_ELEMENTS = 3;
			WAVE_MAX_ELEMENTS = 5;
			RANDOM_MIN_ELEMENTS = 3;
			RANDOM_MAX_ELEMENTS = 4;
			MIN_HEIGHT_PREF = 0;
			MID_HEIGHT_PREF = 30;
			MAX_HEIGHT_PREF = 70;
			PARALLEL_GEN_PREF = 40;
			WAVE_GEN_PREF = 60;
			RANDOM_GEN_PREF = 0;
			POS_DOWN_PREF = 80;
			POS_UP_PREF = 20;
			JEWEL_TYPE_A_PREF = 16;
			JEWEL_TYPE_B_PREF = 16;
			JEWEL_TYPE_C_PREF = 16;
			JEWEL_TYPE_D_PREF = 16;
			JEWEL_TYPE_E_PREF = 16;
			HOURGLASS_BONUS_PREF = 5;
			HOURGLASS_MALUS_PREF = 5;
			POWERUP1_PREF = 5;
			POWERUP2_PREF = 5;
			MONO_RED_PREF = 10;
			MONO_BLUE_PREF = 10;
			MONO_GREEN_PREF = 10;
			MONO_YELLOW_PREF = 10;
			MONO_PURPLE_PREF = 10;
			RED_BLUE_PREF = 5;
			RED_GREEN_PREF = 5; 
			RED_YELLOW_PREF = 5; 
			RED_PURPLE_PREF = 5;
			BLUE_GREEN_PREF = 5;
			BLUE_YELLOW_PREF = 5;
			BLUE_PURPLE_PREF = 5;
			GREEN_YELLOW_PREF = 5;
			GREEN_PURPLE_PREF = 5;
			YELLOW_PURPLE_PREF = 5;
			VERT_PREF = 50;
			HORI_PREF = 30;
			DIALX_PREF = 10;
			DIARX_PREF = 10;
		} else if (levelInterval == 7) {
			//Time to generate next level
			GENERATION_TTL = 1.5f;
			// Tier 7 shortens GENERATION_TTL to 1.5, widens the counts (parallel 2-4, random 4-6),
			// and moves height to 20/40/40 and position to 60/40. The jewels at 15 each plus
			// extras of 7+8+5+5 still total 100.
			PARALLEL_MIN_ELEMENTS = 2;
			PARALLEL_MAX_ELEMENTS = 4;
			WAVE_MIN_ELEMENTS = 4;
			WAVE_MAX_ELEMENTS = 5;
			RANDOM_MIN_ELEMENTS = 4;
			RANDOM_MAX_ELEMENTS = 6;
			MIN_HEIGHT_PREF = 20;
			MID_HEIGHT_PREF = 40;
			MAX_HEIGHT_PREF = 40;
			PARALLEL_GEN_PREF = 45;
			WAVE_GEN_PREF = 25;
			RANDOM_GEN_PREF = 30;
			POS_DOWN_PREF = 60;
			POS_UP_PREF = 40;
			JEWEL_TYPE_A_PREF = 15;
			JEWEL_TYPE_B_PREF = 15;
			JEWEL_TYPE_C_PREF = 15;
			JEWEL_TYPE_D_PREF = 15;
			JEWEL_TYPE_E_PREF = 15;
			HOURGLASS_BONUS_PREF = 7;
			HOURGLASS_MALUS_PREF = 8;
			POWERUP1_PREF = 5;
			POWERUP2_PREF = 5;
			MONO_RED_PREF = 9;
			MONO_BLUE_PREF = 9;
			MONO_GREEN_PREF = 9;
			MONO_YELLOW_PREF = 9;
			MONO_PURPLE_PREF = 9;
			RED_BLUE_PREF = 6;
			RED_GREEN_PREF = 6; 
			RED_YELLOW_PREF = 6; 
			RED_PURPLE_PREF = 6;
			BLUE_GREEN_PREF = 6;
			BLUE_YELLOW_PREF = 5;
			BLUE_PURPLE_PREF = 5;
			GREEN_YELLOW_PREF = 5;
			GREEN_PURPLE_PREF = 5;
			YELLOW_PURPLE_PREF = 5;
			VERT_PREF = 40;
			HORI_PREF = 30;
			DIALX_PREF = 15;
			DIARX_PREF = 15;
		} else if (levelInterval == 8) {
			//Time to generate next level
			GENERATION_TTL = 1.5f;
			// Tier 8 lifts the parallel minimum to 3, favours wave over random (30 against 25),
			// brings position close to even at 55/45, and makes every colour pair 6.
			PARALLEL_MIN_ELEMENTS = 3;
			PARALLEL_MAX_ELEMENTS = 4;
			WAVE_MIN_ELEMENTS = 4;
			WAVE_MAX_ELEMENTS = 5;
			RANDOM_MIN_ELEMENTS = 4;
			RANDOM_MAX_ELEMENTS = 6;
			MIN_HEIGHT_PREF = 20;
			MID_HEIGHT_PREF = 40;
			MAX_HEIGHT_PREF = 40;
			PARALLEL_GEN_PREF = 45;
			WAVE_GEN_PREF = 30;
			RANDOM_GEN_PREF = 25;
			POS_DOWN_PREF = 55;
			POS_UP_PREF = 45;
			JEWEL_TYPE_A_PREF = 15;
			JEWEL_TYPE_B_PREF = 15;
			JEWEL_TYPE_C_PREF = 15;
			JEWEL_TYPE_D_PREF = 15;
			JEWEL_TYPE_E_PREF = 15;

			HOURGLASS_BONUS_PREF = 6;
			HOURGLASS_MALUS_PREF = 8;
			POWERUP1_PREF = 6;
			POWERUP2_PREF = 5;
			MONO_RED_PREF = 8;
			MONO_BLUE_PREF = 8;
			MONO_GREEN_PREF = 8;
			MONO_YELLOW_PREF = 8;
			MONO_PURPLE_PREF = 8;
			RED_BLUE_PREF = 6;
			RED_GREEN_PREF = 6; 
			RED_YELLOW_PREF = 6; 
			RED_PURPLE_PREF = 6;
			BLUE_GREEN_PREF = 6;
			BLUE_YELLOW_PREF = 6;
			BLUE_PURPLE_PREF = 6;
			GREEN_YELLOW_PREF = 6;
			GREEN_PURPLE_PREF = 6;
			YELLOW_PURPLE_PREF = 6;
			VERT_PREF = 30;
			HORI_PREF = 30;
			DIALX_PREF = 20;
			DIARX_PREF = 20;
		} else if (levelInterval == 9) {
			//Time to generate next level
			GENERATION_TTL = 1.5f;
			// Tier 9 fixes wave at 4 elements (min equals max) and widens parallel to 3-5 and
			// random to 5-7. It makes position 50/50 and direction 25 each, and weights the
			// hourglass malus at 10 against a bonus of 3.
			PARALLEL_MIN_ELEMENTS = 3;
			PARALLEL_MAX_ELEMENTS = 5;
			WAVE_MIN_ELEMENTS = 4;
			WAVE_MAX_ELEMENTS = 4;
			RANDOM_MIN_ELEMENTS = 5;
			RANDOM_MAX_ELEMENTS = 7;
			MIN_HEIGHT_PREF = 30;
			MID_HEIGHT_PREF = 40;
			MAX_HEIGHT_PREF = 30;
			PARALLEL_GEN_PREF = 50;
			WAVE_GEN_PREF = 25;
			RANDOM_GEN_PREF = 25;
			POS_DOWN_PREF = 50;
			POS_UP_PREF = 50;
			JEWEL_TYPE_A_PREF = 15;
			JEWEL_TYPE_B_PREF = 15;
			JEWEL_TYPE_C_PREF = 15;
			JEWEL_TYPE_D_PREF = 15;
			JEWEL_TYPE_E_PREF = 15;

			HOURGLASS_BONUS_PREF = 3;
			HOURGLASS_MALUS_PREF = 10;
			POWERUP1_PREF = 6;
			POWERUP2_PREF = 6;
			MONO_RED_PREF = 6;
			MONO_BLUE_PREF = 6;
			MONO_GREEN_PREF = 6;
			MONO_YELLOW_PREF = 6;
			MONO_PURPLE_PREF = 6;
			RED_BLUE_PREF = 7;
			RED_GREEN_PREF = 7; 
			RED_YELLOW_PREF = 7; 
			RED_PURPLE_PREF = 7;
			BLUE_GREEN_PREF = 7;
			BLUE_YELLOW_PREF = 7;
			BLUE_PURPLE_PREF = 7;
			GREEN_YELLOW_PREF = 7;
			GREEN_PURPLE_PREF = 7;
			YELLOW_PURPLE_PREF = 7;
			VERT_PREF = 25;
			HORI_PREF = 25;
			DIALX_PREF = 25;
			DIARX_PREF = 25;

		} else if (levelInterval == 10) {
			//Time to generate next level
			GENERATION_TTL = 1.0f;
			// Tier 10 has the shortest GENERATION_TTL at 1.0 and the largest counts (parallel 4-5,
			// wave fixed at 5, random 6-8). It also puts the most height weight on
			// MIN_HEIGHT_PREF, 40 against 30 and 30.
			PARALLEL_MIN_ELEMENTS = 4;
			PARALLEL_MAX_ELEMENTS = 5;
			WAVE_MIN_ELEMENTS = 5;
			WAVE_MAX_ELEMENTS = 5;
			RANDOM_MIN_ELEMENTS = 6;
			RANDOM_MAX_ELEMENTS = 8;
			MIN_HEIGHT_PREF = 40;
			MID_HEIGHT_PREF = 30;
			MAX_HEIGHT_PREF = 30;
			PARALLEL_GEN_PREF = 55;
			WAVE_GEN_PREF = 20;
			RANDOM_GEN_PREF = 25;
			POS_DOWN_PREF = 50;
			POS_UP_PREF = 50;
			JEWEL_TYPE_A_PREF = 15;
			JEWEL_TYPE_B_PREF = 15;
			JEWEL_TYPE_C_PREF = 15;
			JEWEL_TYPE_D_PREF = 15;
			JEWEL_TYPE_E_PREF = 15;

			HOURGLASS_BONUS_PREF = 5;
			HOURGLASS_MALUS_PREF = 10;
			POWERUP1_PREF = 5;
			POWERUP2_PREF = 5;
			MONO_RED_PREF = 6;
			MONO_BLUE_PREF = 6;
			MONO_GREEN_PREF = 6;
			MONO_YELLOW_PREF = 6;
			MONO_PURPLE_PREF = 6;
			RED_BLUE_PREF = 7;
			RED_GREEN_PREF = 7; 
			RED_YELLOW_PREF = 7; 
			RED_PURPLE_PREF = 7;
			BLUE_GREEN_PREF = 7;
			BLUE_YELLOW_PREF = 7;
			BLUE_PURPLE_PREF = 7;
			GREEN_YELLOW_PREF = 7;
			GREEN_PURPLE_PREF = 7;
			YELLOW_PURPLE_PREF = 7;
			VERT_PREF = 25;
			HORI_PREF = 25;

			DIALX_PREF = 25;
			DIARX_PREF = 25;
		}
	}

	/// <summary>
	/// Restores a fixed baseline without reading the level. It equals tier 1 except in two groups.
	/// Colours get 20 on each single colour with every pair at 0. Direction has all four weights at
	/// 0, so that group sums to 0 rather than 100 until LevelUp runs again.
	/// </summary>
	public virtual void Clear ()
	{

		GENERATION_TTL = 2.0f;
		PARALLEL_MIN_ELEMENTS = 1;
		PARALLEL_MAX_ELEMENTS = 2;
		WAVE_MIN_ELEMENTS = 2;
		WAVE_MAX_ELEMENTS = 3;
		RANDOM_MIN_ELEMENTS = 2;
		RANDOM_MAX_ELEMENTS = 3;
		MIN_HEIGHT_PREF = 0;
		MID_HEIGHT_PREF = 00;
		MAX_HEIGHT_PREF = 100;
		PARALLEL_GEN_PREF = 34;
		WAVE_GEN_PREF = 33;
		RANDOM_GEN_PREF = 33;
		POS_DOWN_PREF = 100;
		POS_UP_PREF = 0;
		JEWEL_TYPE_A_PREF = 20;
		JEWEL_TYPE_B_PREF = 20;
		JEWEL_TYPE_C_PREF = 20;
		JEWEL_TYPE_D_PREF = 20;
		JEWEL_TYPE_E_PREF = 20;
		HOURGLASS_BONUS_PREF = 0;
		HOURGLASS_MALUS_PREF = 0;
		POWERUP1_PREF = 0;
		POWERUP2_PREF = 0;
		MONO_RED_PREF = 20;
		MONO_BLUE_PREF = 20;
		MONO_GREEN_PREF = 20;
		MONO_YELLOW_PREF = 20;
		MONO_PURPLE_PREF = 20;
		RED_BLUE_PREF = 0;
		RED_GREEN_PREF = 0; 
		RED_YELLOW_PREF = 0; 
		RED_PURPLE_PREF = 0;
		BLUE_GREEN_PREF = 0;
		BLUE_YELLOW_PREF = 0;
		BLUE_PURPLE_PREF = 0;
		GREEN_YELLOW_PREF = 0;
		GREEN_PURPLE_PREF = 0;
		YELLOW_PURPLE_PREF = 0;
		VERT_PREF = 0;
		HORI_PREF = 0;
		DIALX_PREF = 0;
		DIARX_PREF = 0;

	}


}
