/*
 * String extensions that turn a prefab key into a live particle effect hosted inside a FairyGUI
 * graph.
 */
using FairyGUI;
using UnityEngine;

public static class ParticleSystem_Init
{
    public static GGraph getParticleSystemGGraph(this string key, GGraph graph = null)
    {
        if (graph == null)
        {
            graph = new GGraph();
        }
        // Loads key plus .prefab through FileUtils, instantiates a copy, moves its renderer onto
        // NGraphics.sortingLayer so it sorts with the UI, and wraps it as the graph's native
        // object.
        ParticleSystem ps = UnityEngine.Object.Instantiate(SingletonData<FileUtils>.Instance.LoadFromFile<ParticleSystem>(key + ".prefab"));
        ps.GetComponent<ParticleSystemRenderer>().sortingLayerName = NGraphics.sortingLayer;
        graph.SetNativeObject(new GoWrapper(ps.gameObject));
        return graph;
    }

    /// <summary>
    /// Same steps, but returns the particle instance; a graph created here because none was passed
    /// is not returned to the caller.
    /// </summary>
    public static ParticleSystem getParticleSystem(this string key, GGraph graph = null)
    {
        if (graph == null)
        {
            graph = new GGraph();
        }
        ParticleSystem ps = UnityEngine.Object.Instantiate(SingletonData<FileUtils>.Instance.LoadFromFile<ParticleSystem>(key + ".prefab"));
        ps.GetComponent<ParticleSystemRenderer>().sortingLayerName = NGraphics.sortingLayer;
        graph.SetNativeObject(new GoWrapper(ps.gameObject));
        return ps;
    }
}
