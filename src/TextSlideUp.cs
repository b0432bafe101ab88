/*
 * Moves its object slowly upward and fades its material to transparent, then destroys the object
 * once alpha reaches zero. It stops while the game is paused, unless a game-over state is pending.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class TextSlideUp : MonoBehaviour
{
    public float fadeFactor = 0.5F;

    private Transform objectTransform;
    private Renderer objectRenderer;

    void Awake()
    {
        objectTransform = transform;
        objectRenderer = renderer;
    }

    void Update()
    {
        if (LoopHandler.gameInPause && !LoopHandler.needGameOverState) return;

        // Capping the step at 0.0625 s keeps one long frame from making a jump. From alpha 1 the
        // fade takes at least 2 seconds, and the object rises 0.2 units in that time.
        var delta = Mathf.Min(Time.deltaTime, 0.0625F);
        var y = objectTransform.position.y + (delta * 0.1F);
        objectTransform.position = new Vector3(objectTransform.position.x, y, objectTransform.position.z);

        var color = renderer.material.color;
        var alpha = color.a - (delta * 0.5F);
        objectRenderer.material.color = new Color(color.r, color.g, color.b, alpha);

        if (objectRenderer.material.color.a <= 0)
        {
            Object.Destroy(gameObject);
        }
    }
} 
