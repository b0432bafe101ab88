/*
 * Shrinks its object uniformly each unpaused frame, fades the material alpha once the x scale
 * reaches 0.5, and destroys the object when alpha reaches zero.
 */
using UnityEngine;

public class JewelMissedEffect : MonoBehaviour {

    public static float DEFAULT_Y_UP_POS = 0.3f;
    public static float DEFAULT_Y_DW_POS = -0.3f;

    private Transform objectTransform;
    private Renderer objectRenderer;

    public void Awake() {
        objectTransform = transform;
        objectRenderer = renderer;
    }

    public void Update() {

        // Paused frames are skipped unless a game-over state is pending, so the effect keeps
        // playing into game over.
        if (LoopHandler.gameInPause && !LoopHandler.needGameOverState)
            return;

        float timeDif=Time.deltaTime;

        // Capping the step at 1/16 s keeps one long frame from jumping the animation forward.
        if (timeDif > 1.0f / 16.0f)
            timeDif = 1.0f / 16.0f;

        objectTransform.localScale = objectTransform.localScale - new Vector3(timeDif, timeDif, timeDif);

        if (objectTransform.localScale.x <= 0.5f) {

            float _tmpAlpha = objectRenderer.material.color.a - (timeDif * 2);

            Color _tmpColor = objectRenderer.material.color;
            _tmpColor.a = _tmpAlpha;

            objectRenderer.material.color = _tmpColor;


            if (objectRenderer.material.color.a <= 0)
                Destroy(gameObject);

        }
    }
}
