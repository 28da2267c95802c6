/*
 * Sends a string body as a UTF-8 JSON POST to a URL and returns the server's reply text through a
 * ref parameter. The bool result is true only when the response is read without an exception. On
 * failure the text is the error response's body when the server sent one, otherwise the exception
 * message.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace BrasaVik
{
    public class APIRequest
    {
        /// <summary>
        /// Every path that returns writes responseXML, including the false ones, so callers should
        /// read it whichever way the call goes.
        /// </summary>
        public bool callApi(string url, string requestXML, ref string responseXML)
        {
            try
            {
                // Request creation
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.Accept = "application/json";
                request.ProtocolVersion = HttpVersion.Version11;
                request.ContentType = "application/json";
                string postData = requestXML;
                // ContentLength must count bytes, not characters; for example, "é" is one char but
                // two UTF-8 bytes.
                byte[] data = Encoding.UTF8.GetBytes(postData);
                request.ContentLength = data.Length;
                // Timeout is in milliseconds, so 180000 allows three minutes.
                request.Timeout = 180000;

                using (var stream = request.GetRequestStream())
                {
                    if (stream == null)
                    {
                        return false;
                    }

                    stream.Write(data, 0, data.Length);
                    stream.Close();
                }

                // This inner try catches only HTTP-level errors, which may carry a response body;
                // failures while creating or writing the request fall to the outer catch.
                try
                {
                    // Response creation
                    HttpWebResponse objResponse = (HttpWebResponse)request.GetResponse();

                    // Response reading
                    StreamReader sResponse = new StreamReader(objResponse.GetResponseStream());

                    // Response Conversion to string
                    string strResult = sResponse.ReadToEnd();
                    objResponse.Close();

                    // Setting response in "responseXML" varible
                    responseXML = strResult;
                    return true;
                }
                catch (WebException e)
                {
                    // A status such as 404 or 500 raises a WebException with the response
                    // attached; a timeout or failed name lookup has no response, so the else
                    // branch falls back to the message.
                    HttpWebResponse response = e.Response as HttpWebResponse;
                    if (response != null)
                    {
                        using (StreamReader readStream = new StreamReader(response.GetResponseStream()))
                        {
                            string result = readStream.ReadToEnd();
                            responseXML = result;
                        }
                    }
                    else
                    {
                        responseXML = e.Message;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                responseXML = ex.Message;
                return false;
            }
        }
    }
}
