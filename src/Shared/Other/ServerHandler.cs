/*
 * Per-connection thread that answers one HTTP request on a client socket. Run reads header lines
 * until a blank line and keeps the path from the GET line, then dispatches it. A path of
 * "tasker/<name>" broadcasts a Tasker task intent, "tasker/" lists the tasks from Tasker's content
 * provider, and anything else goes to showHtml. showHtml serves either a music track matched by ID
 * in MusicInfo.MusicInfoList or a file under the document root. Each response path removes the
 * socket from Server's registry and closes it, matching the "Connection: close" header built by
 * getHeaderBase.
 */
using System;
using Java.Lang;
using Java.IO;
using Java.Net;
using Android.Net;
using Android.Content;
using Android.Database;
using Android.Util;
using Java.Util.Regex;

namespace Shared.Other
{
    class ServerHandler : Thread
    {
        BufferedReader reader;
        PrintWriter writer;
        string documentRoot;
        Android.Content.Context context;
        Socket toClient;

        public ServerHandler(string d, Android.Content.Context c, Socket s)
        {
            this.documentRoot = d;
            this.context = c;
            this.toClient = s;
        }

        public override void Run()
        {
            // The path stays empty if no GET line arrives, and showHtml then maps it to
            // index.html.
            string dokument = "";

            try
            {
                /*
                 * Ermitteln, was gesendet wurde
                 */
                reader = new BufferedReader(new InputStreamReader(toClient.InputStream));

                while (true)
                {
                    // At the end of the stream ReadLine returns null and Trim throws, so a dropped
                    // connection ends in the catch below.
                    string s = reader.ReadLine().Trim();
                    if (s == "")
                        break;
                    if (s.Substring(0,3) == "GET")
                    {
                        int l = s.IndexOf(" HTTP/");
                        // The leading "GET /" is cut off. For "GET /a/b.html HTTP/1.1", l is 13
                        // and Substring(5, 8) yields "a/b.html". If several GET lines arrive, the
                        // last one wins.
                        dokument = s.Substring(5, l-5);
                    }
                }

            }
            catch (System.Exception)
            {
                com.renveto.on.Server.remove(toClient);
                try
                {
                    toClient.Close();
                }
                catch (System.Exception) { }
                return;
            }


            /*
             * Ermitteln ob ein Dokument, oder ein Tasker-Befehl gesendet wurde.
             */
            Matcher matcher = Pattern.Compile("tasker/(.+)").Matcher(dokument);
            // Matches needs the whole path to fit the pattern, and ".+" needs at least one
            // character, so a bare "tasker/" falls through to the else branch.
            if (matcher.Matches())
            {
                try
                {
                    // The task name is URL-decoded, so "My%20Task" becomes "My Task".
                    dokument = URLDecoder.Decode(matcher.Group(1),"UTF-8");
                    sendTasker(dokument);
                }
                catch (Java.IO.UnsupportedEncodingException e)
                {
                    e.PrintStackTrace();
                    // If decoding fails, the 403 page is served instead.
                    showHtml("403.html");
                }
            }
            else
            {
                if (dokument == "tasker/")
                {
                    listTaskerTasks();
                    return;
                }
                else
                {
                    showHtml(dokument);
                }

            }
        }

        /**
         * Lässt Tasker den Task ausführen, wie es Taskers Intent-Schnittstelle vorsieht.
         * */
        private void sendTasker(string taskName)
        {
            // The request is only broadcast. The confirmation text is sent to the client whether
            // or not Tasker acts on it.
            Intent intent = new Intent("net.dinglisch.android.tasker.ACTION_TASK");
            intent.PutExtra("version_number", "1.1");
            intent.PutExtra("task_name", taskName);
            context.SendBroadcast(intent);
            send("Task " + taskName + " sent to Tasker");
        }

        /**
         * Listet alle bei Tasker definierten Tasks auf.
         * */
        private void listTaskerTasks()
        {
            // If the query yields no cursor, an empty list is still sent.
            var cursor = context.ContentResolver.Query(Android.Net.Uri.Parse("content://net.dinglisch.android.tasker/tasks"), null, null, null, null);
            string output = "Found tasks:<ul>";
            if (cursor != null)
            {
                Android.Util.Log.Debug("Webserver", "Cursor is not null");

                int indexName = cursor.GetColumnIndex("name");
                int indexProject = cursor.GetColumnIndex("project_name");

                while (cursor.MoveToNext())
                {
                    // Each link points back to "/tasker/<name>", so clicking it runs that task
                    // through Run.
                    output = output + "<li><a href=\"/tasker/" + cursor.GetString(indexName) + "\">" + cursor.GetString(indexProject) + ": " + cursor.GetString(indexName) + "</a></li>";
                }

                cursor.Close();
            }
            else
            {
                Android.Util.Log.Debug("Webserver", "Cursor is null");
            }
            output += "</ul>";

            send(output);
        }

        /*
         * Hilfsfunktion zum Senden von Daten
         * */
        private void send(string text)
        {
            string h = getHeaderBase();
            h = h.Replace("%code%", "200 ok");
            // The length is the character count of the text.
            h = h.Replace("%length%", text.Length.ToString());
            try
            {
                writer = new PrintWriter(toClient.OutputStream, true);
                writer.Print(h);
                writer.Print(text);
                writer.Flush();
                com.renveto.on.Server.remove(toClient);
                toClient.Close();
            }
            catch (System.Exception)
            {
                com.renveto.on.Server.remove(toClient);
                toClient.Close();
            }
        }

