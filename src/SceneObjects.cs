using UnityEngine;

namespace Beldero.Utils
{
    /// <summary>
    /// Scene objects.
    /// </summary>
    public static class SceneObjects
    {
        /// <summary>
        /// First component of type T among the scene's objects, or null.
        /// </summary>
        /// <param name="includeInactive">Also search objects that are not active.</param>
        /// <param name="logIfMissing">Log when the scene holds no such component.</param>
        public static T FirstComponent<T>(bool includeInactive, bool logIfMissing) where T : Component
        {
            var components = Object.FindObjectsOfType<T>(includeInactive);
            if (components.Length > 0)
            {
                return components[0];
            }

            if (logIfMissing)
            {
                Debug.Log("SceneObjects: no " + typeof(T).Name + " in the scene");
            }

            return null;
        }
    }
}
