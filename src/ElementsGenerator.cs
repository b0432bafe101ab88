/*
 * Spawns jewels and special pickups into five fixed horizontal slots, each with a lower and an
 * upper row position, in timed bursts. Update runs an idle timer and, each time it reaches
 * LevelConfigurator.GENERATION_TTL, rolls a burst mode: random and wave bursts then spawn one
 * element per fixed interval until their count runs out, while a parallel burst requests its whole
 * count in the same frame. generateElement does the per-element work: weighted rolls choose the
 * prefab, the jewel colour and orientation, the row and the acceleration, and the burst mode
 * chooses the slot. Occupancy is kept in static flags shared by every instance; a spawn clears its
 * slot's flag and Init frees all five. Awake must run before spawning so the slot positions carry
 * the stage depth.
 */
using UnityEngine;

[System.Serializable]
public class ElementsGenerator : MonoBehaviour {
	
	/// <summary>
	/// Has no initializer, so it is 0 unless assigned elsewhere; Update and generateElement use it
	/// as the mode code for a parallel burst, which must differ from GENERATION_NONE,
	/// GENERATION_WAVE and GENERATION_RANDOM for their branches to tell the modes apart.
	/// </summary>
	public static int GENERATION_PARALLEL;

	/// <summary>
	/// Idle time in seconds since the last burst; it only grows while state is GENERATION_NONE, so
	/// the next burst is rolled about GENERATION_TTL seconds after the previous one finished.
	/// </summary>
	public float generateTimer = 0;
	/// <summary>
	/// Time toward the next element of a random or wave burst; the interval is subtracted rather
	/// than zeroed, so leftover time carries into the next element and into the next burst.
	/// </summary>
	public float elementsTimer = 0;
	/// <summary>
	/// Elements still to emit in the current random or wave burst; Update decrements it once per
	/// attempt whether or not generateElement actually spawned, and the burst ends when it reaches
	/// 0.
	/// </summary>
	private int numElementsToGenerate = 0;
	/// <summary>
	/// Scratch list of free slot numbers (1 for A through 5 for E) rebuilt on every random spawn;
	/// only the first j entries of each rebuild are read.
	/// </summary>
	private int[] freeSlotArray = new int [5];
	/// <summary>
	/// Step of the current wave sweep, 1 to 5; set to 1 when a wave starts and past 5 once the
	/// sweep has visited every slot, after which wave spawns are skipped.
	/// </summary>
	private int waveOrder = 1;
	/// <summary>
	/// WAVE_RIGHT sweeps slots A to E, WAVE_LEFT sweeps E to A; drawn when a wave starts.
	/// </summary>
	private int waveDir = 0;
	/// <summary>
	/// Cached in Awake and used as the parent of every spawned element.
	/// </summary>
	private Transform objectTransform;
	
	//Elements
	public Transform jewelTypeA;
	public Transform jewelTypeB;
	public Transform jewelTypeC;
	public Transform jewelTypeD;
	public Transform jewelTypeE;
	/// <summary>
	/// The last four prefabs are the non-jewel elements; they get an ExtraElementHandler type
	/// instead of a jewel type, colour and orientation.
	/// </summary>
	public Transform hourglassBonus;
	public Transform hourglassMalus;
	public Transform powerUpBomb;
	public Transform powerUpElectricity;
	
	//State
	private int state = GENERATION_NONE;
	/// <summary>
	/// Marks type and extraType as unset in generateElement; it shares -1 with GENERATION_NONE.
	/// </summary>
	public static int NONE = -1;
    public static int GENERATION_NONE = -1;
    /// <summary>
    /// Burst mode codes held in state; GENERATION_PARALLEL above is the third mode.
    /// </summary>
    public static int GENERATION_WAVE = 1;
    public static int GENERATION_RANDOM = 2;
    
    /// <summary>
    /// Values of waveDir; Update draws between them with Random.Range(WAVE_RIGHT, WAVE_LEFT + 1),
    /// so they must stay consecutive integers.
    /// </summary>
    public static int WAVE_RIGHT = 3;
    public static int WAVE_LEFT = 4;
    
    // Positions
    public static Vector3 POS_SLOT_A = new Vector3 (-0.38f, -0.3f, 0);
    public static Vector3 POS_SLOT_B = new Vector3 (-0.2f, -0.3f, 0);
    public static Vector3 POS_SLOT_C = new Vector3 (-0.02f, -0.3f, 0);
    public static Vector3 POS_SLOT_D = new Vector3 (0.16f, -0.3f, 0);
    public static Vector3 POS_SLOT_E = new Vector3 (0.34f, -0.3f, 0);
    
    /// <summary>
    /// Upper-row counterparts at the same x; generateElement picks one row or the other per element
    /// from the POS_DOWN_PREF roll.
    /// </summary>
    public static Vector3 POS_SLOT_A_UP = new Vector3 (-0.38f, 0.3f, 0);
    public static Vector3 POS_SLOT_B_UP = new Vector3 (-0.2f, 0.3f, 0);
    public static Vector3 POS_SLOT_C_UP = new Vector3 (-0.02f,  0.3f, 0);
    public static Vector3 POS_SLOT_D_UP = new Vector3 (0.16f, 0.3f, 0);
    public static Vector3 POS_SLOT_E_UP = new Vector3 (0.34f, 0.3f, 0);
    
