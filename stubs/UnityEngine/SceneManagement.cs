// Stand-in for Unity's scene management. Scenes are registered by name, in build order, with a
// builder that makes their objects (AddScene is the stand-in's own API); a requested scene loads at
// the end of the frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static int activeIndex = -1;
        private static int pending = -1;
        private static AsyncOperation operation;

        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Request(scenes.FindIndex(s => s.Key == sceneName));
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = scenes[activeIndex].Key };
        }

        internal static AsyncOperation Request(int index)
        {
            pending = index;
            operation = new AsyncOperation();
            return operation;
        }

        // Every object not kept by DontDestroyOnLoad goes, the builder runs, then the new
        // objects wake with the builder's field values in place.
        internal static void LoadPending()
        {
            if (pending < 0)
            {
                return;
            }
            int index = pending;
            pending = -1;
            foreach (GameObject go in PlayerLoop.objects.ToArray())
            {
                if (go.transform.parent == null && !go.keep)
                {
                    PlayerLoop.DestroyNow(go);
                }
            }
            int first = PlayerLoop.objects.Count;
            PlayerLoop.building = true;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                PlayerLoop.building = false;
            }
            activeIndex = index;
            foreach (GameObject go in PlayerLoop.objects.Skip(first).Where(g => g.transform.parent == null).ToArray())
            {
                PlayerLoop.Enable(go);
            }
            operation.isDone = true;
            operation.progress = 1;
        }
    }
}
