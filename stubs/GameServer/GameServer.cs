// The game's server stand-in: answers the game's commands on localhost from the files in its data folder.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServerStub
{
    public class GameServer
    {
        public bool AcceptReceipts;
        private readonly HttpListener mListener = new HttpListener();
        private readonly string mDataDir;
        private JObject mRecords;
        private Thread mThread;
        private int mStatus;
        private volatile bool mStopped;

        public GameServer(int port, string dataDir)
        {
            mDataDir = dataDir;
            mListener.Prefixes.Add("http://localhost:" + port + "/");
        }

        public void Start()
        {
            string path = Path.Combine(mDataDir, "records.json");
            mRecords = File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
            mListener.Start();
            mThread = new Thread(serve) { IsBackground = true };
            mThread.Start();
        }

        public void Stop()
        {
            mStopped = true;
            mListener.Close();
            mThread.Join();
        }

        private void serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = mListener.GetContext();
                }
                catch (Exception) when (mStopped)
                {
                    return;
                }
                mStatus = 200;
                byte[] body;
                try
                {
                    string command = context.Request.Url.AbsolutePath.Substring(1);
                    string video = Path.Combine(mDataDir, "video", Path.GetFileName(command));
                    body = command.StartsWith("video/") && File.Exists(video) ? File.ReadAllBytes(video) : Encoding.UTF8.GetBytes(
                        answer(command, HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd())));
                }
                catch (Exception e)
                {
                    body = Encoding.UTF8.GetBytes(refuse(500, e.Message));
                }
                try
                {
                    context.Response.StatusCode = mStatus;
                    context.Response.ContentType = "text/plain; charset=utf-8";
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body);
                    context.Response.Close();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
                {
                }
            }
        }

        private string answer(string command, NameValueCollection form)
        {
            JObject player = command == "gamerecord" || command.StartsWith("buy") ? record(form["OpenID"]) : null;
            switch (command)
            {
                case "dataversion":
                    return new JArray(readJson("versions.json").Properties()
                        .Select(p => new JObject { ["FileName"] = p.Name, ["Version"] = p.Value })).ToString(Formatting.None);
                case "datafile":
                    return readJson("versions.json").ContainsKey(form["FileName"] ?? "")
                        ? File.ReadAllText(Path.Combine(mDataDir, form["FileName"] + ".json")) : refuse(404, "No such file.");
                case "gamerecord":
                    return send(player);
                case "buystage":
                    JToken stage = table("Stage").First(s => (string)s["ID"] == form["StageID"]);
                    string coin = form["Kind"] == "1" ? "Gold" : "Silver";
                    if (player["Stages"][form["StageID"]] != null)
                    {
                        return send(player);
                    }
                    int price = (int?)stage[coin] ?? 0;
                    if (price == 0)
                    {
                        return refuse(400, "Not sold for " + coin + ".");
                    }
                    if ((int)player[coin] < price)
                    {
                        return refuse(400, "Not enough coins.");
                    }
                    player[coin] = (int)player[coin] - price;
                    return open(player, new[] { (int)stage["ID"] });
                case "buyproduct":
                    if (!AcceptReceipts)
                    {
                        return refuse(400, "Receipt refused.");
                    }
                    JToken shop = table("Shop").First(s => (string)s["ID"] == form["ShopID"]);
                    int unlock = (int)shop["UnlockStage"];
                    return open(player, shop["UnlockMultiStage"].HasValues ? shop["UnlockMultiStage"].Values<int>()
                        : unlock == 99 ? table("Stage").Where(s => (int)s["Kind"] == 1).Select(s => (int)s["ID"]) : new[] { unlock });
                case "followwechat":
                    return refuse(400, "Key error.");
                case "logevent":
                    File.AppendAllText(Path.Combine(mDataDir, "events.log"), string.Join("\t", DateTime.Now.ToString("s"),
                        form["OpenID"], form["Type"], form["Value"], form["Extra"]) + "\n");
                    return "OK";
            }
            return refuse(404, "Not found.");
        }

        private string refuse(int status, string text)
        {
            mStatus = status;
            return text;
        }

        private JObject record(string openID)
        {
            if (mRecords[openID] == null)
            {
                JObject settings = readJson("settings.json");
                mRecords[openID] = new JObject
                {
                    ["Stages"] = new JObject(),
                    ["Videos"] = new JObject(),
                    ["Gold"] = settings["StartGold"],
                    ["Silver"] = settings["StartSilver"],
                    ["AddSilver"] = settings["StartSilver"],
                    ["Notice"] = new JObject { ["Text"] = settings["Notice"] }
                };
            }
            return (JObject)mRecords[openID];
        }

        private string open(JObject player, IEnumerable<int> stageIDs)
        {
            foreach (int id in stageIDs)
            {
                player["Stages"][id.ToString()] = new JObject { ["Open"] = true };
            }
            return send(player);
        }

        private string send(JObject player)
        {
            string text = player.ToString(Formatting.None);
            player["AddSilver"] = 0;
            File.WriteAllText(Path.Combine(mDataDir, "records.json"), mRecords.ToString());
            return text;
        }

        private JObject readJson(string name)
        {
            return JObject.Parse(File.ReadAllText(Path.Combine(mDataDir, name)));
        }

        private JArray table(string name)
        {
            return JArray.Parse(File.ReadAllText(Path.Combine(mDataDir, name + ".json")));
        }
    }
}