    /// <summary>
    /// Both intervals exceed the 0.0625 s frame cap in Update, so at most one element of a burst is
    /// emitted per frame.
    /// </summary>
    public static float ELEMENTS_TTL_RANDOM = 0.8f;
    public static float ELEMENTS_TTL_WAVE = 0.5f;
    
    /// <summary>
    /// Slot occupancy shared by every instance because the fields are static; generateElement
    /// clears a flag when it places an element there, and Init sets all five back to true.
    /// </summary>
    public static bool isPosSlotAFree = true;
    public static bool isPosSlotBFree = true;
    public static bool isPosSlotCFree = true;
    public static bool isPosSlotDFree = true;
    public static bool isPosSlotEFree = true;

    /// <summary>
    /// Copies the stage depth into all ten static slot positions. Vector3 is a struct, so these
    /// edits land on the static fields themselves and every later copy into r in generateElement
    /// carries this z.
    /// </summary>
    public virtual void Awake () {
        this.objectTransform = this.transform;

        //Setteo la Z del stage en las posiciones de los slots de generación
        POS_SLOT_A.z = StageHandler.STAGE_Z_POS;
        POS_SLOT_B.z = StageHandler.STAGE_Z_POS;
        POS_SLOT_C.z = StageHandler.STAGE_Z_POS;
        POS_SLOT_D.z = StageHandler.STAGE_Z_POS;
        POS_SLOT_E.z = StageHandler.STAGE_Z_POS;
        
        POS_SLOT_A_UP.z = StageHandler.STAGE_Z_POS;
        POS_SLOT_B_UP.z = StageHandler.STAGE_Z_POS;
        POS_SLOT_C_UP.z = StageHandler.STAGE_Z_POS;
        POS_SLOT_D_UP.z = StageHandler.STAGE_Z_POS;
        POS_SLOT_E_UP.z = StageHandler.STAGE_Z_POS;
    }
    
	/// <summary>
	/// Starts or restarts generation: re-enables Update, drops any burst in progress and frees
	/// every slot. elementsTimer and numElementsToGenerate are left as they are; a new random or
	/// wave burst overwrites the count when it starts.
	/// </summary>
	public virtual void Init () {
		enabled = true;
		state = GENERATION_NONE;
		isPosSlotAFree = isPosSlotBFree = isPosSlotCFree = isPosSlotDFree = isPosSlotEFree = true;
		LevelUp();
	}
	
	/// <summary>
	/// While a random or wave burst is active it emits elements on their interval and holds the
	/// idle timer; otherwise the idle timer runs and, when it reaches GENERATION_TTL, a new burst
	/// is rolled.
	/// </summary>
	public virtual void Update () {
		//Si el juego esta en pausa no hago nada
		if (LoopHandler.gameInPause) return;
		
		float dt = Time.deltaTime;
 		// Caps a frame at 0.0625 s: after a 0.3 s hitch only 0.0625 s is counted, so timers cannot
 		// jump ahead and a burst cannot catch up by emitting several elements at once.
 		if (dt > 0.0625f) dt = 0.0625f;

 		if (state != GENERATION_NONE) {
 			elementsTimer = elementsTimer + dt;
 			if (state == GENERATION_RANDOM) {
 				if (elementsTimer >= ELEMENTS_TTL_RANDOM) {
			 		generateElement(GENERATION_RANDOM);
			 		// Subtracting keeps the overshoot: at 0.83 s an element is emitted and 0.03 s
			 		// carries toward the next one.
			 		elementsTimer = elementsTimer - ELEMENTS_TTL_RANDOM;
			 		numElementsToGenerate--;
			 		if (numElementsToGenerate == 0) state = GENERATION_NONE;
			 	}
 			} else if (state == GENERATION_WAVE) {
 				if (elementsTimer >= ELEMENTS_TTL_WAVE) {
 					if (elementsTimer >= ELEMENTS_TTL_WAVE) {
				 		generateElement(GENERATION_WAVE);
				 		elementsTimer = elementsTimer - ELEMENTS_TTL_WAVE;
				 		numElementsToGenerate--;
				 		if (numElementsToGenerate == 0) state = GENERATION_NONE;
				 	}
 				}
 			}
 		} else {
 			generateTimer = generateTimer + dt;
 		}
 			
 		
 		// Checked every frame, but generateTimer only grows in the idle branch, so a roll happens
 		// only between bursts, and only one interval is subtracted per frame.
 		if (generateTimer >= LevelConfigurator.GENERATION_TTL) {
 			generateTimer = generateTimer - LevelConfigurator.GENERATION_TTL;

 			// Integer Random.Range excludes its upper bound, so this rolls 0 to 100 inclusive, 101
 			// values.
 			int aux = Random.Range(0, 101);
 			
 			// The three mode weights are compared cumulatively: with RANDOM 40, WAVE 30, PARALLEL
 			// 30, rolls 0-40 start a random burst, 41-70 a wave and 71-100 a parallel burst. A
 			// roll above the summed weights starts nothing, and since the interval was already
 			// subtracted the next chance comes one GENERATION_TTL later.
 			if (aux <= LevelConfigurator.RANDOM_GEN_PREF)  {
 				//Genera random
 				state = GENERATION_RANDOM;
 				// The + 1 makes the maximum reachable: MIN 3 and MAX 5 give 3, 4 or 5 elements.
 				numElementsToGenerate = Random.Range(LevelConfigurator.RANDOM_MIN_ELEMENTS, LevelConfigurator.RANDOM_MAX_ELEMENTS + 1);
 				
 			}
 			else if (aux <= LevelConfigurator.WAVE_GEN_PREF + LevelConfigurator.RANDOM_GEN_PREF) {
 				//Genera WAVE
 				state = GENERATION_WAVE;
 				numElementsToGenerate = Random.Range(LevelConfigurator.WAVE_MIN_ELEMENTS, LevelConfigurator.WAVE_MAX_ELEMENTS+1);
 				// Yields WAVE_RIGHT or WAVE_LEFT with equal odds; waveOrder restarts at the first
 				// step of the sweep.
 				waveDir = Random.Range(WAVE_RIGHT, WAVE_LEFT + 1);
 				waveOrder = 1;
 				
 			} else if (aux <= LevelConfigurator.PARALLEL_GEN_PREF + LevelConfigurator.WAVE_GEN_PREF + LevelConfigurator.RANDOM_GEN_PREF) {
 				//Genera PARALELO
 				state = GENERATION_PARALLEL;
 				numElementsToGenerate = Random.Range(LevelConfigurator.PARALLEL_MIN_ELEMENTS, LevelConfigurator.PARALLEL_MAX_ELEMENTS + 1);
 				// All elements of a parallel burst are requested in this one frame. Each call
 				// takes the leftmost free slot, so no more elements than free slots can appear;
 				// the remaining calls return without spawning.
 				for (int i = 0; i < numElementsToGenerate; i++) {
 					generateElement(GENERATION_PARALLEL);
 				}
 				//Cambio el state para que en el próximo update se regenere
 				state = GENERATION_NONE; 
	 		}
 		}
	}
	
