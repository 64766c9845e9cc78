// Stands in for Unity's UnityEngine.Networking: UnityWebRequest.Get does a real HTTP GET.
using System;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly string url;
        long responseCode;
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => responseCode >= 400;

        UnityWebRequest(string url) { this.url = url; }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        /// <summary>The operation is done once the response has come. Started in the frame loop, the
        /// code after the await resumes there (the player's SynchronizationContext).</summary>
        public AsyncOperation SendWebRequest()
        {
            var op = new AsyncOperation();
            Run(op);
            return op;
        }

        async void Run(AsyncOperation op)
        {
            try
            {
                using var response = await client.GetAsync(url);
                responseCode = (long)response.StatusCode;
                downloadHandler.text = await response.Content.ReadAsStringAsync();
                if (isHttpError) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e.Message;
            }
            op.Finish();
        }

        public void Dispose() { }
    }

    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }
}
