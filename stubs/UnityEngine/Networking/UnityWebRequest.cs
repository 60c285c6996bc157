// Stand-in for Unity's UnityWebRequest (Get, Post with a WWWForm, headers, timeout), doing real HTTP with
// HttpClient. SendWebRequest starts the request; a coroutine yields its operation until isDone.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
        public byte[] data { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task task;
        public override bool isDone { get { return task.IsCompleted; } }
    }

    public class UnityWebRequest
    {
        static readonly HttpClient s_client = new HttpClient(new SocketsHttpHandler { UseProxy = false }) { Timeout = Timeout.InfiniteTimeSpan };

        public string url;
        public string method;
        public int timeout;
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get { return responseCode >= 400; } }
        public DownloadHandler downloadHandler = new DownloadHandler();
        Dictionary<string, string> headers = new Dictionary<string, string>();
        WWWForm form;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET"); }
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            UnityWebRequest r = new UnityWebRequest(uri, "POST");
            r.form = formData;
            return r;
        }

        public void SetRequestHeader(string name, string value) { headers[name] = value; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
            op.task = Send();
            return op;
        }

        async Task Send()
        {
            HttpRequestMessage msg = new HttpRequestMessage(new HttpMethod(method), url);
            foreach (KeyValuePair<string, string> h in headers) msg.Headers.TryAddWithoutValidation(h.Key, h.Value);
            if (form != null) msg.Content = new FormUrlEncodedContent(form.fields);
            CancellationTokenSource cts = timeout > 0 ? new CancellationTokenSource(timeout * 1000) : new CancellationTokenSource();
            try
            {
                HttpResponseMessage res = await s_client.SendAsync(msg, cts.Token).ConfigureAwait(false);
                responseCode = (long)res.StatusCode;
                downloadHandler.data = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                downloadHandler.text = await res.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (isHttpError) error = "HTTP/1.1 " + responseCode + " " + res.ReasonPhrase;
            }
            catch (Exception e)
            {
                isNetworkError = true;
                // A timeout reads "Request timeout" as in Unity, but other failures carry the .NET
                // exception's message rather than Unity's own error text.
                error = e is OperationCanceledException ? "Request timeout" : e.Message;
            }
        }
    }
}
