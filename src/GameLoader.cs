/*
 * Loads the scene at build index 1 as soon as this object starts.
 */
using System;
using UnityEngine;

[Serializable]
public class GameLoader : MonoBehaviour
{
    public virtual void Start()
    {
        UnityEngine.Application.LoadLevel(1);
    }
}
