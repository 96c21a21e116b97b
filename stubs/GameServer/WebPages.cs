// Stand-in of the publisher's web pages: the service status, terms, notices and game option JSON, and the patch folder.
using System;
using LitJson;

namespace GameServer
{
    /// <summary>Answers the GET pages the client asks under its server URL, by the path's first segment.</summary>
    public class WebPages
    {
        readonly string baseUrl;
        readonly Patches patches = new Patches();
        readonly GameState state;

        public WebPages(string baseUrl, GameState state)
        {
            this.baseUrl = baseUrl;
            this.state = state;
        }

        public string Get(string path)
        {
            string page = path.Trim('/');
            if (page.StartsWith("gameOption.", StringComparison.Ordinal))
                return "{}";
            // patch/<patch root>/<file>: the patch root is the last segment of the status' ext.
            string[] parts = page.Split(new[] { '/' }, 3);
            if (parts.Length == 3 && parts[0] == "patch")
                return patches.Get(parts[2]);
            switch (page)
            {
                case "ServiceStatus":
                    // Code "0": open, with the web services' base URL and the patch folder.
                    return JsonMapper.ToJson(new { Code = "0", Url = baseUrl, Msg = string.Empty, ext = baseUrl + "patch/live" });
                case "Terms":
                    return JsonMapper.ToJson(new { Terms = baseUrl + "page/terms", Privacy = baseUrl + "page/privacy" });
                case "EventAndNotice":
                    // What the state keeps under EventAndNotice ({"Event": {"List": [{"URL", "Link"}]}, "Notice": {...}}), else no event and no notice.
                    JsonData kept = state.Get("EventAndNotice") as JsonData;
                    return kept != null ? kept.ToJson() : "{\"Event\":{\"List\":[]},\"Notice\":{\"List\":[]}}";
                case "PPI":
                case "PPIReward":
                    // Plain text: "0" is done (the client then sends it no more).
                    return "0";
                case "ExitPopup":
                    return JsonMapper.ToJson(new { ImageURL = string.Empty, PageURL = string.Empty, LinkURL = string.Empty });
            }
            return page.StartsWith("page/", StringComparison.Ordinal) ? "{}" : null;
        }
    }
}
