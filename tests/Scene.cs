using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The player's scene 1 loaded in this process, for the tests of the rules its scripts follow. The tests
// that use it run one at a time, since the scripts keep their state in statics.
public sealed class Scene
{
    public Scene()
    {
        if (Resources.templates.Count > 0) return;
        PlayerPrefs.path = Path.Combine(Directory.CreateTempSubdirectory("prefs").FullName, "prefs.txt");
        UnityEngine.Random.source = new System.Random(1);
        Scenes.BuildPrefabs();
        Engine.scenes[1] = Scenes.Scene1;
        Engine.LoadLevel(1);
    }

    public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    public static StageHandler Stage => Find<StageHandler>("Stage");
    public static ElementsGenerator Generator => Find<ElementsGenerator>("Stage");

    // A new element from the generator's prefab, at the origin, under a holder of its own.
    public static T Spawn<T>(Transform prefab) where T : Component
    {
        var holder = new GameObject("Holder");
        var element = (Transform)Object.Instantiate(prefab, Vector3.zero, prefab.rotation);
        element.parent = holder.transform;
        return element.GetComponent<T>();
    }

    // Lets the slice handler's cool-down pass, as its frames would.
    public static void Ready(SliceHandler slice)
    {
        Time.deltaTime = 0.2f;
        slice.Update();
    }

    // The halves a slice left beside the element.
    public static GameObject[] Halves(Component element) =>
        element.transform.parent.GetComponentsInChildren(typeof(Transform)).Select(t => t.gameObject).Where(g => g.name.EndsWith("(Clone)(Clone)")).ToArray();
}

[CollectionDefinition("scene")]
public class SceneCollection : ICollectionFixture<Scene> { }
