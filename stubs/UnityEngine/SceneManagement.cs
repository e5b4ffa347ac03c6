// A stand-in for the Unity engine, not Unity itself: a build list of scenes, each the code that creates its objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public readonly record struct Scene(string name, int buildIndex);

    public static class SceneManager
    {
        static readonly List<(string name, Action create)> scenes = new List<(string, Action)>();
        static int active = -1, next = -1;

        // Adds a scene to the end of the build list
        public static void Register(string name, Action create)
        {
            scenes.Add((name, create));
        }

        // The loaded scene
        public static Scene GetActiveScene()
        {
            // Before the first load this throws, unlike Unity, where a scene is always active.
            return new Scene(scenes[active].name, active);
        }

        // Loads the scene at that build index at the end of the frame
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Count)
            {
                Debug.Log("Scene " + sceneBuildIndex + " couldn't be loaded: it is not in the build list");
                return;
            }
            next = sceneBuildIndex;
        }

        // Loads the scene of that name at the end of the frame
        public static void LoadScene(string sceneName)
        {
            LoadScene(scenes.FindIndex(s => s.name == sceneName));
        }

        // Removes every object that was not kept and creates the asked-for scene's objects
        internal static void Load()
        {
            if (next < 0)
            {
                return;
            }
            Object.objects.Where(o => !o.kept).ToList().ForEach(o => o.Remove());
            active = next;
            next = -1;
            scenes[active].create();
        }

        // Forgets the build list
        internal static void Reset()
        {
            scenes.Clear();
            active = next = -1;
        }
    }
}
