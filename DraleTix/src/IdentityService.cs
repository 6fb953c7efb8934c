using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

public interface IIdentityService
{
    Task<SessionInfo> Register(PhoneCredential credential);
}

/// <summary>
/// Registers a phone with the identity API; an unreachable API reads as a failed registration.
/// </summary>
public class IdentityService : IIdentityService
{
    public async Task<SessionInfo> Register(PhoneCredential credential)
    {
        IApiClient client = await new ApiClientFactory().CreateClientAsync();
        try
        {
            return await client.PostAsync<SessionInfo>("register", credential.ToString());
        }
        catch (HttpRequestException)
        {
            return new SessionInfo { StatusCode = ProcessState.Failed };
        }
    }
}

public interface IApiClient
{
    Task<T> PostAsync<T>(string path, string content);
}

public class ApiClient : IApiClient
{
    /// <summary>
    /// The environment variable that points the app at an identity server on this machine.
    /// </summary>
    public const string AddressSetting = "DRALETIX_API_ADDRESS";

    private readonly HttpClient http;

    public ApiClient(string baseAddress)
    {
        http = new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable(AddressSetting) ?? baseAddress) };
    }

    public async Task<T> PostAsync<T>(string path, string content)
    {
        using (HttpResponseMessage response = await http.PostAsync(path, new StringContent(content, Encoding.UTF8, "text/plain")))
        {
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }
    }
}
