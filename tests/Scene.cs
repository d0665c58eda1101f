using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scene objects as a scene file would hold them.</summary>
static class Scene
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    public static Image Img(string name, GameObject parent = null) { return Add<Image>(name, parent); }

    public static Text Txt(string name, GameObject parent = null) { return Add<Text>(name, parent); }

    /// <summary>A script on a new object that also carries an AudioSource, as the screens' scripts expect.</summary>
    public static T Screen<T>(string name) where T : Component
    {
        var go = Obj(name);
        go.AddComponent<AudioSource>();
        return go.AddComponent<T>();
    }

    public static bool Logged(string text) { return Host.Logged.Exists(l => l.Contains(text)); }
}
