// Stand-in for the game's login and game server (auth GET /login, game POST /login, probe GET /, and
// POST /request by msgId), on HttpListener at 127.0.0.1. It keeps what clients sent, per user: the action
// log (msg 21) is applied to the player's data, kept in UserData's JSON form, which msg 1 answers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using SimpleJson;

public class GameServer
{
    HttpListener listener;
    string storePath;
    JsonObject users = new JsonObject();

    // storePath (may be null) keeps the users across runs; auth and game login may use two ports.
    public GameServer(string storePath, params int[] ports)
    {
        this.storePath = storePath;
        if (storePath != null && File.Exists(storePath))
            users = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(File.ReadAllText(storePath));
        listener = new HttpListener();
        foreach (int port in ports)
        {
            string prefix = string.Format("http://127.0.0.1:{0}/", port);
            if (!listener.Prefixes.Contains(prefix)) listener.Prefixes.Add(prefix);
        }
    }

    public void Start()
    {
        listener.Start();
        listener.BeginGetContext(OnContext, null);
    }

    public void Stop()
    {
        listener.Close();
    }

    // Server side of a user: null when unknown.
    public JsonObject GetUser(string id)
    {
        lock (users) { return users.ContainsKey(id) ? (JsonObject)users[id] : null; }
    }

    void OnContext(IAsyncResult ar)
    {
        HttpListenerContext ctx;
        try { ctx = listener.EndGetContext(ar); listener.BeginGetContext(OnContext, null); }
        catch (Exception) { return; }
        string reply;
        lock (users)
        {
            try { reply = Handle(ctx.Request); Save(); }
            catch (Exception e) { reply = Reply(500).ToString(); Console.WriteLine("GameServer: " + e.Message); }
        }
        if (reply == null)
        {
            ctx.Response.StatusCode = 404;
            reply = "";
        }
        byte[] bytes = Encoding.UTF8.GetBytes(reply);
        ctx.Response.ContentType = "text/plain; charset=utf-8";
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        ctx.Response.Close();
    }

    void Save()
    {
        if (storePath != null) File.WriteAllText(storePath, users.ToString());
    }

    static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

    static JsonObject Reply(int code)
    {
        JsonObject r = new JsonObject();
        r["code"] = code;
        r["serverTime"] = Now();
        return r;
    }

