// A stand-in for Deal For Speed's online server, kept in memory: the high-score board's scores, the game's own
// score uploads, device registrations and the promo ad feed. It listens on this machine only and answers for any
// host, as a proxy does, so the game reaches it with http_proxy=http://127.0.0.1:PORT.
// Usage: ScoreServer PORT [SECRET_KEY]   (the key that the score hashes are checked with; the game's by default)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class ScoreServer
{
	static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg==");
	public static int Devices;
	public static List<(string name, int score)> Uploads = new List<(string name, int score)>();

	public static void Main(string[] args)
	{
		Start(int.Parse(args[0]), args.Length > 1 ? args[1] : "YOUR_SECRET_KEY").WaitForShutdown();
	}

	public static WebApplication Start(int port, string secretKey)
	{
		var scores = new List<(string level, string name, int score, DateTime time)>();
		Devices = 0;
		Uploads.Clear();
		WebApplicationBuilder builder = WebApplication.CreateBuilder();
		builder.Logging.ClearProviders();
		WebApplication app = builder.Build();
		app.Urls.Add("http://127.0.0.1:" + port);
		app.MapGet("/", () => "OK");
		// ScoresBoard.SyncScoresIn's protocol; HSController's uploads (no LVL) and device registrations come the same way.
		app.MapPost("/", async (HttpRequest request) =>
		{
			IFormCollection form = await request.ReadFormAsync();
			lock (scores)
			{
				if (form["action"] == "device")
					return Results.Text("OK " + ++Devices);
				string level = form["LVL"], name = form["NAME"], score = form["SCORE"];
				if (form["action"] != "send" && form["action"] != "upload" || form["HASH"] != Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(level + name + score + secretKey))))
					return Results.StatusCode(403);
				if (form["action"] == "upload")
				{
					Uploads.Add((name, int.Parse(score)));
					return Results.Text("OK");
				}
				if (name != "")
					scores.Add((level, name, int.Parse(score), DateTime.UtcNow));
				StringBuilder lists = new StringBuilder();
				foreach (var (list, days) in new[] { ("W", 7.0), ("M", 30.0), ("T", double.PositiveInfinity) })
				{
					int place = 1;
					foreach (var best in scores.Where(s => s.level == level && (DateTime.UtcNow - s.time).TotalDays <= days).OrderByDescending(s => s.score).Take(8))
						lists.Append($"%{list}{place++},{best.name},{best.score}");
				}
				return Results.Text(lists.ToString());
			}
		});
		// AdsLorlaTix.getCurrentAd reads the picture's address and, on the next line, the address the ad opens.
		app.MapGet("/feed/{language}", (string language, HttpRequest request) =>
			$"http://{request.Host}/pictures/{language}.png\r\nhttp://{request.Host}/ads/{language}");
		app.MapGet("/pictures/{name}", () => Results.Bytes(BlankPng, "image/png"));
		app.Start();
		return app;
	}
}
