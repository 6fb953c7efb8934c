/// <summary>
/// Password storage contract with read, save and clear calls, all synchronous.
/// </summary>
public interface IPasswordStore
{
    string ReadPassword();
    void SavePassword(string password);
    void ClearPassword();
}
