/*
 * Fetches an A/B-test result for one user from a remote HTTP service and returns the raw response
 * text. SetUID stores the user ID in a static field, and GetABTestResult sends that field as the
 * userid header, so SetUID must be called before Load. The API key goes in the query string, and
 * the game ID is appended to the base URL. DoGET performs the blocking request with WebClient and
 * returns either the response body or an error body.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using UnityEngine;

/// <summary>
/// 라이브라 서버에서 get 정보 받아오기
/// </summary>
public class LibraManager : MonoBehaviour
{
    private const String devApiKey = "YOUR_DEV_API_KEY";
    private const String realApiKey = "YOUR_API_KEY";  //운영서버 api키

    #region SingleTone
    /// <summary>
    /// Instance fills this field with a component on a new GameObject the first time it is read.
    /// </summary>
    static LibraManager m_instance;
    /// <summary>
    /// Holds the last response, which Load returns right after the request. It is null when the
    /// request failed without a response body.
    /// </summary>
    private string m_result = string.Empty;
    private String GameId = "12"; 
    #endregion

    public LibraManager()
    {
    }

    static String API_KEY = realApiKey; //운영서버 적용
    static string m_UID = string.Empty;

    public static LibraManager Instance
    {
        get
        {
            if (null == m_instance)
            {
                m_instance = new GameObject("LibraManager").AddComponent<LibraManager>();
            }

            return m_instance;
        }
    }


    public void SetUID(String uid)
    {
        m_UID = uid;
    }

    
    /// <summary>
    /// serverParameter가 담아올때도 있고 없을때도 있음, 
    /// 라이브라 제어 없을 경우에는 {"userid":"0001","apikey":"12abc", } 식으로 들올옴 
    /// {}는 틀림
    /// 라이브라 제어 하고있는 경우에는 {"userid":"0001","apikey":"12abc", "serverParameter":{"voucher_index_group":""}}
    /// 식으로 들어옴
    /// </summary>
    /// <returns></returns>
    public string Load()
    {
        GetABTestResult();
        return m_result;
    }

    private void GetABTestResult()
    {
       var queryParam = new System.Collections.Specialized.NameValueCollection();
       queryParam.Add("apikey", API_KEY);
       var reqHeader = new System.Collections.Specialized.NameValueCollection();
       reqHeader.Add("userid", m_UID);

        // When the LIBRA_URL environment variable is set, it replaces the default base. GameId is
        // appended directly, so the base must end with a slash.
        string url = (Environment.GetEnvironmentVariable("LIBRA_URL") ?? "http://abtest.example:8080/") + GameId;
        m_result = DoGET(url, queryParam, reqHeader);
    }

    // Http Request

    private string DoGET(string URL, System.Collections.Specialized.NameValueCollection QueryStringParameters = null, System.Collections.Specialized.NameValueCollection RequestHeaders = null)
    {

        string StringResponse = null;

        // The request runs synchronously on the caller's thread, so a call from Unity's main
        // thread blocks the frame until the server answers.
        using (System.Net.WebClient Client = new System.Net.WebClient())
        {
            try
            {
                //Request Headers:
                if (RequestHeaders != null && RequestHeaders.Count > 0)
                {
                    foreach (string header in RequestHeaders.AllKeys)
                    {
                        Client.Headers.Add(header, RequestHeaders[header]);
                    }
                }

                //Query String
                if (QueryStringParameters != null && QueryStringParameters.Count > 0)
                {
                    foreach (string header in QueryStringParameters.AllKeys)
                    {
                        Client.QueryString.Add(header, QueryStringParameters[header]);
                    }
                }

                // The body is decoded as UTF-8 whatever charset the server declares, while the
                // error path below uses StreamReader's default encoding.
                byte[] bytes = Client.DownloadData(URL);
                StringResponse = Encoding.UTF8.GetString(bytes);
            }
            catch (WebException WebException)
            {
                if (WebException.Response != null)
                {
                    Stream Response = WebException.Response.GetResponseStream();

                    if (Response != null)
                    {
                        using (StreamReader Reader = new StreamReader(Response))
                        {
                            StringResponse = Reader.ReadToEnd();
                        }
                    }
                }
            }
        }
        return StringResponse;
    }

}
