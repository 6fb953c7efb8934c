/*
 * Finds the first embedded resource whose name ends in settings.json, parses it as a JSON object
 * and hands out named sections as already-completed tasks. Every getter re-reads and re-parses the
 * resource, so nothing is cached between calls.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;

public class SettingsProvider
{
    JObject GetResourceSettings()
    {
        Assembly currentAssembly = Assembly.GetExecutingAssembly();
        string[] resourceNames = currentAssembly.GetManifestResourceNames();
        // The match ignores case, and if several resources qualify, the first in manifest order
        // wins.
        string resourceName = resourceNames == null
            ? null
            : Enumerable.FirstOrDefault(resourceNames, (string fileName) => fileName.EndsWith("settings.json", System.StringComparison.OrdinalIgnoreCase));

        // If no resource name ends with settings.json, resourceName is null and
        // GetManifestResourceStream throws ArgumentNullException.
        using (Stream stream = currentAssembly.GetManifestResourceStream(resourceName))
        using (StreamReader reader = new StreamReader(stream))
        {
            return JObject.Parse(reader.ReadToEnd());
        }
    }

    public Task<JObject> GetCustomSettings()
    {
        // A missing custom_settings key yields a null section rather than an exception.
        return Task.FromResult(GetResourceSettings().Value<JObject>("custom_settings"));
    }

    public Task<JObject> GetSidemenuPagesVisibility()
    {
        return Task.FromResult(GetResourceSettings().Value<JObject>("sidemenu_pages_visibility"));
    }

    public Task<JObject> GetBottomTabsVisibility()
    {
        return Task.FromResult(GetResourceSettings().Value<JObject>("bottom_tabs_visibility"));
    }
}