    string Handle(HttpListenerRequest req)
    {
        string path = req.Url.AbsolutePath;
        if (req.HttpMethod == "GET" && path == "/") return "OK";
        if (req.HttpMethod == "GET" && path == "/login") return AuthLogin(req).ToString();
        if (req.HttpMethod != "POST") return null;
        NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd());
        if (path == "/login") return GameLogin(form).ToString();
        if (path == "/request") return Request(form).ToString();
        return null;
    }

    // Finds the user of this device or Facebook id, or makes one.
    JsonObject AuthLogin(HttpListenerRequest req)
    {
        JsonObject r = new JsonObject();
        string kind = req.Headers["facebook"] != null ? "facebook" : "device";
        string token = req.Headers[kind];
        if (string.IsNullOrEmpty(token))
        {
            r["status"] = "fail";
            return r;
        }
        JsonObject user = null;
        foreach (KeyValuePair<string, object> u in users)
        {
            JsonObject o = (JsonObject)u.Value;
            if (o.ContainsKey(kind) && (string)o[kind] == token) user = o;
        }
        if (user == null)
        {
            user = new JsonObject();
            user["id"] = (10000 + users.Count + 1).ToString();
            user[kind] = token;
            user["createTime"] = Now();
            user["msgKey"] = 0L;
            user["loginDays"] = new JsonArray();
            JsonObject player = new JsonObject();
            player["userId"] = user["id"];
            user["player"] = player;
            user["log"] = new JsonArray();
            users[(string)user["id"]] = user;
        }
        user["token"] = Guid.NewGuid().ToString("N");
        r["status"] = "ok";
        r["token"] = user["token"];
        r["id"] = user["id"];
        return r;
    }

    // The login of type 1 (device) or 2 (Facebook) holds when the token is that user's.
    JsonObject GameLogin(NameValueCollection form)
    {
        JsonObject user = GetUser(form["id"] ?? "");
        string kind = form["type"] == "2" ? "facebook" : "device";
        if (user == null || !user.ContainsKey(kind) || (string)user[kind] != form["token"])
            return Reply(500);
        user["sessionId"] = Guid.NewGuid().ToString("N");
        JsonObject r = Reply(200);
        r["sessionId"] = user["sessionId"];
        return r;
    }

    JsonObject Request(NameValueCollection form)
    {
        JsonObject user = null;
        foreach (KeyValuePair<string, object> u in users)
        {
            JsonObject o = (JsonObject)u.Value;
            if (o.ContainsKey("sessionId") && (string)o["sessionId"] == form["sessionId"]) user = o;
        }
        if (user == null) return Reply(500);
        int msgId = Convert.ToInt32(form["msgId"]);
        JsonObject data = form["data"] != null ? SimpleJson.SimpleJson.DeserializeObject<JsonObject>(form["data"]) : new JsonObject();
        JsonObject player = (JsonObject)user["player"];
        JsonObject r = Reply(200);
        switch (msgId)
        {
            case 1:
                r["player"] = player;
                r["msgKey"] = user["msgKey"];
                break;
            case 10:
                if (user.ContainsKey("cat")) Merge(r, (JsonObject)user["cat"]);
                break;
            case 21:
                IList ids = (IList)data["ids"];
                IList datas = (IList)data["data"];
                IList keys = (IList)data["keys"];
                for (int i = 0; i < ids.Count; i++)
                {
                    Apply(user, player, Convert.ToInt32(ids[i]), datas[i] as JsonObject);
                    user["msgKey"] = Math.Max(Convert.ToInt64(user["msgKey"]), Convert.ToInt64(keys[i]));
                }
                break;
            case 30:
            case 31:
            case 32:
                Leaderboard(user, msgId, r);
                break;
            case 33:
                string today = DateTime.UtcNow.ToString("yyyy-MM-dd");
                JsonArray days = (JsonArray)user["loginDays"];
                if (!days.Contains(today)) days.Add(today);
                r["loginDay"] = days.Count;
                r["today"] = today;
                r["DayOffset"] = (Now() - Convert.ToInt64(user["createTime"])) / 86400;
                break;
        }
        return r;
    }

    static void Merge(JsonObject target, JsonObject source)
    {
        foreach (KeyValuePair<string, object> kv in source) target[kv.Key] = kv.Value;
    }

    static JsonArray List(JsonObject player, string name)
    {
        if (!player.ContainsKey(name)) player[name] = new JsonArray();
        return (JsonArray)player[name];
    }

    static JsonObject Jigsaw(JsonObject player, int id)
    {
        JsonArray list = List(player, "ownedJigsaw");
        foreach (JsonObject j in list)
            if (Convert.ToInt32(j["IJigsawID"]) == id) return j;
        JsonObject n = new JsonObject();
        n["IJigsawID"] = id;
        list.Add(n);
        return n;
    }

    // One action of the log, by msgId, on the player's data (UserData's JSON names). Every action is
    // also kept in the user's log as sent.
    static void Apply(JsonObject user, JsonObject player, int msgId, JsonObject data)
    {
        JsonObject entry = new JsonObject();
        entry["id"] = msgId;
        entry["data"] = data;
        ((JsonArray)user["log"]).Add(entry);
        if (data == null) data = new JsonObject();
        switch (msgId)
        {
            case 2:
                JsonObject j = Jigsaw(player, Convert.ToInt32(data["id"]));
                if (data.ContainsKey("assembledID")) j["AssembledIDList"] = data["assembledID"];
                if (data.ContainsKey("finish") && Convert.ToInt32(data["finish"]) == 1) j["HasDoneOnce"] = true;
                break;
            case 4:
                Jigsaw(player, Convert.ToInt32(data["id"]))["HasDoneOnce"] = true;
                break;
            case 6:
                List(player, "ownedJigsawGroup").Add(data["id"]);
                break;
            case 12:
                if (Convert.ToInt32(data["type"]) == 3)
                {
                    JsonObject cat = new JsonObject();
                    cat["foodId"] = data["id"];
                    cat["time"] = data["time"];
                    user["cat"] = cat;
                }
                break;
            case 20:
                player["isFinishTutorial"] = 1;
                break;
            case 22:
                player["isFinishCatTutorial"] = data["value"];
                break;
            case 27:
                List(player, "ownedFurnitureList").Add(data["id"]);
                break;
            case 34:
                JsonObject g = new JsonObject();
                g["iDiamonGroupID"] = data["groupId"];
                List(player, "ownedDiamonGroup").Add(g);
                break;
        }
    }

    // Weekly rounds from the user's creation; the score is the hearts the server keeps for a player.
    void Leaderboard(JsonObject user, int msgId, JsonObject r)
    {
        long week = 7 * 86400;
        long created = Convert.ToInt64(user["createTime"]);
        long round = (Now() - created) / week;
        long claimed = user.ContainsKey("claimedRound") ? Convert.ToInt64(user["claimedRound"]) : 0;
        JsonArray board = new JsonArray();
        int range = 1;
        foreach (KeyValuePair<string, object> u in users)
        {
            JsonObject p = (JsonObject)((JsonObject)u.Value)["player"];
            JsonObject info = new JsonObject();
            info["id"] = u.Key;
            info["name"] = p.ContainsKey("name") ? p["name"] : u.Key;
            info["score"] = p.ContainsKey("heartCount") ? p["heartCount"] : 0L;
            info["up"] = 0;
            board.Add(info);
        }
        board.Sort(delegate(object a, object b) { return Convert.ToInt64(((JsonObject)b)["score"]).CompareTo(Convert.ToInt64(((JsonObject)a)["score"])); });
        for (int i = 0; i < board.Count; i++)
            if ((string)((JsonObject)board[i])["id"] == (string)user["id"]) range = i + 1;
        if (msgId == 31 && claimed < round)
        {
            user["claimedRound"] = round;
            claimed = round;
            r["ids"] = new JsonArray();
            r["counts"] = new JsonArray();
        }
        r["leaderboard"] = board;
        r["endTime"] = created + (claimed + 1) * week;
        r["stage"] = claimed + 1;
        r["finish"] = round > claimed ? 1 : 0;
        r["range"] = range;
    }
}
