/*
 * Loads a ScriptableObject of type T from Resources by resourceName, creating a fresh in-memory
 * instance when nothing of that type is found.
 */
using UnityEngine;

public static class AdNetworkSettingsHelper
{
    public static T GetResourceInstance<T>(string settingsPathExceptFinalFolder, string settingsFinalFolder, string resourceName, string extension) where T : ScriptableObject
    {
        T resource = Resources.Load(resourceName) as T;
        if (resource == null)
        {
            resource = ScriptableObject.CreateInstance<T>();
        }

        return resource;
    }
}
