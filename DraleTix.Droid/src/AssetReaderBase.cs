/// <summary>
/// The base of the asset readers; it adds nothing of its own.
/// </summary>
public abstract class AssetReaderBase
{
}
