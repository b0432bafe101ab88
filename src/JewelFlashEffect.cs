/*
 * Fades a flash overlay out and removes it. Each unpaused frame lowers the material alpha by 5 per
 * second, using a frame time capped at 1/16 s. The object is destroyed once alpha reaches zero, so
 * a flash starting at full opacity lasts about 0.2 s.
 */
using System;
using UnityEngine;

[Serializable]
public class JewelFlashEffect : MonoBehaviour
{
    private Transform objectTransform;

    private Renderer objectRenderer;

    public virtual void Awake()
    {
        objectTransform = transform;
        objectRenderer = renderer;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (LoopHandler.gameInPause && !LoopHandler.needGameOverState)
            return;
        float deltaTime = UnityEngine.Time.deltaTime;
        if (!(deltaTime <= 0.0625f))
            deltaTime = 0.0625f;
        float newAlpha = objectRenderer.material.color.a - deltaTime * 5;
        Color color = objectRenderer.material.color;
        color.a = newAlpha;
        objectRenderer.material.color = color;
        if (!(objectRenderer.material.color.a > 0))
            UnityEngine.Object.Destroy(gameObject);
    }
}
