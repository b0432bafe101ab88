/*
 * Controls a bonus or hazard item that is thrown in a vertical arc across the stage and applies
 * its effect when triggered. Awake picks the arc direction from the spawn height. Each Update then
 * moves the object by a velocity-like acceleration value that shrinks to zero before the object
 * reverses. Visibility callbacks enable the collider when the object first appears and destroy it
 * after it leaves view. ApplyEffect and the leave-view path both release the spawn slot flag in
 * ElementsGenerator that matches the object's tag.
 */
using System;
using UnityEngine;

[Serializable]
public class ExtraElementHandler : MonoBehaviour
{
    /// <summary>
    /// Lifecycle values kept in state: BORN is 0 by default, set on first appearance and promoted
    /// to LIVE on the next Update.
    /// </summary>
    public static int BORN;

    public static int LIVE = 1;

    public static int DEAD = 2;

    /// <summary>
    /// MOVE_UP is 0: the object starts below y = 0 and rises first; MOVE_DOWN starts at or above 0
    /// and descends first.
    /// </summary>
    public static int MOVE_UP;

    public static int MOVE_DOWN = 1;

    /// <summary>
    /// GO_UP is 0: the outbound leg of the throw, before acceleration runs out; GO_DW is the return
    /// leg.
    /// </summary>
    public static int GO_UP;

    public static int GO_DW = 1;

    /// <summary>
    /// Item kinds stored in type; HOURGLASS_BONUS defaults to 0. They select the branch taken in
    /// ApplyEffect.
    /// </summary>
    public static int HOURGLASS_BONUS;

    public static int HOURGLASS_MALUS = 1;

    public static int ELECTRICITY = 2;

    public static int BOMB = 3;

    /// <summary>
    /// Added to StageHandler.playerTimeCharge by the hourglass items, which keep the charge between
    /// 0.01 and 1.
    /// </summary>
    public static float TIME_BONUS = 0.1f;

    public static float TIME_MALUS = -0.5f;

    public static int NONE = -1;

    /// <summary>
    /// Scales every per-frame displacement, so the object moves 0.75 * acceleration units per
    /// second.
    /// </summary>
    public static float FALL_FACTOR = 0.75f;

    public static float ACC_MAX = 20f;

    public static float ACC_MID = 2f;

    /// <summary>
    /// ACC_MIN defaults to 0, so the return-leg term ACC_MIN * dt * dt adds nothing and
    /// acceleration grows by exactly dt per frame.
    /// </summary>
    public static float ACC_MIN;

    public int type;

    /// <summary>
    /// Equal to ACC_MIN (0) selects a linear slowdown of 1/1.35 per second; any other value slows
    /// by factor * dt² + dt per frame.
    /// </summary>
    public float accelerationFactor;

    /// <summary>
    /// Holds NONE (-1) until the object first becomes visible, so the state logic in Update does
    /// nothing before then.
    /// </summary>
    private int state;

    private int moveType;

    private int throwState;

    /// <summary>
    /// Starts at 1 and serves as the current speed multiplier for the arc.
    /// </summary>
    private float acceleration;

    private bool isVisible;

    public SliceHandler sliceScript;

    private Transform objectTransform;

    private Renderer objectRenderer;

    private Rigidbody objectRigidbody;

    private BoxCollider objectCollider;

    public Transform bombFXPrefab;

    public Transform electricityFXPrefab;

    public Transform textTimeBonus10Prefab;

    public Transform textTimeMalus50Prefab;

    public ExtraElementHandler()
    {
        type = NONE;
        accelerationFactor = ACC_MIN;
        state = NONE;
        moveType = MOVE_UP;
        throwState = GO_UP;
        acceleration = 1f;
    }

