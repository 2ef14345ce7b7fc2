/*
 * Android service that keeps a small web server running for its own lifetime: OnCreate starts the
 * server and OnDestroy stops it. Before the first start, the document root under external storage
 * is created and filled with an index page and 403 and 404 pages if the folder is missing. The
 * isRunning flag turns repeated start calls into no-ops and is cleared again when starting throws.
 * Because OnBind returns null, clients can start the service but cannot bind to it.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Java.IO;

namespace Shared.Other
{
    [Service]
    public class MusicService : Service
    {
        com.renveto.on.Server server;
        /// <summary>
        /// Becomes true just before the server is built and goes back to false when stopping
        /// succeeds or starting fails.
        /// </summary>
        bool isRunning;
        public override Android.OS.IBinder OnBind(Android.Content.Intent intent)
        {
            return null;
        }
        public override void OnCreate()
        {
            base.OnCreate();
            startServer();
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
            stopServer();
        }
        /**
           * HTML-Dokumente liegen im WebServer-Ordner auf der externen SD
           * */
        private string documentRoot
        {
            get
            {
                // The trailing slash lets callers append file names directly.
                return Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/WebServer/";
            }
        }

        /**
         * Erzeugt den Ordner und unterstützende Dateien für den Webserver, falls er nicht existiert
         * */
        private void initDocumentRoot()
        {
            try
            {
                // The pages are written only when the folder itself is absent. Pages missing from
                // an existing folder are not recreated.
                if (!new Java.IO.File(documentRoot).Exists())
                {
                    new Java.IO.File(documentRoot).Mkdir();

                    BufferedWriter index = new BufferedWriter(new FileWriter(documentRoot + "index.html"));

                    index.Write("<html><head><title>Android Webserver</title>");
                    index.Write("</head>");
                    index.Write("<body>Willkommen auf dem Android Webserver.");
                    index.Write("<br><br>Die HTML-Dateien liegen in " + documentRoot + ", der Sourcecode dieser App auf ");
                    index.Write("<a href=\"https://webserver-source.example/\">Github</a>");
                    index.Write("</body></html>");
                    index.Flush();
                    index.Close();

                    BufferedWriter error403 = new BufferedWriter(new FileWriter(documentRoot + "403.html"));

                    error403.Write("<html><head><title>Error 403</title>");
                    error403.Write("</head>");
                    error403.Write("<body>403 - Forbidden</body></html>");
                    error403.Flush();
                    error403.Close();

                    BufferedWriter error404 = new BufferedWriter(new FileWriter(documentRoot + "404.html"));

                    error404.Write("<html><head><title>Error 404</title>");
                    error404.Write("</head>");
                    error404.Write("<body>404 - File not found</body></html>");
                    error404.Flush();
                    error404.Close();
                }
            }
            catch (System.Exception noMatter)
            {
                // Failures are only logged, and server startup continues anyway.
                Log.Verbose("ERROR", noMatter.Message);
            }
        }

        private void startServer()
        {
            try
            {
                if (isRunning)
                    return;

                // The flag is set before the work begins, so a second call returns at once; the
                // catch below resets it.
                isRunning = true;
                initDocumentRoot();
                server = new com.renveto.on.Server(documentRoot, ApplicationContext);
                server.Start();
                // The media-store scan starts with the server, so the first request for a track
                // finds it listed.
                _ = MusicInfo.MusicInfoList;
            }
            catch (System.Exception)
            {
                isRunning = false;
            }
        }

        private void stopServer()
        {
            try
            {
                // If the server was never created, stopping does nothing and isRunning is left
                // unchanged.
                if (server != null)
                {
                    server.stopServer();
                    server.Interrupt();
                    isRunning = false;
                }
            }
            catch
            {
            }
        }
    }

}
