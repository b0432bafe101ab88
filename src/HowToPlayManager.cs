/*
 * Shows how-to-play cards one at a time during play and records which ones the player has already
 * seen. Each entry in LoopHandler.howToTextsNeededList is 0, 1 or 2, where 1 means waiting to be
 * shown and 2 means already shown. Init shows the first waiting card. Clear retires that card and
 * saves its state to PlayerPrefs. It then either requests another how-to pause or turns the
 * feature off once every card is shown. Textures for the cards are loaded and released around play
 * by the two asset methods.
 */
using System;
using UnityEngine;

[Serializable]
public class HowToPlayManager : MonoBehaviour
{
    /// <summary>
    /// Index of the card now on screen, or -1 when none is shown.
    /// </summary>
    public int currentHowToID;

    public Transform[] howToTransformList;

    public Renderer[] bgRendererList;

    public Renderer element01Renderer;

    public Renderer element02Renderer;

    public Renderer element03Renderer;

    public Renderer element04Renderer;

    public HowToPlayManager()
    {
        currentHowToID = -1;
    }

    public virtual void Start()
    {
        if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_3_2)
            return;
        if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_4_3)
            return;
        if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_5_3)
            return;
        if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_5_3_B)
            return;
        if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_16_9)
            return;
        if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_16_10)
        {
        }
    }

    public virtual void LoadInGameAssets()
    {
        // Textures are loaded only when at least one card is still unseen (0 or 1); otherwise
        // nothing more needs showing.
        bool hasUnseenHowTo = false;
        for (int index = 0; index < LoopHandler.howToTextsNeededList.Length; index++)
            if (LoopHandler.howToTextsNeededList[index] != 2)
            {
                hasUnseenHowTo = true;
                break;
            }
        if (LoopHandler.enableHowToPlay == 1)
        {
            if (hasUnseenHowTo)
            {
                element01Renderer.material.mainTexture = (Texture)Resources.Load("Texture/InGame_Elements/powerup_bomb_256");
                element02Renderer.material.mainTexture = (Texture)Resources.Load("Texture/InGame_Elements/powerup_electricity_256");
                element03Renderer.material.mainTexture = (Texture)Resources.Load("Texture/InGame_Elements/hourglass_bonus_256");
                element04Renderer.material.mainTexture = (Texture)Resources.Load("Texture/InGame_Elements/hourglass_malus_256");
                Texture2D bgTexture = (Texture2D)Resources.Load("Texture/InGame_UI/howto_bg_256");
                foreach (Renderer bgRenderer in bgRendererList)
                    bgRenderer.material.mainTexture = bgTexture;
            }
        }
    }

    /// <summary>
    /// Uses the same enableHowToPlay guard as loading and drops each texture reference from the
    /// materials.
    /// </summary>
    public virtual void UnloadInGameAssets()
    {
        if (LoopHandler.enableHowToPlay == 1)
        {
            element01Renderer.material.mainTexture = null;
            element02Renderer.material.mainTexture = null;
            element03Renderer.material.mainTexture = null;
            element04Renderer.material.mainTexture = null;
            foreach (Renderer bgRenderer in bgRendererList)
                bgRenderer.material.mainTexture = null;
        }
    }

    public virtual void Init()
    {
        // Only the first entry equal to 1 is shown; any later waiting cards stay for later
        // Clear/Init rounds.
        for (int i = 0; i < LoopHandler.howToTextsNeededList.Length; i++)
            if (LoopHandler.howToTextsNeededList[i] == 1)
            {
                howToTransformList[i].gameObject.SetActiveRecursively(true);
                currentHowToID = i;
                break;
            }
    }

    public virtual void Clear()
    {
        // Retires the card only if it is still marked waiting. Storing 2 under the key "howTo" +
        // index + "-show" keeps it from reappearing in later sessions.
        if (currentHowToID != -1 && LoopHandler.howToTextsNeededList[currentHowToID] == 1)
        {
            LoopHandler.howToTextsNeededList[currentHowToID] = 2;
            PlayerPrefs.SetInt("howTo" + currentHowToID + "-show", LoopHandler.howToTextsNeededList[currentHowToID]);
            howToTransformList[currentHowToID].gameObject.SetActiveRecursively(false);
            currentHowToID = -1;
        }
        bool allShown = true;
        // For example, [2, 0, 1]: index 1 clears allShown, and index 2 requests a pause and stops
        // the scan. Only an all-2 list disables the feature.
        for (int i = 0; i < LoopHandler.howToTextsNeededList.Length; i++)
        {
            if (LoopHandler.howToTextsNeededList[i] == 1)
            {
                allShown = false;
                LoopHandler.needHowToPlayPause = true;
                break;
            }
            if (LoopHandler.howToTextsNeededList[i] == 0)
                allShown = false;
        }
        if (allShown)
        {
            LoopHandler.enableHowToPlay = 0;
            // Saving 0 under "howToOn" keeps how-to-play off in later sessions.
            PlayerPrefs.SetInt("howToOn", LoopHandler.enableHowToPlay);
        }
    }
}
