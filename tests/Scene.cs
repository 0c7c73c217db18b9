using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scene objects the way a scene holds them, from no objects and no saved prefs.</summary>
public abstract class Scene
{
    protected Scene()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    protected static GameObject Thing(string name, string tag = "Untagged", Transform parent = null)
    {
        GameObject thing = new GameObject(name) { tag = tag };
        thing.transform.parent = parent;
        return thing;
    }

    protected static Text Label(string name)
    {
        return Thing(name).AddComponent<Text>();
    }
}
