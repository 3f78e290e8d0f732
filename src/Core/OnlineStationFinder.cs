using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Xml;
using System.Threading;

namespace SmartPlay.Core
{
    /// <summary>
    /// Dient dem Suchen und auflisten von Online-Stationen
    /// </summary>
    public class OnlineStationFinder
    {
        public delegate void StationSearchCompletedEvent(object sender, OnlineStation[] stationList);
        /// <summary>
        /// Tritt ein , wenn die Sucht abgeschlossen wurde.
        /// </summary>
        public event StationSearchCompletedEvent OnStationSearchCompleted;

        string[] genreList = new string[0];

        OnlineStation[] stationList = new OnlineStation[0];

        Thread curSearchThread = null;

        /// <summary>
        /// Erzeugt uns initialisert einen Suchen einer Station
        /// </summary>
        public OnlineStationFinder()
        {
            // Genres load in the background. Until that finishes, GenreList returns an empty
            // array.
            Thread t = new Thread(new ThreadStart(LoadGenreListThreadProc));
            t.Start();
        }

        private void LoadGenreListThreadProc()
        {
            // A failed download or a malformed reply leaves the genre list empty and is logged.
            try
            {
                WebClient w = new WebClient();
                String xml = Encoding.Default.GetString(w.DownloadData("http://yp.shoutcast.com/sbin/newxml.phtml"));
            
                XmlDocument doc = new XmlDocument();
                // No resolver, so loading the XML never fetches external DTDs or entities.
                doc.XmlResolver = null;
                doc.LoadXml(xml);

                List<string> list = new List<string>();
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    // Each child element must carry a name attribute. A missing one makes this throw.
                    list.Add(node.Attributes["name"].InnerText);
                }

                lock (this)
                {
                    this.genreList = list.ToArray();
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex.Message);
            }
        }

        /// <summary>
        /// Liste alle verfügbaren Genres die der Suchmachine bekannt sind
        /// </summary>
        public string[] GenreList
        {
            get
            {
                // The lock only covers reading the reference. Callers share the array itself.
                lock (this)
                    return this.genreList;
            }
        }

        /// <summary>
        /// Startet die Suche nach den Stationen
        /// </summary>
        /// <param name="keyword">Stichwort nach dem gesucht werden soll</param>
        /// <param name="genre">Genre der gesuchten Station</param>
        public void StartFindingStations(string keyword, string genre)
        {
            // Example: keyword "rock" and genre "pop" give
            // "...newxml.phtml?search=rock&genre=pop". If both are blank, the URL ends in "?". A
            // null keyword or genre throws.
            String url = "http://yp.shoutcast.com/sbin/newxml.phtml?";

            if (keyword.Trim() != "")
            {
                url += "search=" + Uri.EscapeDataString(keyword.Trim());
            }

            if (keyword.Trim() != "" && genre.Trim() != "")
            {
                url += "&";
            }

            if (genre.Trim() != "")
            {
                url += "genre=" + Uri.EscapeDataString(genre.Trim());
            }

            // Every call starts a new thread, and earlier searches keep running to completion.
            this.curSearchThread = new Thread(new ParameterizedThreadStart(SearchThreadProc));
            this.curSearchThread.Start(url);
        }

        private void SearchThreadProc(object url)
        {
            List<OnlineStation> list = new List<OnlineStation>();
            // A failed download or a malformed reply is logged and ends the search with the
            // stations read until then, so the completion event is still raised.
            try
            {
                WebClient w = new WebClient();
                String xml = Encoding.Default.GetString(w.DownloadData((String)url));

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml);

                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if (node.Name == "station")
                    {
                        int id = Convert.ToInt32(node.Attributes["id"].InnerText);
                        String name = node.Attributes["name"].InnerText;
                        String genre = node.Attributes["genre"].InnerText;
                        String ct = node.Attributes["ct"].InnerText;

                        list.Add(new OnlineStation(id, name, genre, ct));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex.Message);
            }

            lock (this)
            {
                // Only the newest search may replace stationList, so a slower older reply cannot
                // overwrite it.
                if (Thread.CurrentThread == curSearchThread)
                {
                    this.stationList = list.ToArray();
                }
            }

            // Raised for every finished search, superseded ones included, on the worker thread.
            // Handlers must marshal to the UI themselves.
            if (OnStationSearchCompleted != null)
            {
                OnStationSearchCompleted(this, list.ToArray());
            }
        }
    }
}
