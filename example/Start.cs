/*
 * Plays a short session on the stub engine: one kept GameObject gets both loaders, then Hud and
 * Level1 go through the loader's sync and async calls, with the active scenes and the progress
 * printed between half-second frames.
 */
#:project ../src
using JalneDex;
using UnityEngine;

// Plays the host's part.
Engine.Start("Menu", "Level1", "Hud");
GameObject keep = new GameObject();
keep.AddComponent<ObjekLoader>();
keep.AddComponent<SceneLoader>();
Console.WriteLine("copy gone: " + !new GameObject().AddComponent<ObjekLoader>());
SceneLoader load = SceneLoader.load;
load.Scenes("Hud", 1);
load.Scenes("Hud", 0);
Console.WriteLine($"active: {load.GetActiveSceneNames()} {load.GetActiveSceneBuildIndexs()}");
load.ScenesAsync("Level1", 2);
while (!load.IsSceneDone())
{
    Engine.Frame(.5f);
    Console.WriteLine("progres: " + load.GetSceneLoadingProgres());
}
// IsSceneDone turns true one frame before the new scene becomes active, so one more frame is
// played.
Engine.Frame(.5f);
Console.WriteLine($"active: {load.GetActiveSceneNames()}, kept: {(bool)keep}");
load.Scenes("Hud", 1);
load.UnLoadScenes("Hud");
Engine.Frame(.5f);
Console.WriteLine("active: " + load.GetActiveSceneNames());