        /*
         * Hilfsfunktion zum Ausliefern von HTML-Dokumenten
         * Gibt immer <i>200 OK</i> bzw. <i>404 File not found</i> zurück.
         * */
        private void showHtml(string dokument)
        {
            string documentText;
            bool isMusic = false;
            // A path equal to a track's ID is replaced by that track's file path, and the
            // document-root check below is then skipped.
            for (int i = 0; i < MusicInfo.MusicInfoList.Count; i++)
            {
                MusicInfo musicInfo = MusicInfo.MusicInfoList[i];
                if ((musicInfo.ID ?? "") == dokument)
                {
                    dokument = musicInfo.Data;
                    isMusic = true;
                    break;
                }
            }

            if (dokument == "") 
                dokument = "index.html";

            // Any path containing ".." is sent to the 403 page.
            if (dokument.IndexOf("..") != -1)
                dokument = "403.html";

            Android.Util.Log.Debug("Webserver", "Got " + dokument);

            // Repeated slashes collapse, so "a//b" becomes "a/b".
            dokument = System.Text.RegularExpressions.Regex.Replace(dokument, "/+", "/");

            if (!isMusic)
                dokument = resolveInDocumentRoot(dokument);

            // A path ending in a slash names a directory, so the 404 page is served instead.
            if (dokument.Substring(dokument.Length - 1) == "/")
                dokument = documentRoot + "404.html";

            // 403 is the starting status, and the checks below may replace it.
            documentText = getHeaderBase();
            documentText = documentText.Replace("%code%", "403 Forbidden");

            try
            {
                // When the file is absent, the path becomes a bare "404.html", so the existence
                // check below looks for it relative to the process's working directory rather than
                // the document root.
                if (!new Java.IO.File(dokument).Exists())
                {
                    documentText = getHeaderBase();
                    documentText = documentText.Replace("%code%", "404 File not found");
                    dokument = "404.html";
                }
            }
            catch (System.Exception) { }


            // Every document except the root's 403 page gets 200 OK, so a 403 page reached through
            // resolveInDocumentRoot keeps its 403 status.
            if (dokument != documentRoot + "403.html")
            {
                documentText = getHeaderBase().Replace("%code%", "200 OK");
            }

            Android.Util.Log.Debug("Webserver", "Serving " + dokument);

            try
            {

                if (new Java.IO.File(dokument).Exists())
                {
                    // The whole file is buffered in memory first so that Content-Length can carry
                    // its exact byte count before the header is written.
                    BufferedInputStream entrada = new BufferedInputStream(new System.IO.FileStream(dokument, System.IO.FileMode.Open, System.IO.FileAccess.Read));
                    BufferedOutputStream salida = new BufferedOutputStream(toClient.OutputStream);

                    ByteArrayOutputStream baos = new ByteArrayOutputStream();

                    byte[] buffer = new byte[4096];
                    int n = 0;
                    while ((n = entrada.Read(buffer)) != -1) {
                        baos.Write(buffer, 0, n);
                    }
                    entrada.Close();
                    baos.Flush();
                    documentText = documentText.Replace("%length%", baos.Size().ToString());
                    salida.Write(System.Text.Encoding.UTF8.GetBytes(documentText));//写入header
                    salida.Write(baos.ToByteArray());//写入文件流
                    salida.Flush();
                }
                else
                {
                    // When no file exists at all, a built-in plain 404 body is sent, with its
                    // length matching that text.
                    documentText = getHeaderBase();
                    documentText = documentText.Replace("%code%", "404 File not found");
                    documentText = documentText.Replace("%length%", "404 - File not Found".Length.ToString());
                    writer = new PrintWriter(toClient.OutputStream, true);
                    writer.Print(documentText);
                    writer.Print("404 - File not Found");
                    writer.Flush();
                }
                com.renveto.on.Server.remove(toClient);
                toClient.Close();
            }
            catch (System.Exception)
            {
                com.renveto.on.Server.remove(toClient);
                toClient.Close();
            }
        }

        /// <summary>
        /// Both paths are canonicalized, which resolves "." and ".." segments. The request is
        /// accepted only if it equals the root or starts with the root plus a separator, so a
        /// sibling such as "WebServer2" is not treated as inside "WebServer". An accepted path is
        /// returned as documentRoot + name, not in canonical form. Any other case, including an
        /// exception, yields the 403 page.
        /// </summary>
        private string resolveInDocumentRoot(string name)
        {
            try
            {
                string root = new Java.IO.File(documentRoot).CanonicalPath;
                string path = new Java.IO.File(documentRoot + name).CanonicalPath;
                string prefix = root.EndsWith(Java.IO.File.Separator) ? root : root + Java.IO.File.Separator;
                if (path == root || path.StartsWith(prefix))
                    return documentRoot + name;
            }
            catch (System.Exception) { }
            return documentRoot + "403.html";
        }

        /*
         * Erzeugt einen (unvollständigen) Header
         * Die Werte für %code% müssen <b>vorher</b> und für %length% ggf. noch ersetzt werden.
         * */
        private string getHeaderBase()
        {
            // Each header line ends in "\n", and the final empty line separates the header from
            // the body.
            return "HTTP/1.1 %code%\n" +
                     "Server: AndroidWebserver/1.0\n" +
                     "Content-Length: %length%\n" +
                     "Connection: close\n" +
                     "Content-Type: text/html; charset=iso-8859-1\n\n";
        }

    }
}
