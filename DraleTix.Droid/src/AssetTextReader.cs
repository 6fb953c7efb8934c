/*
 * Reads a bundled Android asset entirely as text through the Forms context and returns it in an
 * already completed task.
 */
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

public class AssetTextReader : AssetReaderBase
{
    [System.Obsolete]
    public Task<string> ReadAssetAsync(string path)
    {
        string content;
        using (StreamReader sr = new StreamReader(Forms.Context.Assets.Open(path)))
        {
            content = sr.ReadToEnd();
        }
        return Task.FromResult(content);
    }
}
