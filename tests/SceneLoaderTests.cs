/*
 * Checks the JalneDex loaders against the stub engine with xUnit, starting each test from a fresh
 * engine with scenes A, B and C and a new SceneLoader. The tests cover single-instance rules,
 * adding, replacing and unloading scenes, and the frame-by-frame progress of async loads.
 */
using JalneDex;
using UnityEngine;
using Xunit;

public class SceneLoaderTests
{
    SceneLoader loader;

    public SceneLoaderTests()
    {
        // xUnit builds a new instance for each test, and Start destroys every object and drops
        // pending work, so no test sees another's state.
        Engine.Start("A", "B", "C");
        loader = new GameObject().AddComponent<SceneLoader>();
    }

    [Fact]
    public void ObjekLoaderKeepsOnlyTheFirst()
    {
        ObjekLoader first = new GameObject().AddComponent<ObjekLoader>();
        Assert.False(new GameObject().AddComponent<ObjekLoader>());
        loader.Scenes("B");
        Assert.True(first);
        Assert.False(loader);
    }

    [Fact]
    public void LoadIsTheFirstLoader()
    {
        SceneLoader later = new GameObject().AddComponent<SceneLoader>();
        Assert.Same(loader, SceneLoader.load);
        Assert.True(later);
    }

    [Fact]
    public void ScenesAddReplaceAndUnload()
    {
        loader.Scenes("C", 3);
        loader.Scenes("B", 1);
        Assert.Equal("A", loader.GetActiveSceneNames());
        loader.UnLoadScenes("A");
        Engine.Frame(0);
        Assert.False(loader);
        Assert.Equal(1, loader.GetActiveSceneBuildIndexs());
        loader.Scenes("C", 2);
        Assert.Equal("C", loader.GetActiveSceneNames());
    }

    [Fact]
    public void ScenesAsyncCountsThenActivates()
    {
        // The first test asserts that a first ObjekLoader's GameObject outlives a scene load, so
        // this keeps loader alive across both switches; Run drops a coroutine whose owner is gone.
        loader.gameObject.AddComponent<ObjekLoader>();
        foreach (string name in new[] { "B", "C" })
        {
            loader.ScenesAsync(name, 2);
            Engine.Frame(.5f);
            // Progress reads 0, 20 and so on up to 120 over seven half-second frames, and
            // IsSceneDone stays false throughout.
            for (int progres = 0; progres <= 120; progres += 20)
            {
                Assert.Equal(progres, loader.GetSceneLoadingProgres());
                Assert.False(loader.IsSceneDone());
                Engine.Frame(.5f);
            }
            Assert.True(loader.IsSceneDone());
            Assert.NotEqual(name, loader.GetActiveSceneNames());
            Engine.Frame(.5f);
            Assert.Equal(name, loader.GetActiveSceneNames());
        }
    }
}
