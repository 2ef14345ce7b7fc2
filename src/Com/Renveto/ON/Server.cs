/*
 * Runs a TCP listener on its own Java thread. Run accepts clients in a loop, records each socket
 * in the static clientList and hands it to a ServerHandler thread of its own. stopServer ends the
 * loop.
 */
using System;
using Android.Util;
using Android.Content;
using Android.Content.Res;
using System.Collections.Generic;
using Android.App;
using Android.Views.InputMethods;

namespace com.renveto.on
{
	public class Server : Java.Lang.Thread
	{
		public static int Port = 22222;
		public static List<Java.Net.Socket> clientList =new List<Java.Net.Socket>();
		private Java.Net.ServerSocket listener;
		private string documentRoot;
		private Context context;
		private bool running = true;

		public Server(string documentRoot,Context context)
		{
			this.documentRoot = documentRoot;
			this.context = context;
			// The socket is bound to the port here. A port already in use therefore throws from
			// the constructor, and changing Port later does not move this listener.
			listener = new Java.Net.ServerSocket(Port);
		}

		public override void Run()
		{
			while (running)
			{
				try
				{
					Java.Net.Socket client = listener.Accept();
					// The list is static and handlers call remove from their own threads, so it is
					// locked, and the socket is listed before its handler starts.
					lock (clientList) clientList.Add (client);
					var handler = new Shared.Other.ServerHandler(documentRoot, context, client);
					handler.Start();
				}
				catch (System.Exception e)
				{
					Log.Error("Webserver", e.Message);
				}
			}
		}
		public void stopServer()
		{
			running = false;
			try
			{
				// Closing the socket makes a blocked Accept throw. Run logs that error, then sees
				// running is false and leaves the loop.
				this.listener.Close();
			}
			catch (System.Exception e)
			{
				Log.Error("Webserver", e.Message);
			}
		}

		public static void remove(Java.Net.Socket s)
		{
			lock (clientList) clientList.Remove (s);
		}
	}
}
