// Stand-in for the game's server, run in process: answers action=get_all with game_data.xml and logs any other action it gets.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using UnityEngine;

public static class GameServer
{
	public static void Start(string prefix)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				string form = new StreamReader(context.Request.InputStream).ReadToEnd();
				string reply = "";
				if (HttpUtility.ParseQueryString(form)["action"] == "get_all")
				{
					reply = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "game_data.xml"));
				}
				else
				{
					Debug.Log("GameServer got " + form);
				}
				byte[] bytes = Encoding.UTF8.GetBytes(reply);
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
	}
}
