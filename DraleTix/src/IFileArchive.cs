/// <summary>
/// Archive contract whose OpenStream returns a stream factory per name rather than an open stream.
/// </summary>
public interface IFileArchive
{
    byte[] ReadBytes();
    void Commit();
    bool IsOpen();
    bool IsEmpty();
    bool IsLocked();
    System.Func<System.IO.Stream> OpenStream(string name);
    void Rewind();
    bool IsReadOnly();
}
