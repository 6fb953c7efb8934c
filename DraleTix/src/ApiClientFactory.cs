using System.Threading.Tasks;

public class ApiClientFactory
{
    IApiClient _client;

    /// <summary>
    /// A new client replaces _client on every call.
    /// </summary>
    public async Task<IApiClient> CreateClientAsync()
    {
        _client = new ApiClient("https://service.example/api/");
        return await Task.FromResult(_client);
    }
}
