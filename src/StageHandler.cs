/*
 * Runs one play session: it picks a random background stage, drives the time-slow bar, the three
 * life icons and a scrolling chessboard background, and raises the level every ten seconds of
 * clamped frame time. Awake builds static mesh arrays for half pieces and two-half jewels,
 * prepares the time-bar meshes and fits the background to the screen. Init starts a session and
 * sets up the level, generator and score components. Update then steps through INITING, UPDATING
 * and CLEARING. Clear requests the reset, and ClearFinal tears down children and textures. Most
 * state sits in public static fields, so other components can read or change it between frames.
 */
using UnityEngine;
using System;

/// <summary>
/// Init does not reset playerTimeCharge, playerTimeSlowEnable or lastLevel; those return to their
/// start values only in the CLEARING branch of Update.
/// </summary>
[Serializable] public class StageHandler : MonoBehaviour
{
     public static int SLICER_FINGER = 8;
     public static int SLICE_JEWELS = 9;
     public static int SLICE_ELEMENTS = 10;
     public static int SLICED_JEWELS = 11;
     public static int SLICED_ELEMENTS = 12;
     public static int UI_ELEMENTS = 13;
     public static int SPECIAL_EFFECTS = 14;

     public static string SLOT_A = "SLOT_A";
     public static string SLOT_B = "SLOT_B";
     public static string SLOT_C = "SLOT_C";
     public static string SLOT_D = "SLOT_D";
     public static string SLOT_E = "SLOT_E";

     /// <summary>
     /// Values for stageState: NONE when idle, INITING for the one frame after Init, UPDATING
     /// during play, and CLEARING for the one frame that resets the statics.
     /// </summary>
     public static int NONE = -1;
     public static int INITING = 0;
     public static int UPDATING = 1;
     public static int CLEARING = 2;

     /// <summary>
     /// Values for playerState: BORN from Init, LIVE from the first Update frame, and DEAD once
     /// playerLifePoints reaches zero; DEAD stops level progress and background scrolling but not
     /// the HUD updates.
     /// </summary>
     public static int BORN = 0;
     public static int LIVE = 1;
     public static int DEAD = 2;
     
     /// <summary>
     /// Seconds of clamped frame time per level; since each frame counts at most 0.0625 s, a level
     /// lasts at least 160 frames.
     /// </summary>
     public static float LEVEL_DURATION = 10f;

     /// <summary>
     /// Stage indices 0 to 4; Init draws one uniformly and LoadInGameAssets maps it to a background
     /// texture.
     /// </summary>
     public static int STAGE_01 = 0;
     public static int STAGE_02 = 1;
     public static int STAGE_03 = 2;
     public static int STAGE_04 = 3;
     public static int STAGE_05 = 4;
     
     /// <summary>
     /// Direction of the charge bar's blue pulse: COLOR_DW lowers the blue channel, COLOR_UP raises
     /// it.
     /// </summary>
     public static int COLOR_DW = 1;
     public static int COLOR_UP = 0;
    
     
     /// <summary>
     /// Public and static, so other components can read it; Clear sets it to CLEARING and Update
     /// moves it through the other values.
     /// </summary>
     public static int stageState = NONE;

     /// <summary>
     /// currentLevel starts at 1 in Init and rises by one per LEVEL_DURATION; lastLevel holds the
     /// value from before each rise.
     /// </summary>
     public static int currentStage = NONE;
     public static int currentLevel = NONE;
     public static int lastLevel = NONE;

     public static int playerState = NONE;
     /// <summary>
     /// Read every frame to decide which life icons show; only 0 to 3 change the icons, so any
     /// other value, such as NONE, leaves them as they are.
     /// </summary>
     public static int playerLifePoints = NONE;
     
     /// <summary>
     /// Time-slow charge kept in 0.01 to 1; it drains while playerTimeSlowEnable is set and drives
     /// the charge bar's y scale, where 1 maps to 8.8. playerLastTimeCharge caches the last value
     /// pushed to the bar, so the transform is rewritten only when the charge changes.
     /// </summary>
     public static float playerTimeCharge = 1.0f;
     public static float playerLastTimeCharge = 1.0f;
     /// <summary>
     /// Set outside this class to start draining; Update clears it when the charge bottoms out at
     /// 0.01.
     /// </summary>
     public static bool playerTimeSlowEnable = false;
     /// <summary>
     /// Running jewel total; SaveData adds the session's jewel count to it and stores it under the
     /// startingJewels key.
     /// </summary>
     public static int playerStartJewels = 0;
     
     /// <summary>
     /// Accumulates clamped frame time toward LEVEL_DURATION; the overflow carries into the next
     /// level instead of being dropped.
     /// </summary>
     private float levelUpTimer = 0.0f;
     /// <summary>
     /// Current pulse direction of the charge bar's blue channel; ClearFinal sets it back to
     /// COLOR_DW.
     /// </summary>
     private int timeBarChargeColorState = COLOR_DW;

     /// <summary>
     /// Init and ClearFinal call all three of these in this order; a level-up calls only the first
     /// two.
     /// </summary>
     public LevelConfigurator lvConfigScript;
     public ElementsGenerator generatorScript;
     public ScoreHandler scoreScript;
     
     /// <summary>
     /// Cached own transform, set in Awake; spawned explosion effects are parented to it, and it is
     /// the one transform ClearFinal skips when destroying.
     /// </summary>
     private Transform objectTransform;

     public Renderer bgChessboardRenderer;
     public Renderer bgStaticRenderer;

     public Renderer lifePoint01Renderer;
     public Renderer lifePoint02Renderer;
     public Renderer lifePoint03Renderer;

     /// <summary>
     /// The charge bar is scaled on y only; Awake shifts its mesh up and gives it the left half of
     /// the time-bar texture.
     /// </summary>
     public Transform timeBarChargeTransform;
     public MeshRenderer timeBarChargeRenderer;
     public MeshFilter timeBarChargeMeshFilter;

     public Renderer timeBarFrameRenderer;
     public MeshFilter timeBarFrameMeshFilter;
     
     /// <summary>
     /// Spawned at a life icon's position when a life loss hides that icon.
     /// </summary>
     public Transform explodeLifeEffectPrefab;

     /// <summary>
     /// Static mesh data for the A half of a cut jewel, one set per cut direction, built once in
     /// Awake; vertices lie inside a 0.0252-unit square centred on the origin.
     /// </summary>
     public static Vector3[] verticalSliceAVertices;
     public static Vector3[] horizontalSliceAVertices;
     public static Vector3[] diagonal1SliceAVertices;
     public static Vector3[] diagonal2SliceAVertices;

     public static Vector2[] verticalSliceATexCoords;
     public static Vector2[] horizontalSliceATexCoords;
     public static Vector2[] diagonal1SliceATexCoords;
     public static Vector2[] diagonal2SliceATexCoords;
     
     public static int[] verticalSliceATriangles;
     public static int[] horizontalSliceATriangles;
     public static int[] diagonal1SliceATriangles;
     public static int[] diagonal2SliceATriangles;

     /// <summary>
     /// Matching data for the B half; the A and B pieces of one direction tile the full square
     /// without overlap.
     /// </summary>
     public static Vector3[] verticalSliceBVertices;
     public static Vector3[] horizontalSliceBVertices;
     public static Vector3[] diagonal1SliceBVertices;
     public static Vector3[] diagonal2SliceBVertices;

     public static Vector2[] verticalSliceBTexCoords;
     public static Vector2[] horizontalSliceBTexCoords;
     public static Vector2[] diagonal1SliceBTexCoords;
     public static Vector2[] diagonal2SliceBTexCoords;
     
     public static int[] verticalSliceBTriangles;
     public static int[] horizontalSliceBTriangles;
     public static int[] diagonal1SliceBTriangles;
     public static int[] diagonal2SliceBTriangles;

     /// <summary>
     /// Two-half jewel meshes: each array holds its direction's A piece followed by its B piece,
     /// and the triangle indices of the second piece are offset past the first.
     /// </summary>
     public static Vector3[] verticalBiColorJewelVertices;
     public static Vector3[] horizontalBiColorJewelVertices;
     public static Vector3[] diagonal1BiColorJewelVertices;
     public static Vector3[] diagonal2BiColorJewelVertices;
     
     public static Vector2[] verticalBiColorJewelTexCoords;
     public static Vector2[] horizontalBiColorJewelTexCoords;
     public static Vector2[] diagonal1BiColorJewelTexCoords;
     public static Vector2[] diagonal2BiColorJewelTexCoords;
     
     public static int[] verticalBiColorJewelTriangles;
     public static int[] horizontalBiColorJewelTriangles;
     public static int[] diagonal1BiColorJewelTriangles;
     public static int[] diagonal2BiColorJewelTriangles;

     /// <summary>
     /// Z positions read in Awake from the camera and from this object; explosion effects are moved
     /// onto STAGE_Z_POS.
     /// </summary>
     public static float STAGE_Z_POS;
     public static float CAM_Z_POS;

     /// <summary>
     /// The static mesh arrays stay null until this has run. It needs Camera.main and LoopHandler's
     /// screen values to be available at this point.
     /// </summary>
     public virtual void Awake()
     {
        objectTransform=this.transform;
		// Camera.main is null when no camera carries the MainCamera tag, and this line then
		// throws.
		CAM_Z_POS=Camera.main.transform.position.z;
        STAGE_Z_POS=objectTransform.position.z;

        CalculateMeshMonoColorSliceData();
        CalculateMeshBiColorData();
         
        // MeshFilter.mesh gives this filter its own mesh instance, so the vertex and uv edits
        // below do not change the shared asset.
        Mesh tempSliceMesh=timeBarChargeMeshFilter.mesh;
        Vector3[] tempSliceVertices=tempSliceMesh.vertices;
         
        // Shifts every charge-bar vertex up by 0.0125 local units; Mesh.vertices returns a copy,
        // so the array must be assigned back below for the shift to take effect.
        for(int sliceVertIndex=0;sliceVertIndex<tempSliceVertices.Length;sliceVertIndex++)
            tempSliceVertices[sliceVertIndex].y+=0.0125f;
         
        tempSliceMesh.vertices=tempSliceVertices;
         
        // Each array has four entries, so both meshes must have exactly four vertices for the uv
        // assignment to be accepted. A takes the right half of the texture (u 0.5 to 1) and B the
        // left half (u 0 to 0.5).
        Vector2[] frameMeshAUvCoords=new Vector2[4];
        Vector2[] frameMeshBUvCoords=new Vector2[4];
         
        frameMeshAUvCoords[0].Set(0.5f,0);
        frameMeshAUvCoords[1].Set(1.00f,0);
        frameMeshAUvCoords[2].Set(1.00f,1.00f);
        frameMeshAUvCoords[3].Set(0.5f,1.00f);
         
        frameMeshBUvCoords[0].Set(0,0);
        frameMeshBUvCoords[1].Set(0.5f,0);
        frameMeshBUvCoords[2].Set(0.5f,1.00f);
        frameMeshBUvCoords[3].Set(0,1.00f);
        
        // The frame and the charge bar sample different halves of the same texture, which
        // LoadInGameAssets assigns to both.
        timeBarFrameMeshFilter.mesh.uv=frameMeshAUvCoords;
        tempSliceMesh.uv=frameMeshBUvCoords;

        // Screen fitting runs once here; a later screen change needs another call.
        AdjustToCurrentScreen();
     }

     /// <summary>
     /// Scales the static background to the screen, and for 3:2 and 4:3 devices also sets the x of
     /// the five slot positions. xyAspectRatioDevice divides the width/height ratio by the device's
     /// nominal ratio, so it is 1 when the two match. The other aspect classes scale by this factor
     /// with no lower bound and leave slot positions as they were; an unmatched class changes
     /// nothing.
     /// </summary>
     public virtual void AdjustToCurrentScreen()
     {
         float scaleFactor;
         float xyAspectRatio=LoopHandler.xWidth/LoopHandler.yHeight;
         float xyAspectRatioDevice=xyAspectRatio/LoopHandler.deviceScreenAR;
         
         // Keeps the factor at no less than 1: a ratio of 0.9 leaves the scale at 0.052, while 1.2
         // gives 0.052 × 1.2 = 0.0624.
         if(LoopHandler.deviceScreenAR==LoopHandler.SCREEN_AR_3_2)
         {
             if(0.052f*xyAspectRatioDevice<0.052f)
                 scaleFactor=1;
             else
                 scaleFactor=xyAspectRatioDevice;
             
             bgStaticRenderer.transform.localScale=new Vector3(0.052f*scaleFactor,0.052f*scaleFactor,0.052f*scaleFactor);
     
             // Each normal slot position and its _UP twin get the same x; the five values run from
             // -0.36 to 0.28, 0.16 apart.
             ElementsGenerator.POS_SLOT_A.x=ElementsGenerator.POS_SLOT_A_UP.x= -0.36f;
             ElementsGenerator.POS_SLOT_B.x=ElementsGenerator.POS_SLOT_B_UP.x= -0.20f;
             ElementsGenerator.POS_SLOT_C.x=ElementsGenerator.POS_SLOT_C_UP.x= -0.04f;
             ElementsGenerator.POS_SLOT_D.x=ElementsGenerator.POS_SLOT_D_UP.x=  0.12f;
             ElementsGenerator.POS_SLOT_E.x=ElementsGenerator.POS_SLOT_E_UP.x=  0.28f;
         }
         else  
         if(LoopHandler.deviceScreenAR==LoopHandler.SCREEN_AR_4_3)
         {
             // Same lower bound of 1 as the 3:2 branch, with a base scale of 0.053.
             if(0.053f*xyAspectRatioDevice<0.053f)
                 scaleFactor=1;
             else
                 scaleFactor=xyAspectRatioDevice;
             
             bgStaticRenderer.transform.localScale=new Vector3(0.053f*scaleFactor,0.053f*scaleFactor,0.053f*scaleFactor);
     
             // The 4:3 slot x values; as in the 3:2 branch, both position sets receive the same x.
             ElementsGenerator.POS_SLOT_A.x=ElementsGenerator.POS_SLOT_A_UP.x= -0.33f;
             ElementsGenerator.POS_SLOT_B.x=ElementsGenerator.POS_SLOT_B_UP.x= -0.17f;
             ElementsGenerator.POS_SLOT_C.x=ElementsGenerator.POS_SLOT_C_UP.x= -0.01f;
             ElementsGenerator.POS_SLOT_D.x=ElementsGenerator.POS_SLOT_D_UP.x=  0.09f;
             ElementsGenerator.POS_SLOT_E.x=ElementsGenerator.POS_SLOT_E_UP.x=  0.25f;
         }
         else   
         if(LoopHandler.deviceScreenAR==LoopHandler.SCREEN_AR_5_3)
             bgStaticRenderer.transform.localScale=new Vector3(0.058f*xyAspectRatioDevice,0.058f*xyAspectRatioDevice,0.058f*xyAspectRatioDevice);
         else 
         if(LoopHandler.deviceScreenAR==LoopHandler.SCREEN_AR_5_3_B)
             bgStaticRenderer.transform.localScale=new Vector3(0.0595f*xyAspectRatioDevice,0.0595f*xyAspectRatioDevice,0.0595f*xyAspectRatioDevice);
         else
         if(LoopHandler.deviceScreenAR==LoopHandler.SCREEN_AR_16_9)
             bgStaticRenderer.transform.localScale=new Vector3(0.062f*xyAspectRatioDevice,0.062f*xyAspectRatioDevice,0.062f*xyAspectRatioDevice);
         else
         if(LoopHandler.deviceScreenAR==LoopHandler.SCREEN_AR_16_10)
             bgStaticRenderer.transform.localScale=new Vector3(0.056f*xyAspectRatioDevice,0.056f*xyAspectRatioDevice,0.056f*xyAspectRatioDevice);
     }
     
     /// <summary>
     /// currentStage must be set before this runs, because it picks the background texture; any
     /// value outside 0 to 4 leaves that texture unchanged.
     /// </summary>
     public virtual void LoadInGameAssets()
     {
         // Resources.Load returns null for a missing path, and the as cast yields null for a
         // non-texture asset, so the material ends up untextured rather than throwing.
         Texture timeBarTexture=Resources.Load("Texture/InGame_UI/AtlasSheet#Time_Bar") as Texture;
         Texture lifePointTexture=Resources.Load("Texture/Menu_UI/jewel_start_512") as Texture;
         
         // Renderer.material gives each renderer its own material copy, so these assignments do
         // not alter shared materials. The frame and charge bar share one texture; the three life
         // icons share another.
         timeBarChargeRenderer.material.mainTexture=timeBarTexture;
         timeBarFrameRenderer.material.mainTexture=timeBarTexture;
         
         lifePoint01Renderer.material.mainTexture=lifePointTexture;
         lifePoint02Renderer.material.mainTexture=lifePointTexture;
         lifePoint03Renderer.material.mainTexture=lifePointTexture;
         
         Texture chessboardTexture=Resources.Load("Texture/InGame_Backgrounds/BG_Chessboard_white_1024") as Texture;
         
         bgChessboardRenderer.material.mainTexture=chessboardTexture;
         
         if(currentStage==STAGE_01)
             bgStaticRenderer.material.mainTexture=Resources.Load("Texture/InGame_Backgrounds/BG_01_1024") as Texture;
         else
         if(currentStage==STAGE_02)
             bgStaticRenderer.material.mainTexture=Resources.Load("Texture/InGame_Backgrounds/BG_02_1024") as Texture;
         else
         if(currentStage==STAGE_03)
             bgStaticRenderer.material.mainTexture=Resources.Load("Texture/InGame_Backgrounds/BG_03_1024") as Texture;
         else
         if(currentStage==STAGE_04)
             bgStaticRenderer.material.mainTexture=Resources.Load("Texture/InGame_Backgrounds/BG_04_1024") as Texture;
         else
         if(currentStage==STAGE_05)
             bgStaticRenderer.material.mainTexture=Resources.Load("Texture/InGame_Backgrounds/BG_05_1024") as Texture;
     }

     /// <summary>
     /// Removes the texture references from the material instances that LoadInGameAssets filled;
     /// the textures stay loaded until unused assets are unloaded, as CleanUp does.
     /// </summary>
     public virtual void UnloadInGameAssets()
     {
         timeBarChargeRenderer.material.mainTexture=null;
         timeBarFrameRenderer.material.mainTexture=null;

         lifePoint01Renderer.material.mainTexture=null;
         lifePoint02Renderer.material.mainTexture=null;
         lifePoint03Renderer.material.mainTexture=null;
         
         bgChessboardRenderer.material.mainTexture=null;
         bgStaticRenderer.material.mainTexture=null;
     }

     /// <summary>
     /// Enables the component so Update runs, picks the stage, resets level and lives, then loads
     /// textures before initialising the three components and showing the HUD and backgrounds.
     /// </summary>
     public virtual void Init()
     {
        this.enabled=true;
		
        stageState=INITING;
        
        // Random.Range with int arguments excludes the upper bound, so STAGE_05+1 yields 0 to 4
        // inclusive.
        currentStage=UnityEngine.Random.Range(STAGE_01,STAGE_05+1);
        currentLevel=1;

        playerState=BORN;
        playerLifePoints=3;

        // Must follow the stage choice, since the background texture depends on currentStage.
        LoadInGameAssets();

        lvConfigScript.Init();
        generatorScript.Init();
        scoreScript.Init();

        timeBarChargeRenderer.gameObject.active=true;
        timeBarFrameRenderer.gameObject.active=true;

        lifePoint01Renderer.gameObject.active=true;
        lifePoint02Renderer.gameObject.active=true;
        lifePoint03Renderer.gameObject.active=true;

        // 8.8 is the y scale of a full charge, the same factor Update multiplies playerTimeCharge
        // by.
        timeBarChargeTransform.localScale=new Vector3(timeBarChargeTransform.localScale.x,8.8f,timeBarChargeTransform.localScale.z);
        
        bgChessboardRenderer.gameObject.active=true;
        bgStaticRenderer.gameObject.active=true;
     }

     /// <summary>
     /// Skipped entirely while the game is paused. Only the UPDATING branch does ongoing work, and
     /// within it the level timer stops once the player is DEAD.
     /// </summary>
     public virtual void Update()
     {
        if(LoopHandler.gameInPause)
            return;
        
		// Frame time is capped at 0.0625 s, so a long hitch drains the charge, scrolls the
		// background and advances the level timer by at most one sixteenth of a second.
		float deltaTime=Mathf.Min(0.0625f,Time.deltaTime);
		Transform tempElementTransform;
        Vector3 tempPosition;
         
        // INITING lasts one frame: the player becomes LIVE and play starts on the next frame.
        if(stageState==INITING)
        {
            playerState=LIVE;
            stageState=UPDATING;
        }
        else
        if(stageState==UPDATING)
        {
             // Life icons are matched to playerLifePoints every frame: icons beyond the count are
             // hidden and those within it are shown. Only the icon for the newest loss (01 at 2
             // lives, 02 at 1, 03 at 0) spawns an explosion. Any earlier icon that is still
             // visible is hidden silently, for example icon 01 when lives drop from 3 to 1 in one
             // frame.
             if(playerLifePoints==3)
             {
                 if(!lifePoint01Renderer.enabled)
                 lifePoint01Renderer.enabled=true;
                 
                 if(!lifePoint02Renderer.enabled)
                 lifePoint02Renderer.enabled=true;
                 
                 if(!lifePoint03Renderer.enabled)
                 lifePoint03Renderer.enabled=true;
             }
             else           
             if(playerLifePoints==2)
             {
                if(lifePoint01Renderer.enabled)
                {
                 lifePoint01Renderer.enabled=false;
                 // The effect is created at the icon, moved onto the stage's z plane and parented
                 // to this object, so ClearFinal's child sweep can find it.
                 tempElementTransform=(Transform)Instantiate(explodeLifeEffectPrefab,lifePoint01Renderer.transform.position,explodeLifeEffectPrefab.rotation);
                 tempPosition=tempElementTransform.position;
                 tempPosition.z=STAGE_Z_POS;
                 tempElementTransform.position=tempPosition;
                 tempElementTransform.parent=objectTransform;
                }
                
                 if(!lifePoint02Renderer.enabled)
                 lifePoint02Renderer.enabled=true;
                 
                 if(!lifePoint03Renderer.enabled)
                 lifePoint03Renderer.enabled=true;
             }
             else
             if(playerLifePoints==1)
             {
                 if(lifePoint01Renderer.enabled)
                 lifePoint01Renderer.enabled=false;
                 
                if(lifePoint02Renderer.enabled)
                {

                 lifePoint02Renderer.enabled=false;
                 tempElementTransform=(Transform)Instantiate(explodeLifeEffectPrefab,lifePoint02Renderer.transform.position,explodeLifeEffectPrefab.rotation);
                 tempPosition=tempElementTransform.position;
                 tempPosition.z=STAGE_Z_POS;
                 tempElementTransform.position=tempPosition;
                 tempElementTransform.parent=objectTransform;
                 
                }
                
                 if(!lifePoint03Renderer.enabled)
                 lifePoint03Renderer.enabled=true;
             }
             else
             if(playerLifePoints==0)
             {
                 if(lifePoint01Renderer.enabled)
                 lifePoint01Renderer.enabled=false;
                 
                 if(lifePoint02Renderer.enabled)
                 lifePoint02Renderer.enabled=false;
                 
                if(lifePoint03Renderer.enabled)
                {

                 lifePoint03Renderer.enabled=false;
                 tempElementTransform=(Transform)Instantiate(explodeLifeEffectPrefab,lifePoint03Renderer.transform.position,explodeLifeEffectPrefab.rotation);
                 tempPosition=tempElementTransform.position;
                 tempPosition.z=STAGE_Z_POS;
                 tempElementTransform.position=tempPosition;
                 tempElementTransform.parent=objectTransform;
                 
                }
                
                // Death is set only from LIVE; the return further down then halts level progress.
                if(playerState==LIVE)
                playerState=DEAD;
             }
             
             // Nine identical checks cover tutorial entries 0 to 8. Each entry still at 0 is set
             // to 1, stored under the key howTo<n>-show, and raises the pause request. All pending
             // entries are marked in the same frame, so one pause request covers them, and the
             // list must hold at least nine entries.
             int needHowToPlay = 0;
             if(LoopHandler.enableHowToPlay==1 && LoopHandler.howToTextsNeededList[needHowToPlay]==0)
             {
                LoopHandler.needHowToPlayPause=true;
                LoopHandler.howToTextsNeededList[needHowToPlay]=1;
                PlayerPrefs.SetInt("howTo"+needHowToPlay+"-show",LoopHandler.howToTextsNeededList[needHowToPlay]);
             }

             needHowToPlay = 1;
             if(LoopHandler.enableHowToPlay==1 && LoopHandler.howToTextsNeededList[needHowToPlay]==0)
             {
                LoopHandler.needHowToPlayPause=true;
                LoopHandler.howToTextsNeededList[needHowToPlay]=1;
                PlayerPrefs.SetInt("howTo"+needHowToPlay+"-show",LoopHandler.howToTextsNeededList[needHowToPlay]);
             }
             
             needHowToPlay = 2;
             if(LoopHandler.enableHowToPlay==1 && LoopHandler.howToTextsNeededList[needHowToPlay]==0)
             {
                LoopHandler.needHowToPlayPause=true;
                LoopHandler.howToTextsNeededList[needHowToPlay]=1;
                PlayerPrefs.SetInt("howTo"+needHowToPlay+"-show",LoopHandler.howToTextsNeededList[needHowToPlay]);
             }
             
             needHowToPlay = 3;
             if(LoopHandler.enableHowToPlay==1 && LoopHandler.howToTextsNeededList[needHowToPlay]==0)
             {
                LoopHandler.needHowToPlayPause=true;
                LoopHandler.howToTextsNeededList[needHowToPlay]=1;
                PlayerPrefs.SetInt("howTo"+needHowToPlay+"-show",LoopHandler.howToTextsNeededList[needHowToPlay]);
             }
             
             needHowToPlay = 4;
             if(LoopHandler.enableHowToPlay==1 && LoopHandler.howToTextsNeededList[needHowToPlay]==0)
             {
                LoopHandler.needHowToPlayPause=true;
                LoopHandler.howToTextsNeededList[needHowToPlay]=1;
                PlayerPrefs.SetInt("howTo"+needHowToPlay+"-show",LoopHandler.howToTextsNeededList[needHowToPlay]);
             }
             
             needHowToPlay = 5;
             if(LoopHandler.enableHowToPlay==1 && LoopHandler.howToTextsNeededList[needHowToPlay]==0)
             {
                LoopHandler.needHowToPlayPause=true;
                LoopHandler.howToTextsNeededList[needHowToPlay]=1;
                PlayerPrefs.SetInt("howTo"+needHowToPlay+"-show",LoopHandler.howToTextsNeededList[needHowToPlay]);
             }

             needHowToPlay = 6;
             if(LoopHandler.enableHowToPlay==1 && LoopHandler.howToTextsNeededList[needHowToPlay]==0)
             {
                LoopHandler.needHowToPlayPause=true;
                LoopHandler.howToTextsNeededList[needHowToPlay]=1;
                PlayerPrefs.SetInt("howTo"+needHowToPlay+"-show",LoopHandler.howToTextsNeededList[needHowToPlay]);
             }

             needHowToPlay = 7;
             if(LoopHandler.enableHowToPlay==1 && LoopHandler.howToTextsNeededList[needHowToPlay]==0)
             {
                LoopHandler.needHowToPlayPause=true;
                LoopHandler.howToTextsNeededList[needHowToPlay]=1;
                PlayerPrefs.SetInt("howTo"+needHowToPlay+"-show",LoopHandler.howToTextsNeededList[needHowToPlay]);
             }

             // Last entry checked; a tenth entry would need another block like these and a longer
             // list.
             needHowToPlay = 8;
             if(LoopHandler.enableHowToPlay==1 && LoopHandler.howToTextsNeededList[needHowToPlay]==0)
             {
                LoopHandler.needHowToPlayPause=true;
                LoopHandler.howToTextsNeededList[needHowToPlay]=1;
                PlayerPrefs.SetInt("howTo"+needHowToPlay+"-show",LoopHandler.howToTextsNeededList[needHowToPlay]);
             }
             
             Color tempColor;

            // While time slow is on, the charge drains at 0.2 per second of clamped time, so a
            // full bar reaches the 0.01 floor after about 4.95 s; reaching the floor switches time
            // slow off.
            if(playerTimeSlowEnable)
            {
                playerTimeCharge-=deltaTime*0.2f;
                
                // The field is public, so it may come in above 1; this pulls it back to 1 before
                // the bar is scaled.
                if(playerTimeCharge>=1)
                    playerTimeCharge=1;
                else
                if(playerTimeCharge<0.01f)
                {
                    playerTimeCharge=0.01f;
                    playerTimeSlowEnable=false;
                }
                 
                // The blue channel moves between 0 and 1 at 6 per second, so one sweep takes about
                // 0.17 s, and it flips direction at each end so the bar flashes while draining.
                if(timeBarChargeColorState==COLOR_DW)
                {
                    // Material.color returns a struct copy, so the colour is read, changed and
                    // written back.
                    tempColor=timeBarChargeRenderer.material.color;
                    tempColor.b=timeBarChargeRenderer.material.color.b-deltaTime*6;
                    timeBarChargeRenderer.material.color=tempColor;
                    if(timeBarChargeRenderer.material.color.b<=0)
                    {
                        tempColor=timeBarChargeRenderer.material.color;
                        tempColor.b=0;
                        timeBarChargeRenderer.material.color=tempColor;
                        timeBarChargeColorState=COLOR_UP;
                    }
                }
                else
                if(timeBarChargeColorState==COLOR_UP)
                {

                    tempColor=timeBarChargeRenderer.material.color;
                    tempColor.b=timeBarChargeRenderer.material.color.b+deltaTime*6;
                    timeBarChargeRenderer.material.color=tempColor;
                    if(timeBarChargeRenderer.material.color.b>=1)
                    {
                        tempColor=timeBarChargeRenderer.material.color;
                        tempColor.b=1;
                        timeBarChargeRenderer.material.color=tempColor;
                        timeBarChargeColorState=COLOR_DW;
                    }
                }
            }
            else
            {
                // With time slow off, the charge is not refilled here, only held at its 0.01
                // floor; nothing in this class raises it again except the CLEARING reset to 1.
                if(playerTimeCharge<=0.01f)
                    playerTimeCharge=0.01f;

                // Blue eases back up to 1 and the direction resets to COLOR_DW, so the next slow
                // period starts by dimming.
                tempColor=timeBarChargeRenderer.material.color;
                tempColor.b=timeBarChargeRenderer.material.color.b+deltaTime*6;
                timeBarChargeRenderer.material.color=tempColor;
                
                if(timeBarChargeRenderer.material.color.b>=1)
                {
                    tempColor=timeBarChargeRenderer.material.color;
                    tempColor.b=1;
                    timeBarChargeRenderer.material.color=tempColor;
                    timeBarChargeColorState=COLOR_DW;
                }
            }
            
            // Exact comparison with the cached value; the bar is rescaled to charge × 8.8 on y
            // only on frames where the charge changed.
            if(playerTimeCharge!=playerLastTimeCharge)
            {
                 timeBarChargeTransform.localScale=new Vector3(timeBarChargeTransform.localScale.x,playerTimeCharge*8.8f,timeBarChargeTransform.localScale.z);
                 playerLastTimeCharge=playerTimeCharge;
            }

            // A dead player stops the level timer and the scrolling, but the HUD work above keeps
            // running each frame until Clear is requested.
            if(playerState==DEAD)
                return;
			
            // Example: at 9.98 s, a capped 0.0625 s frame brings the timer to 10.0425, the level
            // rises, and 0.0425 s carries over.
            levelUpTimer+=deltaTime;

            if(levelUpTimer>=LEVEL_DURATION)
            {
                // Subtracting rather than zeroing keeps levels evenly spaced; one frame can raise
                // at most one level, because frame time is far below LEVEL_DURATION.
                levelUpTimer-=LEVEL_DURATION;

                lastLevel=currentLevel;
                currentLevel++;

                lvConfigScript.LevelUp();
                generatorScript.LevelUp();
            }
            else
            {
                // Scroll speed grows with the hit combo: 0.02 per second plus 0.01 per combo hit.
                // At 0.0625 s and a combo of 10, the step is 0.0625 × 0.12 = 0.0075; at that frame
                // time the 0.25 cap needs a combo of 398. A level-up frame does not scroll.
                float scrollStep=deltaTime*ScoreHandler.currentHitsCombo*0.01f+deltaTime*0.02f;
                if(scrollStep>=0.25f)
                    scrollStep=0.25f;
                
                Vector2 tempUvOffset=bgChessboardRenderer.material.mainTextureOffset;
                tempUvOffset.x+=scrollStep;
                bgChessboardRenderer.material.mainTextureOffset=tempUvOffset;
                
                // The offset resets to exactly 0 once it exceeds 1, so the part of the last step
                // past 1 is dropped instead of carried over.
                if(bgChessboardRenderer.material.mainTextureOffset.x>1)
                {
                    tempUvOffset=bgChessboardRenderer.material.mainTextureOffset;
                    tempUvOffset.x=0;
                    bgChessboardRenderer.material.mainTextureOffset=tempUvOffset;
                }
            }
        }
        else
        if(stageState==CLEARING)
        {
            // Runs for one frame: it disables the component, so Update stops until Init enables it
            // again, and returns every shared static to its idle value. lastLevel copies
            // currentLevel after that is set to NONE, so both end as NONE.
            this.enabled=false;

            stageState=NONE;
        
            currentStage=NONE;
            currentLevel=NONE;
            lastLevel=currentLevel;

            playerState=NONE;
            playerLifePoints=NONE;
            playerTimeSlowEnable=false;
            playerTimeCharge=1.00f;
            playerLastTimeCharge=playerTimeCharge;
            
            // The private timer is reset too, so the next session's first level lasts a full
            // LEVEL_DURATION.
            levelUpTimer=0.0f;
        }
     }

     /// <summary>
     /// Frees assets that nothing references any more and forces a garbage collection; run after
     /// ClearFinal, it can release the textures that UnloadInGameAssets detached, provided nothing
     /// else holds them.
     /// </summary>
     public virtual void CleanUp()
     {
         Resources.UnloadUnusedAssets();
         System.GC.Collect();
     }

     /// <summary>
     /// Only requests the reset: the statics change on the next unpaused Update frame, and
     /// ClearFinal tears down the session objects separately.
     /// </summary>
     public virtual void Clear()
     {
        stageState=CLEARING;
     }
     
     /// <summary>
     /// Clears the three components, hides the HUD and backgrounds, restores the charge bar's blue
     /// channel and pulse direction, destroys child objects and detaches textures.
     /// </summary>
     public virtual void ClearFinal()
     {
        lvConfigScript.Clear();
        generatorScript.Clear();
        scoreScript.Clear();

        timeBarChargeRenderer.gameObject.active=false;
        timeBarFrameRenderer.gameObject.active=false;

        lifePoint01Renderer.gameObject.active=false;
        lifePoint02Renderer.gameObject.active=false;
        lifePoint03Renderer.gameObject.active=false;
        
        // Without includeInactive, GetComponentsInChildren returns only active objects, so whether
        // a HUD piece lands in this list depends on whether it is deactivated above or below this
        // call. The array is a snapshot, so later deactivations do not remove entries.
        Component[] objectChildren=this.GetComponentsInChildren(typeof(Transform));
        
        Color tempColor=timeBarChargeRenderer.material.color;
        tempColor.b=1.00f;
        timeBarChargeRenderer.material.color=tempColor;

        timeBarChargeColorState=COLOR_DW;
        
        bgChessboardRenderer.gameObject.active=false;
        bgStaticRenderer.gameObject.active=false;
        
        // Every collected transform except this object's own is destroyed, including any explosion
        // effects still present; Destroy takes effect at the end of the frame.
        foreach (Transform objectChild in objectChildren)
        {
            if(objectChild!=objectTransform)
                Destroy(objectChild.gameObject);
        }

        // Runs last, after the renderers are hidden, to detach their textures.
        UnloadInGameAssets();
     }
     
     /// <summary>
     /// Adds this session's jewel count to the running total, stores it, then posts the score, the
     /// jewel total and the best hit count to three leaderboards. Each call adds jewelsCount again,
     /// so two calls for one session count those jewels twice.
     /// </summary>
     public virtual void SaveData()
     {
        playerStartJewels+=ScoreHandler.jewelsCount;
        PlayerPrefs.SetInt("startingJewels",playerStartJewels);
        // PlayerPrefs.Save writes all changed preferences to disk, including the tutorial flags
        // set in Update.
        PlayerPrefs.Save();
        
        SocialGaming.PostScore((int)ScoreHandler.currentScore,SocialGaming.HIGHSCORES_LB_ID);
        SocialGaming.PostScore(playerStartJewels,SocialGaming.TOP_SMASHERS_LB_ID);
        SocialGaming.PostScore(ScoreHandler.maxHitsCount,SocialGaming.BEST_MULTIPLIERS_LB_ID);
     }
    
     /// <summary>
     /// Each piece covers part of a square from -0.0126 to 0.0126 on x and y at z 0. Its uvs map
     /// that square linearly onto 0..1, so u = (x + 0.0126) / 0.0252; for example, x = 0 gives u =
     /// 0.5.
     /// </summary>
     private void CalculateMeshMonoColorSliceData ()
     {
        // Vertical A is the left half (x -0.0126 to 0), listed bottom-left, top-left, top-right,
        // bottom-right; every quad here uses that corner order.
        verticalSliceAVertices = new Vector3[4];

        verticalSliceAVertices[0].Set(-0.0126f,-0.0126f,0);
        verticalSliceAVertices[1].Set(-0.0126f, 0.0126f,0);
        verticalSliceAVertices[2].Set( 0      , 0.0126f,0);
        verticalSliceAVertices[3].Set( 0      ,-0.0126f,0);

        // Horizontal A is the top half, y 0 to 0.0126.
        horizontalSliceAVertices = new Vector3[4];

        horizontalSliceAVertices[0].Set(-0.0126f,      0,0);
        horizontalSliceAVertices[1].Set(-0.0126f,0.0126f,0);
        horizontalSliceAVertices[2].Set( 0.0126f,0.0126f,0);
        horizontalSliceAVertices[3].Set( 0.0126f,      0,0);

        // Diagonal 1 A is the lower-left triangle, below the line from top-left to bottom-right.
        diagonal1SliceAVertices = new Vector3[3];

        diagonal1SliceAVertices[0].Set(-0.0126f,-0.0126f,0);
        diagonal1SliceAVertices[1].Set(-0.0126f,0.0126f,0);
        diagonal1SliceAVertices[2].Set(0.0126f,-0.0126f,0);

        // Diagonal 2 A is the upper-left triangle, above the line from bottom-left to top-right.
        diagonal2SliceAVertices = new Vector3[3];
     
        diagonal2SliceAVertices[0].Set(-0.0126f,-0.0126f,0);
        diagonal2SliceAVertices[1].Set(-0.0126f, 0.0126f,0);
        diagonal2SliceAVertices[2].Set( 0.0126f, 0.0126f,0);

        // Texture coordinates follow the mapping above, vertex for vertex, so each piece shows the
        // matching part of the whole texture.
        verticalSliceATexCoords = new Vector2[4];

        verticalSliceATexCoords[0].Set(0,0);
        verticalSliceATexCoords[1].Set(0,1);
        verticalSliceATexCoords[2].Set(0.5f,1);
        verticalSliceATexCoords[3].Set(0.5f,0);

        horizontalSliceATexCoords = new Vector2[4];

        horizontalSliceATexCoords[0].Set(0,0.5f);
        horizontalSliceATexCoords[1].Set(0,     1);
        horizontalSliceATexCoords[2].Set(1,     1);
        horizontalSliceATexCoords[3].Set(1,  0.5f);

        diagonal1SliceATexCoords = new Vector2[3];

        diagonal1SliceATexCoords[0].Set(0,0);
        diagonal1SliceATexCoords[1].Set(0,1);
        diagonal1SliceATexCoords[2].Set(1,0);

        diagonal2SliceATexCoords = new Vector2[3];

        diagonal2SliceATexCoords[0].Set(0,0);
        diagonal2SliceATexCoords[1].Set(0,1);
        diagonal2SliceATexCoords[2].Set(1,1);

        // Quads split into triangles 0,1,3 and 1,2,3. With x right and y up these run clockwise,
        // the winding Unity treats as front-facing, so under the usual back-face culling a
        // reversed order would not be drawn from the front.
        verticalSliceATriangles = new int[6]; 

        verticalSliceATriangles[0]=0; 
        verticalSliceATriangles[1]=1; 
        verticalSliceATriangles[2]=3;
        verticalSliceATriangles[3]=1; 
        verticalSliceATriangles[4]=2; 
        verticalSliceATriangles[5]=3;

        horizontalSliceATriangles= new int[6]; 

        horizontalSliceATriangles[0]=0; 
        horizontalSliceATriangles[1]=1; 
        horizontalSliceATriangles[2]=3;
        horizontalSliceATriangles[3]=1; 
        horizontalSliceATriangles[4]=2; 
        horizontalSliceATriangles[5]=3;

        // Single triangles use vertex order 0,1,2, which the vertex lists above already give
        // clockwise.
        diagonal1SliceATriangles= new int[3]; 

        diagonal1SliceATriangles[0]=0; 
        diagonal1SliceATriangles[1]=1; 
        diagonal1SliceATriangles[2]=2;

        diagonal2SliceATriangles= new int[3]; 

        diagonal2SliceATriangles[0]=0; 
        diagonal2SliceATriangles[1]=1; 
        diagonal2SliceATriangles[2]=2;
        /***** B *****/

        verticalSliceBVertices = new Vector3[4];

        // Vertical B is the right half (x 0 to 0.0126), the complement of vertical A, with the
        // same corner order.
        verticalSliceBVertices[0].Set(0,-0.0126f,0);
        verticalSliceBVertices[1].Set(0, 0.0126f,0);
        verticalSliceBVertices[2].Set(0.0126f, 0.0126f,0);
        verticalSliceBVertices[3].Set(0.0126f,-0.0126f,0);

        // Horizontal B is the bottom half, y -0.0126 to 0.
        horizontalSliceBVertices = new Vector3[4];

        horizontalSliceBVertices[0].Set(-0.0126f,-0.0126f,0);
        horizontalSliceBVertices[1].Set(-0.0126f,       0,0);
        horizontalSliceBVertices[2].Set( 0.0126f,       0,0);
        horizontalSliceBVertices[3].Set( 0.0126f,-0.0126f,0);

        // Diagonal 1 B is the upper-right triangle, completing the square with diagonal 1 A along
        // the top-left to bottom-right edge.
        diagonal1SliceBVertices = new Vector3[3];

        diagonal1SliceBVertices[0].Set(0.0126f,-0.0126f,0);
        diagonal1SliceBVertices[1].Set(-0.0126f,0.0126f,0);
        diagonal1SliceBVertices[2].Set(0.0126f,0.0126f,0);

        // Diagonal 2 B is the lower-right triangle, completing the square with diagonal 2 A along
        // the bottom-left to top-right edge.
        diagonal2SliceBVertices = new Vector3[3];
     
        diagonal2SliceBVertices[0].Set(-0.0126f,-0.0126f,0);
        diagonal2SliceBVertices[1].Set(0.0126f, 0.0126f,0);
        diagonal2SliceBVertices[2].Set(0.0126f,-0.0126f,0);

        // B uvs use the same linear mapping, so an A piece and its B piece together cover the
        // texture once without overlap.
        verticalSliceBTexCoords = new Vector2[4];

        verticalSliceBTexCoords[0].Set(0.5f,0);
        verticalSliceBTexCoords[1].Set(0.5f,1);
        verticalSliceBTexCoords[2].Set(1,1);
        verticalSliceBTexCoords[3].Set(1,0);

        horizontalSliceBTexCoords = new Vector2[4];

        horizontalSliceBTexCoords[0].Set(0,0);
        horizontalSliceBTexCoords[1].Set(0,0.5f);
        horizontalSliceBTexCoords[2].Set(1,0.5f);
        horizontalSliceBTexCoords[3].Set(1,0);

        diagonal1SliceBTexCoords = new Vector2[3];

        diagonal1SliceBTexCoords[0].Set(1,0);
        diagonal1SliceBTexCoords[1].Set(0,1);
        diagonal1SliceBTexCoords[2].Set(1,1);

        diagonal2SliceBTexCoords = new Vector2[3];

        diagonal2SliceBTexCoords[0].Set(0,0);
        diagonal2SliceBTexCoords[1].Set(1,1);
        diagonal2SliceBTexCoords[2].Set(1,0);

        // Triangle lists are the same as for A, and the B vertex orders are also clockwise under
        // them.
        verticalSliceBTriangles = new int[6]; 

        verticalSliceBTriangles[0]=0; 
        verticalSliceBTriangles[1]=1; 
        verticalSliceBTriangles[2]=3;
        verticalSliceBTriangles[3]=1; 
        verticalSliceBTriangles[4]=2; 
        verticalSliceBTriangles[5]=3;

        horizontalSliceBTriangles= new int[6]; 

        horizontalSliceBTriangles[0]=0; 
        horizontalSliceBTriangles[1]=1; 
        horizontalSliceBTriangles[2]=3;
        horizontalSliceBTriangles[3]=1; 
        horizontalSliceBTriangles[4]=2; 
        horizontalSliceBTriangles[5]=3;

        diagonal1SliceBTriangles= new int[3]; 

        diagonal1SliceBTriangles[0]=0; 
        diagonal1SliceBTriangles[1]=1; 
        diagonal1SliceBTriangles[2]=2;

        diagonal2SliceBTriangles= new int[3]; 

        diagonal2SliceBTriangles[0]=0; 
        diagonal2SliceBTriangles[1]=1; 
        diagonal2SliceBTriangles[2]=2;
     }
     
     /// <summary>
     /// Each array holds the matching A piece at the start and the B piece after it, with positions
     /// and uvs equal to those in CalculateMeshMonoColorSliceData. Points on the cut are repeated
     /// rather than shared, so the two halves have no common vertex index.
     /// </summary>
     private void CalculateMeshBiColorData ()
     {
        // Indices 0 to 3 are the left half and 4 to 7 the right half; 2/5 and 3/4 sit at the same
        // points on the x = 0 cut.
        verticalBiColorJewelVertices = new Vector3[8];

        verticalBiColorJewelVertices[0].Set(-0.0126f,-0.0126f,0);
        verticalBiColorJewelVertices[1].Set(-0.0126f, 0.0126f,0);
        verticalBiColorJewelVertices[2].Set( 0      , 0.0126f,0);
        verticalBiColorJewelVertices[3].Set( 0      ,-0.0126f,0);
        verticalBiColorJewelVertices[4].Set( 0      ,-0.0126f,0);
        verticalBiColorJewelVertices[5].Set( 0      , 0.0126f,0);
        verticalBiColorJewelVertices[6].Set( 0.0126f, 0.0126f,0);
        verticalBiColorJewelVertices[7].Set( 0.0126f,-0.0126f,0);

        // Indices 0 to 3 are the top half and 4 to 7 the bottom half, split along y = 0.
        horizontalBiColorJewelVertices = new Vector3[8];

        horizontalBiColorJewelVertices[0].Set(-0.0126f,      0,0);
        horizontalBiColorJewelVertices[1].Set(-0.0126f,0.0126f,0);
        horizontalBiColorJewelVertices[2].Set( 0.0126f,0.0126f,0);
        horizontalBiColorJewelVertices[3].Set( 0.0126f,      0,0);
        horizontalBiColorJewelVertices[4].Set(-0.0126f,-0.0126f,0);
        horizontalBiColorJewelVertices[5].Set(-0.0126f,      0,0);
        horizontalBiColorJewelVertices[6].Set( 0.0126f,      0,0);
        horizontalBiColorJewelVertices[7].Set( 0.0126f,-0.0126f,0);

        // Indices 0 to 2 form the lower-left triangle and 3 to 5 the upper-right one; 1/4 and 2/3
        // repeat the ends of the diagonal.
        diagonal1BiColorJewelVertices = new Vector3[6];

        diagonal1BiColorJewelVertices[0].Set(-0.0126f,-0.0126f,0);
        diagonal1BiColorJewelVertices[1].Set(-0.0126f,0.0126f,0);
        diagonal1BiColorJewelVertices[2].Set(0.0126f,-0.0126f,0);
        diagonal1BiColorJewelVertices[3].Set(0.0126f,-0.0126f,0);
        diagonal1BiColorJewelVertices[4].Set(-0.0126f,0.0126f,0);
        diagonal1BiColorJewelVertices[5].Set(0.0126f,0.0126f,0);

        // Upper-left triangle at 0 to 2, lower-right at 3 to 5; 0/3 and 2/4 repeat the ends of the
        // bottom-left to top-right cut.
        diagonal2BiColorJewelVertices = new Vector3[6];
     
        diagonal2BiColorJewelVertices[0].Set(-0.0126f,-0.0126f,0);
        diagonal2BiColorJewelVertices[1].Set(-0.0126f, 0.0126f,0);
        diagonal2BiColorJewelVertices[2].Set( 0.0126f, 0.0126f,0);
        diagonal2BiColorJewelVertices[3].Set(-0.0126f,-0.0126f,0);
        diagonal2BiColorJewelVertices[4].Set( 0.0126f, 0.0126f,0);
        diagonal2BiColorJewelVertices[5].Set( 0.0126f,-0.0126f,0);

        verticalBiColorJewelTexCoords = new Vector2[8];

        verticalBiColorJewelTexCoords[0].Set(0,0);
        verticalBiColorJewelTexCoords[1].Set(0,1);
        verticalBiColorJewelTexCoords[2].Set(0.5f,1);
        verticalBiColorJewelTexCoords[3].Set(0.5f,0);
        verticalBiColorJewelTexCoords[4].Set(0.5f,0);
        verticalBiColorJewelTexCoords[5].Set(0.5f,1);
        verticalBiColorJewelTexCoords[6].Set(1,1);
        verticalBiColorJewelTexCoords[7].Set(1,0);

        horizontalBiColorJewelTexCoords = new Vector2[8];

        horizontalBiColorJewelTexCoords[0].Set(0,0.5f);
        horizontalBiColorJewelTexCoords[1].Set(0,     1);
        horizontalBiColorJewelTexCoords[2].Set(1,     1);
        horizontalBiColorJewelTexCoords[3].Set(1,  0.5f);
        horizontalBiColorJewelTexCoords[4].Set(0,     0);
        horizontalBiColorJewelTexCoords[5].Set(0,  0.5f);
        horizontalBiColorJewelTexCoords[6].Set(1,  0.5f);
        horizontalBiColorJewelTexCoords[7].Set(1,     0);

        diagonal1BiColorJewelTexCoords = new Vector2[6];

        diagonal1BiColorJewelTexCoords[0].Set(0,0);
        diagonal1BiColorJewelTexCoords[1].Set(0,1);
        diagonal1BiColorJewelTexCoords[2].Set(1,0);
        diagonal1BiColorJewelTexCoords[3].Set(1,0);
        diagonal1BiColorJewelTexCoords[4].Set(0,1);
        diagonal1BiColorJewelTexCoords[5].Set(1,1);

        diagonal2BiColorJewelTexCoords = new Vector2[6];
     
        diagonal2BiColorJewelTexCoords[0].Set(0,0);
        diagonal2BiColorJewelTexCoords[1].Set(0,1);
        diagonal2BiColorJewelTexCoords[2].Set(1,1);
        diagonal2BiColorJewelTexCoords[3].Set(0,0);
        diagonal2BiColorJewelTexCoords[4].Set(1,1);
        diagonal2BiColorJewelTexCoords[5].Set(1,0);

        // Second-quad indices are the first quad's plus 4; if a vertex array changes length, these
        // offsets must change with it.
        verticalBiColorJewelTriangles = new int[12]; 

        verticalBiColorJewelTriangles[0]=0; 
        verticalBiColorJewelTriangles[1]=1; 
        verticalBiColorJewelTriangles[2]=3;
        verticalBiColorJewelTriangles[3]=1; 
        verticalBiColorJewelTriangles[4]=2; 
        verticalBiColorJewelTriangles[5]=3;
        verticalBiColorJewelTriangles[6]=4; 
        verticalBiColorJewelTriangles[7]=5; 
        verticalBiColorJewelTriangles[8]=7;
        verticalBiColorJewelTriangles[9]=5; 
        verticalBiColorJewelTriangles[10]=6; 
        verticalBiColorJewelTriangles[11]=7;

        horizontalBiColorJewelTriangles= new int[12]; 

        horizontalBiColorJewelTriangles[0]=0; 
        horizontalBiColorJewelTriangles[1]=1; 
        horizontalBiColorJewelTriangles[2]=3;
        horizontalBiColorJewelTriangles[3]=1; 
        horizontalBiColorJewelTriangles[4]=2; 
        horizontalBiColorJewelTriangles[5]=3;
        horizontalBiColorJewelTriangles[6]=4; 
        horizontalBiColorJewelTriangles[7]=5; 
        horizontalBiColorJewelTriangles[8]=7;
        horizontalBiColorJewelTriangles[9]=5; 
        horizontalBiColorJewelTriangles[10]=6; 
        horizontalBiColorJewelTriangles[11]=7;

        // Two triangles listed in plain vertex order, since each half has exactly three vertices.
        diagonal1BiColorJewelTriangles= new int[6]; 

        diagonal1BiColorJewelTriangles[0]=0; 
        diagonal1BiColorJewelTriangles[1]=1; 
        diagonal1BiColorJewelTriangles[2]=2;
        diagonal1BiColorJewelTriangles[3]=3; 
        diagonal1BiColorJewelTriangles[4]=4; 
        diagonal1BiColorJewelTriangles[5]=5;

        diagonal2BiColorJewelTriangles= new int[6]; 

        diagonal2BiColorJewelTriangles[0]=0; 
        diagonal2BiColorJewelTriangles[1]=1; 
        diagonal2BiColorJewelTriangles[2]=2;
        diagonal2BiColorJewelTriangles[3]=3; 
        diagonal2BiColorJewelTriangles[4]=4; 
        diagonal2BiColorJewelTriangles[5]=5;
     }

}