	/// <summary>
	/// Disabling the component stops Unity calling Update, and both timers and the pending count
	/// are zeroed. state and the slot flags are not touched here; Init resets them.
	/// </summary>
	public virtual void Clear () {
		enabled = false;
		generateTimer = elementsTimer = 0;
		numElementsToGenerate = 0;
	}
	
	/// <summary>
	/// Restarts the idle wait, so the next burst is rolled a full GENERATION_TTL from now; Init
	/// calls it as its last step.
	/// </summary>
	public virtual void LevelUp() {
		generateTimer = 0;
	}
	
	/// <summary>
	/// Attempts one spawn for the given burst mode. It rolls the element kind, for jewels the
	/// colour and orientation, then the row, claims a slot by the mode's rule, clones the prefab
	/// there and configures its handler. Any roll or slot check that fails returns early with
	/// nothing spawned, and for random and wave modes the caller still counts the attempt.
	/// </summary>
	public virtual void generateElement(int generationType) {

		//Variables para random
  		Vector3 r = default(Vector3);
  		int aux = 0;
  		
  		//Variables para crear la gema
  		string tag = null;
  		// type stays NONE for non-jewels and extraType stays NONE for jewels; the final branch
  		// uses this to pick which handler to configure.
  		int type = NONE;
 		int extraType = NONE;
 		int color = 0;
 		int orientation = 0;
 		
 		//Gemas
 		Transform jewel = null;
 		Transform element = null;
 		
 		aux = Random.Range(0, 101);
 		
 		// aux1 to aux9 are running totals of the nine element weights, so each element owns the
 		// band between the previous total and its own. With A 30 and B 20, rolls 1-30 give jewel A
 		// and 31-50 give jewel B. A roll of 0 or above aux9 matches no band and the method
 		// returns.
 		var aux1 = LevelConfigurator.JEWEL_TYPE_A_PREF;
 		var aux2 = LevelConfigurator.JEWEL_TYPE_A_PREF + LevelConfigurator.JEWEL_TYPE_B_PREF;
 		var aux3 = LevelConfigurator.JEWEL_TYPE_A_PREF + LevelConfigurator.JEWEL_TYPE_B_PREF + LevelConfigurator.JEWEL_TYPE_C_PREF;
 		var aux4 = LevelConfigurator.JEWEL_TYPE_A_PREF + LevelConfigurator.JEWEL_TYPE_B_PREF + LevelConfigurator.JEWEL_TYPE_C_PREF + LevelConfigurator.JEWEL_TYPE_D_PREF;
 		var aux5 = LevelConfigurator.JEWEL_TYPE_A_PREF + LevelConfigurator.JEWEL_TYPE_B_PREF + LevelConfigurator.JEWEL_TYPE_C_PREF + LevelConfigurator.JEWEL_TYPE_D_PREF + LevelConfigurator.JEWEL_TYPE_E_PREF;
 		var aux6 = LevelConfigurator.JEWEL_TYPE_A_PREF + LevelConfigurator.JEWEL_TYPE_B_PREF + LevelConfigurator.JEWEL_TYPE_C_PREF + LevelConfigurator.JEWEL_TYPE_D_PREF + LevelConfigurator.JEWEL_TYPE_E_PREF + LevelConfigurator.HOURGLASS_BONUS_PREF;
 		var aux7 = LevelConfigurator.JEWEL_TYPE_A_PREF + LevelConfigurator.JEWEL_TYPE_B_PREF + LevelConfigurator.JEWEL_TYPE_C_PREF + LevelConfigurator.JEWEL_TYPE_D_PREF + LevelConfigurator.JEWEL_TYPE_E_PREF + LevelConfigurator.HOURGLASS_BONUS_PREF + LevelConfigurator.HOURGLASS_MALUS_PREF;
 		var aux8 = LevelConfigurator.JEWEL_TYPE_A_PREF + LevelConfigurator.JEWEL_TYPE_B_PREF + LevelConfigurator.JEWEL_TYPE_C_PREF + LevelConfigurator.JEWEL_TYPE_D_PREF + LevelConfigurator.JEWEL_TYPE_E_PREF + LevelConfigurator.HOURGLASS_BONUS_PREF + LevelConfigurator.HOURGLASS_MALUS_PREF + LevelConfigurator.POWERUP1_PREF;
 		var aux9 = LevelConfigurator.JEWEL_TYPE_A_PREF + LevelConfigurator.JEWEL_TYPE_B_PREF + LevelConfigurator.JEWEL_TYPE_C_PREF + LevelConfigurator.JEWEL_TYPE_D_PREF + LevelConfigurator.JEWEL_TYPE_E_PREF + LevelConfigurator.HOURGLASS_BONUS_PREF + LevelConfigurator.HOURGLASS_MALUS_PREF + LevelConfigurator.POWERUP1_PREF + LevelConfigurator.POWERUP2_PREF;
 		
 		//Gemas
 		if (aux > 0 && aux <= aux1) {
 			jewel = jewelTypeA;
 			type = JewelHandler.JEWEL_TYPE_A;
 		} else if (aux > aux1 && aux <= aux2) {
 			jewel = jewelTypeB;
 			type = JewelHandler.JEWEL_TYPE_B;
 		} else if (aux > aux2 && aux <= aux3) {
 			jewel = jewelTypeC;
 			type = JewelHandler.JEWEL_TYPE_C;
 		} else if (aux > aux3 && aux <= aux4) {
 			jewel = jewelTypeD;
 			type = JewelHandler.JEWEL_TYPE_D;
 		} else if (aux > aux4 && aux <= aux5) {
 			jewel = jewelTypeE;
 			type = JewelHandler.JEWEL_TYPE_E;
 		} else if (aux > aux5 && aux <= aux6) {
 			jewel = hourglassBonus;
 			extraType = ExtraElementHandler.HOURGLASS_BONUS;
 		} else if (aux > aux6 && aux <= aux7) {
 			jewel = hourglassMalus;
 			extraType = ExtraElementHandler.HOURGLASS_MALUS;
 		} else if (aux > aux7 && aux <= aux8) {
 			jewel = powerUpBomb;
 			extraType = ExtraElementHandler.BOMB;
 		} else if (aux > aux8 && aux <= aux9) {
 			jewel = powerUpElectricity;
 			extraType = ExtraElementHandler.ELECTRICITY;
 		} else
 			return;
 
		// Colour and orientation are rolled for jewels only.
		if (type != NONE) {
 			aux = Random.Range(0, 101);
 			
 			// Same cumulative scheme over fifteen colours: the five single colours first, then the
 			// ten two-colour pairs. A roll of 0 or past the total returns without spawning.
 			var aux10 = LevelConfigurator.MONO_RED_PREF;
	 		var aux11 = LevelConfigurator.MONO_RED_PREF + LevelConfigurator.MONO_BLUE_PREF;
	 		var aux12 = LevelConfigurator.MONO_RED_PREF + LevelConfigurator.MONO_BLUE_PREF + LevelConfigurator.MONO_GREEN_PREF;
	 		var aux13 = LevelConfigurator.MONO_RED_PREF + LevelConfigurator.MONO_BLUE_PREF + LevelConfigurator.MONO_GREEN_PREF + LevelConfigurator.MONO_YELLOW_PREF;
	 		var aux14 = LevelConfigurator.MONO_RED_PREF + LevelConfigurator.MONO_BLUE_PREF + LevelConfigurator.MONO_GREEN_PREF + LevelConfigurator.MONO_YELLOW_PREF + LevelConfigurator.MONO_PURPLE_PREF;
	 		var aux15 = LevelConfigurator.MONO_RED_PREF + LevelConfigurator.MONO_BLUE_PREF + LevelConfigurator.MONO_GREEN_PREF + LevelConfigurator.MONO_YELLOW_PREF + LevelConfigurator.MONO_PURPLE_PREF + LevelConfigurator.RED_BLUE_PREF;
	 		var aux16 = LevelConfigurator.MONO_RED_PREF + LevelConfigurator.MONO_BLUE_PREF + LevelConfigurator.MONO_GREEN_PREF + LevelConfigurator.MONO_YELLOW_PREF + LevelConfigurator.MONO_PURPLE_PREF + LevelConfigurator.RED_BLUE_PREF + LevelConfigurator.RED_GREEN_PREF;
	 		var aux17 = LevelConfigurator.MONO_RED_PREF + LevelConfigurator.MONO_BLUE_PREF + LevelConfigurator.MONO_GREEN_PREF + LevelConfigurator.MONO_YELLOW_PREF + LevelConfigurator.MONO_PURPLE_PREF + LevelConfigurator.RED_BLUE_PREF + LevelConfigurator.RED_GREEN_PREF + LevelConfigurator.RED_YELLOW_PREF;
	 		var aux18 = LevelConfigurator.MONO_RED_PREF + LevelConfigurator.MONO_BLUE_PREF + LevelConfigurator.MONO_GREEN_PREF + LevelConfigurator.MONO_YELLOW_PREF + LevelConfigurator.MONO_PURPLE_PREF + LevelConfigurator.RED_BLUE_PREF + LevelConfigurator.RED_GREEN_PREF + LevelConfigurator.RED_YELLOW_PREF + LevelConfigurator.RED_PURPLE_PREF;
	 		var aux19 = LevelConfigurator.MONO_RED_PREF + LevelConfigurator.MONO_BLUE_PREF + LevelConfigurator.MONO_GREEN_PREF + LevelConfigurator.MONO_YELLOW_PREF + LevelConfigurator.MONO_PURPLE_PREF + LevelConfigurator.RED_BLUE_PREF + LevelConfigurator.RED_GREEN_PREF + LevelConfigurator.RED_YELLOW_PREF + LevelConfigurator.RED_PURPLE_PREF + LevelConfigurator.BLUE_GREEN_PREF;
	 		var aux20 = LevelConfigurator.MONO_RED_PREF + LevelConfigurator.MONO_BLUE_PREF + LevelConfigurator.MONO_GREEN_PREF + LevelConfigurator.MONO_YELLOW_PREF + LevelConfigurator.MONO_PURPLE_PREF + LevelConfigurator.RED_BLUE_PREF + LevelConfigurator.RED_GREEN_PREF + LevelConfigurator.RED_YELLOW_PREF + LevelConfigurator.RED_PURPLE_PREF + LevelConfigurator.BLUE_GREEN_PREF + LevelConfigurator.BLUE_YELLOW_PREF;
	 		var aux21 = LevelConfigurator.MONO_RED_PREF + LevelConfigurator.MONO_BLUE_PREF + LevelConfigurator.MONO_GREEN_PREF + LevelConfigurator.MONO_YELLOW_PREF + LevelConfigurator.MONO_PURPLE_PREF + LevelConfigurator.RED_BLUE_PREF + LevelConfigurator.RED_GREEN_PREF + LevelConfigurator.RED_YELLOW_PREF + LevelConfigurator.RED_PURPLE_PREF + LevelConfigurator.BLUE_GREEN_PREF + LevelConfigurator.BLUE_YELLOW_PREF + LevelConfigurator.BLUE_PURPLE_PREF;
	 		var aux22 = LevelConfigurator.MONO_RED_PREF + LevelConfigurator.MONO_BLUE_PREF + LevelConfigurator.MONO_GREEN_PREF + LevelConfigurator.MONO_YELLOW_PREF + LevelConfigurator.MONO_PURPLE_PREF + LevelConfigurator.RED_BLUE_PREF + LevelConfigurator.RED_GREEN_PREF + LevelConfigurator.RED_YELLOW_PREF + LevelConfigurator.RED_PURPLE_PREF + LevelConfigurator.BLUE_GREEN_PREF + LevelConfigurator.BLUE_YELLOW_PREF + LevelConfigurator.BLUE_PURPLE_PREF + LevelConfigurator.GREEN_YELLOW_PREF;
	 		var aux23 = LevelConfigurator.MONO_RED_PREF + LevelConfigurator.MONO_BLUE_PREF + LevelConfigurator.MONO_GREEN_PREF + LevelConfigurator.MONO_YELLOW_PREF + LevelConfigurator.MONO_PURPLE_PREF + LevelConfigurator.RED_BLUE_PREF + LevelConfigurator.RED_GREEN_PREF + LevelConfigurator.RED_YELLOW_PREF + LevelConfigurator.RED_PURPLE_PREF + LevelConfigurator.BLUE_GREEN_PREF + LevelConfigurator.BLUE_YELLOW_PREF + LevelConfigurator.BLUE_PURPLE_PREF + LevelConfigurator.GREEN_YELLOW_PREF + LevelConfigurator.GREEN_PURPLE_PREF;
	 		var aux24 = LevelConfigurator.MONO_RED_PREF + LevelConfigurator.MONO_BLUE_PREF + LevelConfigurator.MONO_GREEN_PREF + LevelConfigurator.MONO_YELLOW_PREF + LevelConfigurator.MONO_PURPLE_PREF + LevelConfigurator.RED_BLUE_PREF + LevelConfigurator.RED_GREEN_PREF + LevelConfigurator.RED_YELLOW_PREF + LevelConfigurator.RED_PURPLE_PREF + LevelConfigurator.BLUE_GREEN_PREF + LevelConfigurator.BLUE_YELLOW_PREF + LevelConfigurator.BLUE_PURPLE_PREF + LevelConfigurator.GREEN_YELLOW_PREF + LevelConfigurator.GREEN_PURPLE_PREF + LevelConfigurator.YELLOW_PURPLE_PREF;
	 		
	 		//Generación de color
	 		if (aux > 0 && aux <= aux10) 
	 			color = JewelHandler.MONO_RED;
	 		else if (aux > aux10 && aux <= aux11) 
	 			color = JewelHandler.MONO_BLUE;
	 		else if (aux > aux11 && aux <= aux12) 
	 			color = JewelHandler.MONO_GREEN;
	 		else if (aux > aux12 && aux <= aux13) 
	 			color = JewelHandler.MONO_YELLOW;
	 		else if (aux > aux13 && aux <= aux14) 
	 			color = JewelHandler.MONO_PURPLE;
	 		else if (aux > aux14 && aux <= aux15) 
	 			color = JewelHandler.RED_BLUE;
	 		else if (aux > aux15 && aux <= aux16) 
	 			color = JewelHandler.RED_GREEN;
	 		else if (aux > aux16 && aux <= aux17) 
	 			color = JewelHandler.RED_YELLOW;
	 		else if (aux > aux17 && aux <= aux18) 
	 			color = JewelHandler.RED_PURPLE;
	 		else if (aux > aux18 && aux <= aux19) 
	 			color = JewelHandler.BLUE_GREEN;
	 		else if (aux > aux19 && aux <= aux20) 
	 			color = JewelHandler.BLUE_YELLOW;
	 		else if (aux > aux20 && aux <= aux21) 
	 			color = JewelHandler.BLUE_PURPLE;
	 		else if (aux > aux21 && aux <= aux22) 
	 			color = JewelHandler.GREEN_YELLOW;
	 		else if (aux > aux22 && aux <= aux23) 
	 			color = JewelHandler.GREEN_PURPLE;
	 		else if (aux > aux23 && aux <= aux24) 
	 			color = JewelHandler.YELLOW_PURPLE;
	 		else
	 			return;
	 		
	 		
	 		
	 		//Genero la orrientación
	 		if ( !(color == JewelHandler.MONO_RED || color == JewelHandler.MONO_BLUE || color == JewelHandler.MONO_GREEN || color == JewelHandler.MONO_YELLOW || color == JewelHandler.MONO_PURPLE)) {

	 			// Only two-colour jewels get an orientation. This band test starts at aux >= 0, so
	 			// a roll of 0 counts as vertical; a roll past the four summed weights leaves
	 			// orientation at its initial 0.
	 			aux = Random.Range(0, 101);
		 		
		 		var aux31 = LevelConfigurator.VERT_PREF;
		 		var aux32 = LevelConfigurator.VERT_PREF + LevelConfigurator.HORI_PREF;
		 		var aux33 = LevelConfigurator.VERT_PREF + LevelConfigurator.HORI_PREF + LevelConfigurator.DIALX_PREF;
		 		var aux34 = LevelConfigurator.VERT_PREF + LevelConfigurator.HORI_PREF + LevelConfigurator.DIALX_PREF +LevelConfigurator.DIARX_PREF;
		 		
		 		if (aux >= 0 && aux <= aux31)
		 			orientation = JewelHandler.VERTICAL;
		 		else if (aux > aux31 && aux <= aux32)
		 			orientation = JewelHandler.HORIZONTAL;
		 		else if (aux > aux32 && aux <= aux33)
		 			orientation = JewelHandler.DIAGONAL_1;
		 		else if (aux > aux33 && aux <= aux34)
		 			orientation = JewelHandler.DIAGONAL_2;
	 		} else {
	 			// Single-colour jewels carry no orientation.
	 			orientation = JewelHandler.NONE;
	 		}
 		
 		}
		
 		// One row roll per element, used by every mode below: aux < POS_DOWN_PREF picks the lower
 		// row, so POS_DOWN_PREF 50 gives rolls 0-49 low and 50-100 high.
 		aux = Random.Range(0, 101);
 		
 		if (generationType == GENERATION_RANDOM) {
 			
 			// j counts free slots and is the write index into freeSlotArray.
 			int j = 0;
 			
 			// Collects free slot numbers in A to E order: with B and D taken the array starts 1,
 			// 3, 5 and j ends at 3.
 			for (int i = 0; i < 5; i++) {
 				
 				if (i == 0 && isPosSlotAFree) {
 					freeSlotArray[j] = 1;
 					j++;
 				}
 					
 				
 				if (i == 1 && isPosSlotBFree) {
 					freeSlotArray[j] = 2;
 					j++;
 				}
 				
 				if (i == 2 && isPosSlotCFree) {
 					freeSlotArray[j] = 3;
 					j++;
 				}
 				
 				if (i == 3 && isPosSlotDFree) {
 					freeSlotArray[j] = 4;
 					j++;
 				}
 				
 				if (i == 4 && isPosSlotEFree) {
 					freeSlotArray[j] = 5;
 					j++;
 				}
 			}
 			
 			// Every slot is taken, so nothing spawns.
 			if (j == 0) return;
 			
 			// Uniform pick among the j free slots; integer Range excludes j, so the index stays
 			// inside the filled part of the array.
 			var freeSlots = Random.Range(0, j);
 			
 			int freeSlot = freeSlotArray[freeSlots];
 			 			
 			// Each case claims its slot, sets r from the row roll, and takes the slot tag that
 			// marks which slot the element occupies.
 			switch (freeSlot) {
 				case 1: {
 					isPosSlotAFree = false;
 					if (aux < LevelConfigurator.POS_DOWN_PREF) 
		 				r = POS_SLOT_A; 
		 			else
		 				r = POS_SLOT_A_UP;
 					tag = StageHandler.SLOT_A;
 					break;
 				}
 				
 				case 2: {
 					isPosSlotBFree = false;
 					if (aux < LevelConfigurator.POS_DOWN_PREF) 
		 				r = POS_SLOT_B; 
		 			else
		 				r = POS_SLOT_B_UP;
 					tag = StageHandler.SLOT_B;
 					break;
 				}
 				
 				case 3: {
 					isPosSlotCFree = false;
 					if (aux < LevelConfigurator.POS_DOWN_PREF) 
		 				r = POS_SLOT_C; 
		 			else
		 				r = POS_SLOT_C_UP;
 					tag = StageHandler.SLOT_C;
 					break;
 				}
 				
 				case 4: {
 					isPosSlotDFree = false;
 					if (aux < LevelConfigurator.POS_DOWN_PREF) 
		 				r = POS_SLOT_D; 
		 			else
		 				r = POS_SLOT_D_UP;
 					tag = StageHandler.SLOT_D;
 					break;
 				}
 				
 				case 5: {
 					isPosSlotEFree = false;
 					if (aux < LevelConfigurator.POS_DOWN_PREF) 
		 				r = POS_SLOT_E; 
		 			else
		 				r = POS_SLOT_E_UP;
 					tag = StageHandler.SLOT_E;
 					break;
 				}						
 			}
 			
 		} else if (generationType == GENERATION_WAVE) {
 			
 			// Set only when the sweep's current slot was free and has been claimed.
 			bool generated = false;
 			
 			// Rightward sweep: waveOrder 1 is slot A and 5 is slot E.
 			if (waveDir == WAVE_RIGHT) {
 				switch (waveOrder) {
 					case 1: {
 						if (isPosSlotAFree) {
 							isPosSlotAFree = false;
 							generated = true;
	 						if (aux < LevelConfigurator.POS_DOWN_PREF) 
				 				r = POS_SLOT_A; 
				 			else
				 				r = POS_SLOT_A_UP;
	 						tag = StageHandler.SLOT_A;
	 					}
 						// Advances even when the slot was busy, so the sweep skips a taken slot
 						// instead of waiting on it; after step 5 no case matches and later wave
 						// calls spawn nothing.
 						waveOrder++;
	 					break;
	 				}
	 				
	 				
	 				case 2: {
	 					if (isPosSlotBFree) {
	 						isPosSlotBFree = false;
							generated = true;
	 						if (aux < LevelConfigurator.POS_DOWN_PREF) 
				 				r = POS_SLOT_B; 
				 			else
				 				r = POS_SLOT_B_UP;
	 						tag = StageHandler.SLOT_B;
	 					}
	 					waveOrder++;
	 					break;
	 				}
	 				
	 				case 3: {
	 					if (isPosSlotCFree) {
	 						isPosSlotCFree = false;
							generated = true;
	 						if (aux < LevelConfigurator.POS_DOWN_PREF) 
				 				r = POS_SLOT_C; 
				 			else
				 				r = POS_SLOT_C_UP;
	 						tag = StageHandler.SLOT_C;
	 					}
	 					waveOrder++;
	 					break;
	 				}
	 				
	 				case 4: {
	 					if (isPosSlotDFree) {
	 						isPosSlotDFree = false;
							generated = true;
	 						if (aux < LevelConfigurator.POS_DOWN_PREF) 
				 				r = POS_SLOT_D; 
				 			else
				 				r = POS_SLOT_D_UP;
	 						tag = StageHandler.SLOT_D;
	 					}
	 					waveOrder++;
	 					break;
	 				}
	 				
	 				case 5: {
	 					if (isPosSlotEFree) {
	 						isPosSlotEFree = false;
							generated = true;
	 						if (aux < LevelConfigurator.POS_DOWN_PREF) 
				 				r = POS_SLOT_E; 
				 			else
				 				r = POS_SLOT_E_UP;
	 						tag = StageHandler.SLOT_E;
	 					}
	 					waveOrder++;
	 					break;
	 				}						
	 			}
 			} else if (waveDir == WAVE_LEFT) {
 				// Leftward sweep mirrors the mapping: waveOrder 1 is slot E and 5 is slot A.
 				switch (waveOrder) {
 					case 5: {
 						if (isPosSlotAFree) {
 							isPosSlotAFree = false;
							generated = true;
	 						if (aux < LevelConfigurator.POS_DOWN_PREF) 
				 				r = POS_SLOT_A; 
				 			else
				 				r = POS_SLOT_A_UP;
	 						tag = StageHandler.SLOT_A;
	 					}
 						waveOrder++;
	 					break;
	 				}
	 				
	 				case 4: {
	 					if (isPosSlotBFree) {
	 						isPosSlotBFree = false;
							generated = true;
	 						if (aux < LevelConfigurator.POS_DOWN_PREF) 
				 				r = POS_SLOT_B; 
				 			else
				 				r = POS_SLOT_B_UP;
	 						tag = StageHandler.SLOT_B;
	 					}
	 					waveOrder++;
	 					break;
	 				}
	 				
	 				case 3: {
	 					if (isPosSlotCFree) {
	 						isPosSlotCFree = false;
							generated = true;
	 						if (aux < LevelConfigurator.POS_DOWN_PREF) 
				 				r = POS_SLOT_C; 
				 			else
				 				r = POS_SLOT_C_UP;
	 						tag = StageHandler.SLOT_C;
	 					}
	 					waveOrder++;
	 					break;
	 				}
	 				
	 				case 2: {
	 					if (isPosSlotDFree) {
	 						isPosSlotDFree = false;
							generated = true;
	 						if (aux < LevelConfigurator.POS_DOWN_PREF) 
				 				r = POS_SLOT_D; 
				 			else
				 				r = POS_SLOT_D_UP;
	 						tag = StageHandler.SLOT_D;
	 					}
	 					waveOrder++;
	 					break;
	 				}
	 				
	 				case 1: {
	 					if (isPosSlotEFree) {
	 						isPosSlotEFree = false;
							generated = true;
	 						if (aux < LevelConfigurator.POS_DOWN_PREF) 
				 				r = POS_SLOT_E; 
				 			else
				 				r = POS_SLOT_E_UP;
	 						tag = StageHandler.SLOT_E;
	 					}
	 					waveOrder++;
	 					break;
	 				}
	 			}
 			}
 			// Skips the spawn when the current slot was taken or the sweep is past its fifth step.
 			if (!generated) return;
 		} else if (generationType == GENERATION_PARALLEL) {
 			
 			// Parallel mode fills the leftmost free slot, so a parallel burst packs elements from
 			// A rightwards.
 			if (isPosSlotAFree) {
 				isPosSlotAFree = false;
 				if (aux < LevelConfigurator.POS_DOWN_PREF) 
	 				r = POS_SLOT_A; 
	 			else
	 				r = POS_SLOT_A_UP;
	 			tag = StageHandler.SLOT_A;
		 	} else if (isPosSlotBFree) {
		 		isPosSlotBFree = false;
		 		if (aux < LevelConfigurator.POS_DOWN_PREF) 
	 				r = POS_SLOT_B; 
	 			else
	 				r = POS_SLOT_B_UP;
	 			tag = StageHandler.SLOT_B;
		 	} else if (isPosSlotCFree) {
		 		isPosSlotCFree = false;
		 		if (aux < LevelConfigurator.POS_DOWN_PREF) 
	 				r = POS_SLOT_C; 
	 			else
	 				r = POS_SLOT_C_UP;
	 			tag = StageHandler.SLOT_C;
		 	} else if (isPosSlotDFree) {
		 		isPosSlotDFree = false;
		 		if (aux < LevelConfigurator.POS_DOWN_PREF) 
	 				r = POS_SLOT_D; 
	 			else
	 				r = POS_SLOT_D_UP;
	 			tag = StageHandler.SLOT_D;
		 	} else if (isPosSlotEFree) {
		 		isPosSlotEFree = false;
		 		if (aux < LevelConfigurator.POS_DOWN_PREF) 
	 				r = POS_SLOT_E; 
	 			else
	 				r = POS_SLOT_E_UP;
	 			tag = StageHandler.SLOT_E;
		 	} else 
		 		return;
 		}
		 	
 		// Clones the prefab at the chosen point with the prefab's own rotation, parents it under
 		// this generator and tags it with its slot.
 		element = (Transform)Instantiate (jewel, r, jewel.rotation);
		element.parent = objectTransform;
		element.tag = tag;
		
		if (type != NONE) {
			// Copies the rolled jewel values onto the clone's JewelHandler.
			JewelHandler jewelHandler = element.GetComponent<JewelHandler>();
			jewelHandler.type = type;
			jewelHandler.color = color;
			jewelHandler.orientation = orientation;
		
			// Single-colour jewels: rolls up to MIN_HEIGHT_PREF give ACC_MAX, the next
			// MID_HEIGHT_PREF values give ACC_MID and the rest ACC_MIN.
			if (color == JewelHandler.MONO_RED || color == JewelHandler.MONO_PURPLE || color == JewelHandler.MONO_YELLOW || color == JewelHandler.MONO_BLUE || color == JewelHandler.MONO_GREEN) {
				aux = Random.Range(0, 101);
				if (aux <= LevelConfigurator.MIN_HEIGHT_PREF) 
					jewelHandler.accelerationFactor = JewelHandler.ACC_MAX;
				else if (aux > LevelConfigurator.MIN_HEIGHT_PREF && aux <= LevelConfigurator.MIN_HEIGHT_PREF + LevelConfigurator.MID_HEIGHT_PREF)
					jewelHandler.accelerationFactor = JewelHandler.ACC_MID;
				else
					jewelHandler.accelerationFactor = JewelHandler.ACC_MIN;
			} else {
				// Two-colour jewels sit one step lower: the MIN_HEIGHT_PREF band gives ACC_MID and
				// every other roll gives ACC_MIN. With MIN_HEIGHT_PREF 20 that is 21 of 101 rolls
				// for ACC_MID.
				aux = Random.Range(0, 101);
				if (aux <= LevelConfigurator.MIN_HEIGHT_PREF) 
					jewelHandler.accelerationFactor = JewelHandler.ACC_MID;
				else if (aux > LevelConfigurator.MIN_HEIGHT_PREF && aux <= LevelConfigurator.MIN_HEIGHT_PREF + LevelConfigurator.MID_HEIGHT_PREF)
					jewelHandler.accelerationFactor = JewelHandler.ACC_MIN;
				else
					jewelHandler.accelerationFactor = JewelHandler.ACC_MIN;
			}
		} else if (extraType != NONE) {
			// Extras take only a type and the same three-band acceleration split as single-colour
			// jewels.
			ExtraElementHandler extraElementHandler = element.GetComponent<ExtraElementHandler>();
			extraElementHandler.type = extraType;
			aux = Random.Range(0, 101);
			if (aux <= LevelConfigurator.MIN_HEIGHT_PREF) 
				extraElementHandler.accelerationFactor = ExtraElementHandler.ACC_MAX;
			else if (aux > LevelConfigurator.MIN_HEIGHT_PREF && aux <= LevelConfigurator.MIN_HEIGHT_PREF + LevelConfigurator.MID_HEIGHT_PREF)
				extraElementHandler.accelerationFactor = ExtraElementHandler.ACC_MID;
			else
				extraElementHandler.accelerationFactor = ExtraElementHandler.ACC_MIN;
		}
	}
	
}
