// Stand-in of the publisher's web pages: the service status, terms, notices and game option JSON.
using System;
using LitJson;

namespace GameServer
{
    /// <summary>Answers the GET pages the client asks under its server URL, by the path's first segment.</summary>
    public class WebPages
    {
        readonly string baseUrl;

        public WebPages(string baseUrl)
        {
            this.baseUrl = baseUrl;
        }

        public string Get(string path)
        {
            string page = path.Trim('/');
            if (page.StartsWith("gameOption.", StringComparison.Ordinal))
                return "{}";
            switch (page)
            {
                case "ServiceStatus":
                    // Code "0": open, with the web services' base URL and the patch folder.
                    return JsonMapper.ToJson(new { Code = "0", Url = baseUrl, Msg = string.Empty, ext = baseUrl + "patch/live" });
                case "Terms":
                    return JsonMapper.ToJson(new { Terms = baseUrl + "page/terms", Privacy = baseUrl + "page/privacy" });
                case "EventAndNotice":
                    return "{\"Event\":{\"List\":[]},\"Notice\":{\"List\":[]}}";
                case "ExitPopup":
                    return JsonMapper.ToJson(new { ImageURL = string.Empty, PageURL = string.Empty, LinkURL = string.Empty });
            }
            return page.StartsWith("page/", StringComparison.Ordinal) ? "{}" : null;
        }
    }
}
