/*
 * Animates a UI panel to a set position or scale. StartTransition stores an action code and
 * enables the component. Update then moves the panel each frame at a speed that changes every
 * frame. On arrival it snaps to the exact target, resets its state and disables itself. Vertical
 * moves end at y 0 or -0.3. Horizontal moves go between the start x and 0.7 to its left. Zooms go
 * between zero and the scale read at Start.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class UITransitionHandler : MonoBehaviour
{
    public static int NONE = -1;
    public static int BRING_DW_UI = 1;
    /// <summary>
    /// Has no initializer, so its value is 0.
    /// </summary>
    public static int BRING_UP_UI;
    public static int MOVE_LEFT_UI = 3;
    public static int MOVE_RIGHT_UI = 2;
    public static int ZOOM_IN_UI = 4;
    public static int ZOOM_OUT_UI = 5;

    /// <summary>
    /// Also 0, but it is only compared with transitionState, never with currentAction, so sharing 0
    /// with BRING_UP_UI causes no clash.
    /// </summary>
    public static int IN_TRANSITION;

    public int transitionState = NONE;
    private int currentAction = NONE;
    /// <summary>
    /// Each finishing branch resets this to 0.5, but StartTransition does not. A new action started
    /// mid-motion therefore keeps the current speed.
    /// </summary>
    private float acceleration = 0.5F;
    /// <summary>
    /// Read once at Start. MOVE_LEFT_UI stops 0.7 left of it and MOVE_RIGHT_UI returns to it.
    /// </summary>
    private float defaultXPos;
    /// <summary>
    /// The initializer is replaced at Start by the object's actual local scale.
    /// </summary>
    private Vector3 defaultScale = new Vector3(1,1,1);
    private Transform objectTransform;

    void Start()
    {
        objectTransform = transform;
        defaultXPos = objectTransform.position.x;
        defaultScale = objectTransform.localScale;
    }

    public void StartTransition(int action)
    {
        // Enabling the component lets Update run. Every finish branch disables it again, so an
        // idle panel costs no per-frame work.
        enabled = true;
        transitionState = IN_TRANSITION;
        currentAction = action;
        // The collider stays off while the panel moves. Only MOVE_LEFT_UI and ZOOM_IN_UI turn it
        // back on when they finish.
        if (collider != null) collider.enabled = false;
    }

    void Update()
    {
        float delta = Time.deltaTime;
        if (delta > 0.0625F) delta = 0.0625F;
        if (transitionState == IN_TRANSITION)
        {
            // This branch only acts while y is below 0. If y is already at or above 0, the frame
            // does nothing and transitionState stays IN_TRANSITION.
            if (currentAction == BRING_UP_UI)
            {
                if (objectTransform.position.y < 0)
                {
                    // Here the speed shrinks each frame. At a 0.0625 step, the first frame gives
                    // 0.5 - (0.0039 + 0.0156) = 0.4805, which lifts the panel about 0.03.
                    acceleration -= (delta * delta) + (delta * 0.25F);
                    var y = objectTransform.position.y + (delta * acceleration);
                    objectTransform.position = new Vector3(objectTransform.position.x, y, objectTransform.position.z);
                    // The last step can overshoot, so the finish code sets y to exactly 0 and
                    // resets the fields for the next call.
                    if (objectTransform.position.y >= 0)
                    {
                        enabled = false;
                        transitionState = NONE;
                        currentAction = NONE;
                        acceleration = 0.5F;
                        objectTransform.position = new Vector3(objectTransform.position.x, 0, objectTransform.position.z);
                    }
                }
            }
            else if (currentAction == BRING_DW_UI)
            {
                if (objectTransform.position.y > -0.3F)
                {
                    // The speed grows here. At a 0.0625 step, 0.5 becomes 0.6133 and the panel
                    // drops about 0.038 on the first frame.
                    acceleration += (delta * delta) + (delta * 1.75F);
                    var y = objectTransform.position.y - (delta * acceleration);
                    objectTransform.position = new Vector3(objectTransform.position.x, y, objectTransform.position.z);
                    if (objectTransform.position.y <= -0.3F)
                    {
                        enabled = false;
                        transitionState = NONE;
                        currentAction = NONE;
                        acceleration = 0.5F;
                        objectTransform.position = new Vector3(objectTransform.position.x, -0.3F, objectTransform.position.z);
                    }
                }
            }
            else if (currentAction == MOVE_LEFT_UI)
            {
                if (objectTransform.position.x > defaultXPos - 0.7F)
                {
                    // At a 0.0625 step, the speed rises by 0.0234 + 0.5 to 1.0234, so the first
                    // frame moves the panel about 0.064 left.
                    acceleration += ((delta * delta) * 6) + (delta * 8);
                    var x = objectTransform.position.x - (delta * acceleration);
                    objectTransform.position = new Vector3(x, objectTransform.position.y, objectTransform.position.z);
                    if (objectTransform.position.x <= defaultXPos - 0.7F)
                    {
                        enabled = false;
                        transitionState = NONE;
                        currentAction = NONE;
                        acceleration = 0.5F;
                        objectTransform.position = new Vector3(defaultXPos - 0.7F, objectTransform.position.y, objectTransform.position.z);
                        if (collider != null) collider.enabled = true;
                    }
                }
            }
            else if (currentAction == MOVE_RIGHT_UI)
            {
                if (objectTransform.position.x < defaultXPos)
                {
                    // This branch accelerates more gently than the move left. At a 0.0625 step,
                    // the speed gains 0.0156 + 0.25 per frame.
                    acceleration += ((delta * delta) * 4) + (delta * 4);
                    var x = objectTransform.position.x + (delta * acceleration);
                    objectTransform.position = new Vector3(x, objectTransform.position.y, objectTransform.position.z);
                    if (objectTransform.position.x >= defaultXPos)
                    {
                        enabled = false;
                        transitionState = NONE;
                        currentAction = NONE;
                        acceleration = 0.5F;
                        objectTransform.position = new Vector3(defaultXPos, objectTransform.position.y, objectTransform.position.z);
                    }
                }
            }
            else if (currentAction == ZOOM_OUT_UI)
            {
                if (objectTransform.localScale.x > 0)
                {
                    acceleration += ((delta * delta) * 6) + (delta * 8);
                    // All three axes shrink by the same amount, but only x is tested. The final
                    // assignment forces every axis to exactly zero.
                    objectTransform.localScale -= new Vector3(delta * acceleration, delta * acceleration, delta * acceleration);
                    if (objectTransform.localScale.x <= 0)
                    {
                        enabled = false;
                        transitionState = NONE;
                        currentAction = NONE;
                        acceleration = 0.5F;
                        objectTransform.localScale = new Vector3(0, 0, 0);
                    }
                }
            }
            else if (currentAction == ZOOM_IN_UI)
            {
                if (objectTransform.localScale.x < defaultScale.x)
                {
                    acceleration += ((delta * delta) * 6) + (delta * 8);
                    // Grows back to the scale saved at Start, the reverse of ZOOM_OUT_UI.
                    objectTransform.localScale += new Vector3(delta * acceleration, delta * acceleration, delta * acceleration);
                    // Only x decides arrival. The whole saved scale is then restored, so y and z
                    // end exact even if they differ from x.
                    if (objectTransform.localScale.x >= defaultScale.x)
                    {
                        enabled = false;
                        transitionState = NONE;
                        currentAction = NONE;
                        acceleration = 0.5F;
                        objectTransform.localScale = defaultScale;
                        if (collider != null) collider.enabled = true;
                    }
                }
            }
        }
    }
}
