// Stand-in for Unity's SceneManager: the host registers how each scene is built; loading destroys
// the scene's objects and builds the registered one again. Unity is not rebuilt.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        public static void Register(int buildIndex, Action build) => scenes[buildIndex] = build;

        public static void LoadScene(int buildIndex) => Engine.Load(scenes[buildIndex]);

        /// <summary>The scene switches at the end of the frame in which allowSceneActivation is set.</summary>
        public static AsyncOperation LoadSceneAsync(int buildIndex) => Engine.loading = new AsyncOperation { buildIndex = buildIndex };
    }
}
