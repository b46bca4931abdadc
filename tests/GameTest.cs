using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// the engine stand-in is one world: each test starts the server stand-in on a free loopback port,
// clears PlayerPrefs and the game's statics, then starts the example as its Main does
public abstract class GameTest : IDisposable
{
    WebApplication server;
    string url;
    protected readonly StringWriter log = new StringWriter();

    protected void Start(params string[] args)
    {
        var port = new TcpListener(IPAddress.Loopback, 0);
        port.Start();
        url = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port;
        port.Stop();
        server = GameServer.Start(url, args.Append("--Logging:LogLevel:Default=Warning").ToArray());
        HttpClient.DefaultProxy = new WebProxy(url);
        File.Delete("playerprefs.txt");
        CsStartGM._isOpenNotice = true;
        CsPlayer._playerNum = 6;
        CsPlayer._playerHP = 100;
        CsGM._typeSelect = 1;
        CsPlayer._isBossAtteckBullet = CsPlayer._isBossAtteckBullet2 = false;
        Time.timeScale = 1f;
        Console.SetOut(log);
        Example.Setup(args.Concat(new[] { "--seed", "1" }).ToArray());
    }

    protected void StopServer() => server.StopAsync().Wait();
    public void Dispose() => server.DisposeAsync().AsTask().Wait();

    protected string Post(string page, string form) => new HttpClient().PostAsync(url + "/games/" + page,
        new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result;

    protected static void Run(params string[] lines) { foreach (var l in lines) Example.Run(l); }
    protected static string Show() => Example.Run("show");
    protected string Last() => log.ToString().Trim().Split('\n').Last();
    protected static GameObject Obj(string name) => GameObject.Find(name);
    protected static string Text(string name) => Obj(name).GetComponent<UILabel>().text;
    protected static string[] Labels(string name) => UnityEngine.Object.FindObjectsOfType(typeof(UILabel))
        .Cast<UILabel>().Where(l => l.name == name).Select(l => l.text).ToArray();

    // runs frames until an object with the tag is within the player's reach (at most 15 s)
    protected static GameObject Reach(string tag)
    {
        Func<GameObject> find = () => GameObject.FindGameObjectsWithTag(tag).FirstOrDefault(g => g.transform.position.x * 360 is > -350 and < 0);
        for (int i = 0; i < 300 && find() == null; i++) Run("wait 0.05");
        return find();
    }

    // the player moved onto the target; the next frame checks the overlap
    protected static void Hit(GameObject target)
    {
        Obj("Player").transform.position = target.transform.position;
        Run("wait 0.02");
    }
}
