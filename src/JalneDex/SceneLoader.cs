/*
 * Wraps Unity's SceneManager in a component that is reached through the static load property,
 * which the first instance sets in Awake. Synchronous loads call SceneManager directly.
 * ScenesAsync starts a coroutine that begins the load with activation held back, steps a timed
 * progress counter, then sets the done flag and lets the scene activate. Callers poll IsSceneDone
 * and GetSceneLoadingProgres, which read the fields those coroutines write, and each new async
 * load resets them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

namespace JalneDex
{
    public class SceneLoader : MonoBehaviour
    {
        public static SceneLoader load { get; private set; }
        bool doneLoadingScene;
        /// <summary>
        /// This is a timed counter that goes up by 20 per step; it is not read from the
        /// AsyncOperation's progress.
        /// </summary>
        int progresLoadingScene;

        private void Awake()
        {
            // Only the first instance to wake becomes load; later instances leave it unchanged and
            // are not destroyed here.
            if (!load)
            {
                load = this;
            }
        }

        public void Scenes(string scene,int loadMode)
        {
            // A loadMode of 1 loads additively and 2 replaces the open scenes; any other value
            // loads nothing.
            switch (loadMode)
            {
                case 1:
                    SceneManager.LoadScene(scene, LoadSceneMode.Additive);
                    break;
                case 2:
                    SceneManager.LoadScene(scene, LoadSceneMode.Single);
                    break;
            }

        }
        public void Scenes(string scene)
        {
            SceneManager.LoadScene(scene);
        }

        //Async

        IEnumerator IScenesAsync(string scene, int loadMode)
        {
            progresLoadingScene = 0;
            doneLoadingScene = false;
            AsyncOperation operation = null;

            switch (loadMode)
            {
                case 1:
                    operation = SceneManager.LoadSceneAsync(scene, LoadSceneMode.Additive);
                    break;
                case 2:
                    operation = SceneManager.LoadSceneAsync(scene, LoadSceneMode.Single);
                    break;
            }
            // Holding activation keeps the loaded scene from switching in until the counter loop
            // below finishes.
            operation.allowSceneActivation = false;

            yield return new WaitForEndOfFrame();

            // The counter goes 0, 20, 40, 60, 80, 100, and 100 still passes the test, so the loop
            // waits six half-seconds (about three seconds) and leaves the counter at 120.
            while (progresLoadingScene <= 100)
            {
                yield return new WaitForSeconds(.5f);

                progresLoadingScene = progresLoadingScene + 20;
            }

            yield return new WaitForEndOfFrame();
            // Done is set before activation is released, so it reads true before the new scene has
            // actually become active.
            doneLoadingScene = true;
            operation.allowSceneActivation = true;

        }
        IEnumerator IScenesAsync(string scene)
        {
            progresLoadingScene = 0;
            doneLoadingScene = false;
            AsyncOperation operation = SceneManager.LoadSceneAsync(scene);
            operation.allowSceneActivation = false;

            yield return new WaitForEndOfFrame();

            while (progresLoadingScene <= 100)
            {
                yield return new WaitForSeconds(.5f);

                progresLoadingScene = progresLoadingScene + 20;
            }

            yield return new WaitForEndOfFrame();
            doneLoadingScene = true;
            operation.allowSceneActivation = true;

        }


        //Method

        public void ScenesAsync(string scene, int loadMode)
        {
            StartCoroutine(IScenesAsync(scene, loadMode));
        }
        public void ScenesAsync(string scene)
        {
            StartCoroutine(IScenesAsync(scene));

        }
        public bool IsSceneDone()
        {
            return doneLoadingScene;
        }
        public int GetSceneLoadingProgres()
        {
            return progresLoadingScene;
        }
        public void UnLoadScenes(string scene)
        {
            // This starts the unload and returns at once without waiting for it to finish.
            SceneManager.UnloadSceneAsync(scene);
        }

        public string GetActiveSceneNames()
        {
            return SceneManager.GetActiveScene().name;
        }
        public int GetActiveSceneBuildIndexs()
        {
            return SceneManager.GetActiveScene().buildIndex;
        }
    }
}
