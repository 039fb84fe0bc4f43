using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Net;
using System.Collections.Generic;

using Newtonsoft.Json.Linq;

namespace BellaVio.Office
{
  /// <summary>
  /// Interface to Http
  /// </summary>
  class HttpWrapper
  {
    /// <summary>
    /// Post a form request
    /// </summary>
    /// <param name="url">URL</param>
    /// <param name="parameters">Parameters</param>
    /// <returns>The result if any, and if success or an error JSON message</returns>
    internal static string NewTokens(string url, IDictionary<string, string> parameters)
    {
      // This sets the protocol for the whole process, not just this request.
      ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

      // Keys and values are URL encoded, so '&', '=', '+' and other reserved characters reach the
      // server as they are.
      byte[] data = Encoding.UTF8.GetBytes(string.Join("&", parameters.Select(kvp => Uri.EscapeDataString(kvp.Key) + "=" + Uri.EscapeDataString(kvp.Value)).ToArray()));
      HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
      request.Method = "POST";
      request.ContentType = "application/x-www-form-urlencoded";
      request.ContentLength = data.Length;
      using (Stream stream = request.GetRequestStream())
      {
        stream.Write(data, 0, data.Length);
      }

      return Reply(request);
    }

    /// <summary>
    /// Get and convert a reply from the web
    /// </summary>
    /// <param name="request">HTTPWebRequest</param>
    /// <returns>The result if any, or an error JSON message</returns>
    internal static string Reply(HttpWebRequest request)
    {
      try
      {
        using (WebResponse webResponse = request.GetResponse())
        {
          using (Stream stream = webResponse.GetResponseStream())
          {
            using (StreamReader reader = new StreamReader(stream))
            {
              return reader.ReadToEnd();
            }
          }
        }
      }
      catch (WebException exc)
      {
        // Only JSON error bodies are inspected; any other failure goes up as the original
        // WebException, with its response closed so that its connection is released.
        if ((exc.Response == null) || ("application/json" != exc.Response.ContentType))
        {
          exc.Response?.Close();
          throw;
        }

        JToken jsonReply;
        try
        {
          using (Stream stream = exc.Response.GetResponseStream())
          {
            using (StreamReader reader = new StreamReader(stream))
            {
              jsonReply = JObject.Parse(reader.ReadToEnd());
            }
          }
        }
        catch (Exception)
        {
          // If the JSON body cannot be read, the original WebException is thrown rather than the
          // parse error.
          throw exc;
        }

        int status = Convert.ToInt32(jsonReply["status"]);
        // A nonzero "status" field becomes a readable error; a missing field converts to 0 and the
        // WebException is rethrown.
        if (0 != status)
        {
          string code = Convert.ToString(jsonReply["code"]);
          string message = Convert.ToString(jsonReply["message"]);
          throw new Exception(string.Format("Office 365 error: ({0}) {1}: {2}", status, code, message));
        }

        throw;
      }
    }
  }
}
