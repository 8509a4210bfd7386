/*
 * Drives the order entry page over HTTP for tests, keeping cookies and sending basic credentials
 * with every request. Open and Post each send a request and pass the response to Read, which
 * stores the status and body. Post rebuilds the form from the stored Html, so an Open must come
 * first. Text and Shows search that same Html by id with regular expressions.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace LBS.Tests
{
    /// <summary>A browser on the started site (http://127.0.0.1:8080): signs in, opens the order entry page and posts its form back.</summary>
    public class SiteClient
    {
        public const string Phone = "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) AppleWebKit/605.1.15 Mobile/15E148";
        public const string Tablet = "Mozilla/5.0 (iPad; CPU OS 17_0 like Mac OS X) AppleWebKit/605.1.15 Safari/604.1";
        public const string PageUrl = "http://127.0.0.1:8080/LBS/OrderEntryM.aspx";
        private readonly HttpClient objClient;

        public string Html { get; private set; }
        public HttpStatusCode Status { get; private set; }

        public SiteClient(string strUser, string strPassword, string strUserAgent = Phone)
        {
            // The cookie container replays cookies the site sets, so session state carries from
            // Open into later posts on this instance.
            objClient = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
            objClient.DefaultRequestHeaders.Add("User-Agent", strUserAgent);
            // Default headers go on every request, so credentials are sent up front rather than
            // after a challenge.
            objClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(Encoding.UTF8.GetBytes(strUser + ":" + strPassword)));
        }

        public SiteClient Open(string strQuery = "")
        {
            // The query is appended as it stands, so it must bring its own leading "?", as in
            // "?id=5".
            return Read(objClient.GetAsync(PageUrl + strQuery).Result);
        }

        /// <summary>Posts the form as a browser does (enabled fields, selected options), with the given fields changed; "name=" alone clicks a button.</summary>
        public SiteClient Post(params string[] arrFields)
        {
            Dictionary<string, string> dicForm = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input ([^>]*)>"))
            {
                string strAttrs = m.Groups[1].Value;
                // Buttons are left out, as a browser sends only the one clicked; a test names it
                // in arrFields.
                if (strAttrs.Contains("disabled=") || Regex.IsMatch(strAttrs, "type=\"(submit|button)\""))
                    continue;
                dicForm[Attr(strAttrs, "name")] = HttpUtility.HtmlDecode(Attr(strAttrs, "value"));
            }
            foreach (Match m in Regex.Matches(Html, "<select ([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                if (m.Groups[1].Value.Contains("disabled="))
                    continue;
                // If no option is marked selected, the first option is posted, matching a
                // browser's default.
                Match mOption = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!mOption.Success)
                    mOption = Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\"");
                dicForm[Attr(m.Groups[1].Value, "name")] = HttpUtility.HtmlDecode(mOption.Groups[1].Value);
            }
            foreach (string strField in arrFields)
            {
                // Splits on the first '=', so "txtNote=a=b" sets txtNote to "a=b"; a field without
                // '=' makes Substring throw.
                int intPos = strField.IndexOf('=');
                dicForm[strField.Substring(0, intPos)] = strField.Substring(intPos + 1);
            }
            return Read(objClient.PostAsync(PageUrl, new FormUrlEncodedContent(dicForm)).Result);
        }

        private static string Attr(string strAttrs, string strName)
        {
            // Returns an empty string when the attribute is absent; the leading \b keeps "value"
            // from matching inside a longer attribute name.
            return Regex.Match(strAttrs, "\\b" + strName + "=\"([^\"]*)\"").Groups[1].Value;
        }

        private SiteClient Read(HttpResponseMessage objResponse)
        {
            Status = objResponse.StatusCode;
            Html = objResponse.Content.ReadAsStringAsync().Result;
            return this;
        }

        /// <summary>The text of the element with this id (a label's text, a text box's value).</summary>
        public string Text(string strId)
        {
            // Text boxes are tried first because their text is in the value attribute; otherwise
            // the text up to the next tag is taken.
            Match mInput = Regex.Match(Html, "<input ([^>]*id=\"" + strId + "\"[^>]*)>");
            if (mInput.Success)
                return Attr(mInput.Groups[1].Value, "value");
            return HttpUtility.HtmlDecode(Regex.Match(Html, "id=\"" + strId + "\"[^>]*>([^<]*)<").Groups[1].Value.Trim());
        }

        public bool Shows(string strId)
        {
            // True when the id appears anywhere in the markup, whether or not it is visible.
            return Regex.IsMatch(Html, "id=\"" + strId + "\"");
        }
    }
}
