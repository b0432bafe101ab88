/*
 * A trail follows the slicer transform while FingerHandler reports slicing; after the slice ends
 * or goes idle, its trail time shrinks each frame until it reaches zero, and then the trail is
 * hidden and this component disables itself. StartSliceEffect turns it back on when a slice
 * starts. Awake must run first to cache the transform and the configured trail time.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SwordEffect : MonoBehaviour
{
    /// <summary>
    /// Restored whenever slicing resumes, because Update drains the renderer's own time value.
    /// </summary>
    private float trailTime;
    public Transform slicerTransform;
    public TrailRenderer objectRenderer;
    private Transform objectTransform;

    public virtual void Awake()
    {
        this.objectTransform = this.transform;
        this.trailTime = this.objectRenderer.time;
    }

    public virtual void Update()
    {
        // While paused, the trail stays frozen unless game over is pending.
        if (LoopHandler.gameInPause && !LoopHandler.needGameOverState)
        {
            return;
        }
        float delta = Time.deltaTime;
        // Caps each step, so a 0.2 s frame removes only 0.0625 s of trail.
        if (delta > 0.0625f)
        {
            delta = 0.0625f;
        }
        if (FingerHandler.slicerState == FingerHandler.SLICING)
        {
            this.objectTransform.position = this.slicerTransform.position;
            this.objectRenderer.enabled = true;
            this.objectRenderer.time = this.trailTime;
        }
        else
        {
            if (FingerHandler.slicerState == FingerHandler.END_SLICE || FingerHandler.slicerState == FingerHandler.IDLE)
            {
                if (this.objectRenderer.enabled && this.objectRenderer.time > 0)
                {
                    this.objectRenderer.time -= delta;
                }
                else
                {
                    this.enabled = false;
                    this.objectTransform.position = this.slicerTransform.position;
                    this.objectRenderer.time = 0;
                    this.objectRenderer.enabled = false;
                }
            }
        }
    }


    public virtual System.Collections.IEnumerator StartSliceEffect()
    {
        if (FingerHandler.slicerState == FingerHandler.START_SLICE)
        {
            this.enabled = true;
            this.objectTransform.position = this.slicerTransform.position;
            // Zero time for one frame drops old trail points, so the jump to the slicer position
            // draws no streak.
            this.objectRenderer.time = 0;
            yield return null;
            this.objectRenderer.time = this.trailTime;
            this.objectRenderer.enabled = true;
        }
    }
}