    public virtual void Awake()
    {
        // A sliced piece that is neither an integral part nor sliced yet is moved to the
        // sliced-jewel layer and loses this component, so it never moves or reacts here.
        if (sliceScript != null && !sliceScript.isIntegralPart && sliceScript.sliceCount == 0)
        {
            gameObject.layer = StageHandler.SLICED_JEWELS;
            enabled = false;
            UnityEngine.Object.Destroy(this);
        }
        else
        {
            objectTransform = transform;
            objectRenderer = renderer;
            objectRigidbody = rigidbody;
            objectCollider = ((BoxCollider)collider);
            // Spawning below the horizontal midline means the throw goes upward; for example, y =
            // -3 gives MOVE_UP and y = 2 gives MOVE_DOWN.
            if (!(objectTransform.position.y >= 0))
                moveType = MOVE_UP;
            else
                moveType = MOVE_DOWN;
            if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_4_3)
                objectTransform.localScale = new Vector3(4.5f, 4.5f, 4.5f);
        }
    }

    public virtual void Update()
    {
        if (LoopHandler.gameInPause && !LoopHandler.needGameOverState)
            return;
        float deltaTime = UnityEngine.Time.deltaTime;
        // Caps a frame at 1/16 s so a stalled frame cannot make the object jump far.
        if (!(deltaTime <= 0.0625f))
            deltaTime = 0.0625f;
        if (moveType == MOVE_UP)
        {
            // On the return leg of an upward throw, the object falls at a growing speed:
            // acceleration rises by dt per frame starting from 0.
            if (throwState == GO_DW)
            {
                acceleration += ACC_MIN * deltaTime * deltaTime + deltaTime;
                float fallY = objectTransform.position.y - deltaTime * FALL_FACTOR * acceleration;
                Vector3 fallPosition = objectTransform.position;
                fallPosition.y = fallY;
                objectTransform.position = fallPosition;
            }
            else if (throwState == GO_UP)
            {
                // With the default factor, acceleration drops from 1 to 0 in 1.35 s. Meanwhile the
                // object travels about 0.75 * 1.35 / 2 ≈ 0.51 units before turning.
                if (accelerationFactor == ACC_MIN)
                    acceleration -= deltaTime / 1.35f;
                else
                    acceleration -= accelerationFactor * deltaTime * deltaTime + deltaTime;
                float riseY = objectTransform.position.y + deltaTime * FALL_FACTOR * acceleration;
                Vector3 risePosition = objectTransform.position;
                risePosition.y = riseY;
                objectTransform.position = risePosition;
                // Once the speed is spent, the throw flips to its return leg and restarts from
                // zero speed, so there is no jump at the apex.
                if (!(acceleration > 0))
                {
                    throwState = GO_DW;
                    acceleration = 0;
                }
            }
        }
        else if (moveType == MOVE_DOWN)
            if (throwState == GO_DW)
            {
                acceleration += ACC_MIN * deltaTime * deltaTime + deltaTime;
                float dropY = objectTransform.position.y + deltaTime * FALL_FACTOR * acceleration;
                Vector3 dropPosition = objectTransform.position;
                dropPosition.y = dropY;
                objectTransform.position = dropPosition;
            }
            else if (throwState == GO_UP)
            {
                if (accelerationFactor == ACC_MIN)
                    acceleration -= deltaTime / 1.35f;
                else
                    acceleration -= accelerationFactor * deltaTime * deltaTime + deltaTime;
                float liftY = objectTransform.position.y - deltaTime * FALL_FACTOR * acceleration;
                Vector3 liftPosition = objectTransform.position;
                liftPosition.y = liftY;
                objectTransform.position = liftPosition;
                if (!(acceleration > 0))
                {
                    throwState = GO_DW;
                    acceleration = 0;
                }
            }
        // BORN is turned into LIVE on the first Update after the object appears.
        if (state == BORN)
            state = LIVE;
        else if (state == LIVE)
            return;
        else if (state == DEAD)
        {
        }
    }

    public virtual void OnBecameVisible()
    {
        // The isVisible flag makes this run once, so the collider is armed only after the object
        // is first on screen.
        if (!isVisible)
        {
            isVisible = true;
            objectCollider.enabled = true;
            state = BORN;
        }
    }

    public virtual void OnBecameInvisible()
    {
        // The guard keeps an object that was spawned off-screen from being destroyed before it has
        // ever been seen.
        if (isVisible)
        {
            if (CompareTag(StageHandler.SLOT_A))
                ElementsGenerator.isPosSlotAFree = true;
            else if (CompareTag(StageHandler.SLOT_B))
                ElementsGenerator.isPosSlotBFree = true;
            else if (CompareTag(StageHandler.SLOT_C))
                ElementsGenerator.isPosSlotCFree = true;
            else if (CompareTag(StageHandler.SLOT_D))
                ElementsGenerator.isPosSlotDFree = true;
            else if (CompareTag(StageHandler.SLOT_E))
                ElementsGenerator.isPosSlotEFree = true;
            // The slot flag is released before the object is destroyed, so the generator can reuse
            // that position.
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (StageHandler.playerState == StageHandler.LIVE)
        {
            int layer = other.gameObject.layer;
            if (layer == StageHandler.SLICER_FINGER && state == LIVE)
            {
            }
        }
    }

    public virtual void ApplyEffect()
    {
        // The spawn slot is released first, whatever the type, because the item is consumed here.
        if (CompareTag(StageHandler.SLOT_A))
            ElementsGenerator.isPosSlotAFree = true;
        else if (CompareTag(StageHandler.SLOT_B))
            ElementsGenerator.isPosSlotBFree = true;
        else if (CompareTag(StageHandler.SLOT_C))
            ElementsGenerator.isPosSlotCFree = true;
        else if (CompareTag(StageHandler.SLOT_D))
            ElementsGenerator.isPosSlotDFree = true;
        else if (CompareTag(StageHandler.SLOT_E))
            ElementsGenerator.isPosSlotEFree = true;
        if (type == HOURGLASS_BONUS)
        {
            ScoreHandler.ComputeScore(50, false, objectTransform.position);
            StageHandler.playerTimeCharge += TIME_BONUS;
            // Clamps at a full charge; for example, 0.95 + 0.1 = 1.05 becomes 1.
            if (!(StageHandler.playerTimeCharge <= 1f))
                StageHandler.playerTimeCharge = 1f;
            Transform bonusText = (Transform)UnityEngine.Object.Instantiate(textTimeBonus10Prefab, objectTransform.position, textTimeBonus10Prefab.rotation);
            Vector3 bonusPosition = bonusText.position;
            bonusPosition.z = StageHandler.STAGE_Z_POS;
            bonusText.position = bonusPosition;
            // The popup text is parented to the item's parent rather than to the item itself, and
            // its depth is forced to the stage plane.
            bonusText.parent = objectTransform.parent;
            AudioManager.PlaySoundFX(AudioManager.BONUS_HOURGLASS_PLUS);
        }
        else if (type == HOURGLASS_MALUS)
        {
            StageHandler.playerTimeCharge += TIME_MALUS;
            // Keeps a small positive floor; for example, 0.3 - 0.5 = -0.2 becomes 0.01.
            if (!(StageHandler.playerTimeCharge >= 0.01f))
                StageHandler.playerTimeCharge = 0.01f;
            Transform malusText = (Transform)UnityEngine.Object.Instantiate(textTimeMalus50Prefab, objectTransform.position, textTimeMalus50Prefab.rotation);
            Vector3 malusPosition = malusText.position;
            malusPosition.z = StageHandler.STAGE_Z_POS;
            malusText.position = malusPosition;
            malusText.parent = objectTransform.parent;
            AudioManager.PlaySoundFX(AudioManager.BONUS_HOURGLASS_MINUS);
        }
        else if (type == BOMB)
        {
            ScoreHandler.ComputeScore(100, false, objectTransform.position);
            Transform bombFX = (Transform)UnityEngine.Object.Instantiate(bombFXPrefab, objectTransform.position, bombFXPrefab.rotation);
            bombFX.parent = objectTransform.parent;
            AudioManager.PlaySoundFX(AudioManager.BOMB_EXPLODE);
        }
        else if (type == ELECTRICITY)
        {
            ScoreHandler.ComputeScore(100, false, objectTransform.position);
            Transform electricityFX = (Transform)UnityEngine.Object.Instantiate(electricityFXPrefab, objectTransform.position, electricityFXPrefab.rotation);
            electricityFX.parent = objectTransform.parent;
            AudioManager.PlaySoundFX(AudioManager.ELECTRIC_SHOCK);
        }
    }
}
