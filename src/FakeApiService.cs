/*
 * Reads and changes a running fake API service's configuration over HTTP. Each public member
 * builds a path under the base URI and passes it to one helper, which sends a bodiless request and
 * returns the reply text.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;

namespace FakeApiServiceManager
{
    public class FakeApiService
    {
      private readonly string _fakeApiServiceUri;
      public FakeApiService(string fakeApiServiceUri)
      {
        _fakeApiServiceUri = fakeApiServiceUri;
      }

      /// <summary>
      /// Gets current configuration from FakeApiService
      /// </summary>
      public ConfigModel Config => 
        JsonConvert.DeserializeObject<ConfigModel>(SendRequest("config", "GET"));

      /// <summary>
      /// Change current configuration
      /// </summary>
      /// <param name="configName">Name of configuration</param>
      /// <param name="jsonDir">Directory for saved jsons</param>
      public void ChangeConfig(string configName, string jsonDir)
      {
        // Both values are URL-encoded so that spaces or ampersands in a name or path cannot break
        // the query string.
        var query = $"config/Change?name={System.Web.HttpUtility.UrlEncode(configName)}&jsonDir={System.Web.HttpUtility.UrlEncode(jsonDir)}";
        SendRequest(query, "POST");
      }

      private string SendRequest(string relativeUri, string method)
      {
        var req = (HttpWebRequest)WebRequest.Create(new Uri($"{_fakeApiServiceUri}/{relativeUri}"));
        req.Method = method;
        // No body is ever written, even for POST, so the length is declared as zero.
        req.ContentLength = 0;
        // GetResponse throws WebException on error status codes, so failures reach the caller
        // instead of returning text.
        using (var response = (HttpWebResponse)req.GetResponse())
        using (var reader = new StreamReader(response.GetResponseStream()))
          return reader.ReadToEnd();
      }
    }
}
