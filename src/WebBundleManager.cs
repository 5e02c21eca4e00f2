/*
 * Builds web download URLs for bundles listed for the current platform: a bundle named "ui"
 * becomes the server URL plus "ui.unity3d". An unknown bundle gives a warning and an empty string.
 */
using UnityEngine;

public class WebBundleManager : BundlesManager
{
    protected override string get_bundle_url(string bundle_name)
    {
        if(!BundlesList.bundles_info[platform].ContainsKey(bundle_name))
        {
            Debug.LogWarning("BundleList has no '" + bundle_name + "' bundle!");
            return string.Empty;
        }

        return bundle_server_url + bundle_name + ".unity3d";
    }
}
