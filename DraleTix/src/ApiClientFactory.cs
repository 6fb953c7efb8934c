using System.Threading.Tasks;

public class ApiClientFactory
{
    IApiClient _setting;

    /// <summary>
    /// A new client replaces _setting on every call.
    /// </summary>
    public async Task<IApiClient> CreateClientAsync()
    {
        _setting = new ApiClient("https://service.example/api/");
        return await Task.FromResult(_setting);
    }
}
