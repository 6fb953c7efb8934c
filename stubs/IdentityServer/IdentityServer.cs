// Stand-in for the identity server: a small HTTP server on 127.0.0.1. POST /register takes a credential's text
// "telephone:pin"; a telephone of '+' and digits (spaces allowed) with a 4-digit PIN is registered and answered with
// a new token, UUID, application id, hex encryption key and this host's name; anything else gets Success false.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace IdentityServerStandIn
{
    public sealed class IdentityServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public IdentityServer(int port)
        {
            Address = $"http://127.0.0.1:{port}/api/";
            listener.Prefixes.Add(Address);
            listener.Start();
            Task.Run(Serve);
        }

        public string Address { get; }

        public static void Main(string[] args)
        {
            using (var server = new IdentityServer(args.Length > 0 ? int.Parse(args[0]) : 5080))
            {
                Console.WriteLine("Identity server stand-in at " + server.Address + " (Enter stops it)");
                Console.ReadLine();
            }
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    string body = await reader.ReadToEndAsync();
                    bool found = context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath.EndsWith("/register");
                    context.Response.StatusCode = found ? 200 : 404;
                    byte[] answer = Encoding.UTF8.GetBytes(found ? JsonConvert.SerializeObject(Register(body)) : "");
                    await context.Response.OutputStream.WriteAsync(answer, 0, answer.Length);
                    context.Response.Close();
                }
            }
        }

        static object Register(string credential)
        {
            string[] parts = credential.Split(':');
            bool valid = parts.Length == 2
                && parts[0].StartsWith("+") && parts[0].Length > 1 && parts[0].Substring(1).All(c => char.IsDigit(c) || c == ' ')
                && parts[1].Length == 4 && parts[1].All(char.IsDigit);
            if (!valid)
                return new { Success = false, StatusCode = 5 };
            return new
            {
                Success = true,
                Token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(24)),
                UuidFromHost = Guid.NewGuid().ToString("N"),
                ApplicationId = Guid.NewGuid().ToString(),
                EncryptionKey = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)),
                HostName = Dns.GetHostName(),
                StatusCode = 4
            };
        }

        public void Dispose() => listener.Close();
    }
}
