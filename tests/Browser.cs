/*
 * Each Get or Click ends in Show, which stores the path and markup of the page finally reached.
 * Click posts back to that stored path, using the hidden fields scraped from that markup plus the
 * named controls, so a Get must come before the first Click.
 */
using System.Net;
using System.Text.RegularExpressions;

// Uses the running site as a browser does: cookies kept, redirects followed, a click posts the form back.
public class Browser
{
    readonly HttpClient http = new(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri("http://127.0.0.1:8080/")
    };
    public string Url = "", Html = "";

    public void Get(string page) => Show(http.GetAsync(page).Result);

    public void Click(string button, params (string Name, string Value)[] fields)
    {
        // The pattern only matches hidden inputs whose attributes come in the order type, name,
        // id, value. The values are HTML-decoded because the markup carries them encoded.
        var form = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        foreach (var (name, value) in fields.Append((button, "x")))
            form["ctl00$MainContent$" + name] = value;
        Show(http.PostAsync(Url, new FormUrlEncodedContent(form)).Result);
    }

    void Show(HttpResponseMessage response)
    {
        // After redirects, the response's request message is the last one sent, so Url is the page
        // landed on, without any query string.
        Url = response.RequestMessage.RequestUri.AbsolutePath;
        Html = response.Content.ReadAsStringAsync().Result;
    }
}
