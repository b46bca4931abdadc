// Stand-in for the game's web server: answers the scripts' /games/NAME.asp requests with
// {"UserInfo":[...]}, keeping members, scores, play times and event entries in memory.
// Settings: GameVersion (default 1_012), Notice (none by default).

GameServer.Start(null, args).WaitForShutdown();

public static class GameServer
{
    // builds and starts the server; url null means --urls decides
    public static WebApplication Start(string url, params string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        if (url != null) builder.WebHost.UseUrls(url);
        var app = builder.Build();
        string version = app.Configuration["GameVersion"] ?? "1_012", notice = app.Configuration["Notice"];
        var members = new List<(string name, string id)>();
        var scores = new List<(string id, int score)>();
        var starts = new Dictionary<int, DateTime>();
        var ends = new Dictionary<int, DateTime>();
        var entries = new List<(string name, string phone, string id)>();

        app.Map("/games/{page}", async (HttpContext ctx, string page) =>
        {
            var form = ctx.Request.HasFormContentType ? await ctx.Request.ReadFormAsync() : FormCollection.Empty;
            string F(string key) => form[key].ToString();
            static Dictionary<string, object> Row(string key, object value) => new() { [key] = value };
            var rows = new List<Dictionary<string, object>>();
            lock (members)
            {
                switch (page)
                {
                    case "gameversioncheck.asp": rows.Add(Row("gvi_version", version)); break;
                    case "gamenoticeselect.asp": if (!string.IsNullOrEmpty(notice)) rows.Add(Row("gn_contents", notice)); break;
                    case "gamestarttimeinsert.asp":
                        int num = starts.Count + 1;
                        starts[num] = DateTime.Now;
                        rows.Add(Row("gti_num", num));
                        break;
                    case "gameendtimeupdate.asp": ends[int.Parse(F("gti_num"))] = DateTime.Now; break;
                    case "memberusernamesearch.asp": rows.Add(Row("memberCnt", members.Count(m => m.name == F("userName")))); break;
                    case "memberinsert.asp": members.Add((F("userName"), F("userID"))); break;
                    case "gamescoreinsert.asp": scores.Add((F("userID"), Score(F("userScore")))); break;
                    case "gameinfomygrade.asp": rows.Add(Row("mygrade", 1 + scores.Count(s => s.score > Score(F("userScore"))))); break;
                    case "gameinfoselect.asp":
                        foreach (var s in scores.OrderByDescending(s => s.score).Take(100))
                            rows.Add(new() { ["mi_name"] = members.FirstOrDefault(m => m.id == s.id).name, ["gi_score"] = s.score });
                        break;
                    case "memberuseridsearch.asp": rows.Add(Row("identyCnt", entries.Count(e => e.id == F("userID")))); break;
                    case "memberuserphonesearch.asp": rows.Add(Row("phoneCnt", entries.Count(e => e.phone == F("userPhone")))); break;
                    case "membereventinfoinsert.asp": entries.Add((F("userName"), F("userPhone"), F("userID"))); break;
                    default: return Results.NotFound();
                }
            }
            return Results.Json(new Dictionary<string, object> { ["UserInfo"] = rows });
        });
        app.Start();
        return app;
    }

    // the score comes as the label shows it: "12,345"
    static int Score(string text) => int.Parse(text.Replace(",", ""));
}
