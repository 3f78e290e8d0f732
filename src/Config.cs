/*
 * Keeps application settings in an XML document that is loaded on first use from config.xml,
 * located in the directory of the entry assembly. Settings are addressed by slash-separated
 * element paths below the root element. Each public accessor reaches CheckForInit before touching
 * the document. Lookups create missing elements, so reading a path that does not exist yet adds an
 * empty element. Typed getters and setters convert through strings. Changes stay in memory until
 * Save writes the whole document back, and OnConfigValueChanged is raised only when a value
 * actually changes.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Reflection;

namespace SmartPlay
{
    class Config
    {
        public delegate void ConfigValueChangedEvent(string path);
        public static event ConfigValueChangedEvent OnConfigValueChanged;

        /// <summary>
        /// Stays null until the first accessor runs; after that, every read and write goes through
        /// this one shared document.
        /// </summary>
        private static XmlDocument xmlData = null;

        private static void CheckForInit()
        {
            if (xmlData == null)
            {
                xmlData = new XmlDocument();
                // With a null resolver, external resources referenced by the file, such as a DTD,
                // are not fetched during Load.
                xmlData.XmlResolver = null;
                String AppPath = new FileInfo(Assembly.GetEntryAssembly().Location).Directory.FullName;
                xmlData.Load(AppPath + "\\config.xml");
            }
        }

        private static XmlNode GetNode(string path)
        {
            // For "player/volume" the walk goes from the root to player and then to volume,
            // appending each element that is missing, so even a getter can grow the document.
            string[] parts = path.Split("/".ToCharArray());
            XmlNode curNode = xmlData.DocumentElement;
            for (int i = 0; i < parts.Length; i++)
            {
                // The indexer returns the first child element with that name, so among duplicate
                // siblings only the first is ever read or written.
                if (curNode[parts[i]] == null)
                {
                    curNode.AppendChild(xmlData.CreateElement(parts[i]));
                }
                curNode = curNode[parts[i]];
            }
            return curNode;
        }

        public static bool SetValue(string path, string val)
        {
            Config.CheckForInit();
            // Writes and notifies only when the text differs, so setting "5" over "5" returns
            // false and raises no event.
            if (Config.GetNode(path).InnerText != val)
            {
                Config.GetNode(path).InnerText = val;

                if (OnConfigValueChanged != null)
                {
                    OnConfigValueChanged(path);
                }
                return true;
            }
            return false;
        }

        public static bool SetValue(string path, int val)
        {
            return Config.SetValue(path, val.ToString());
        }

        public static string GetString(string path)
        {
            Config.CheckForInit();
            return Config.GetNode(path).InnerText;
        }

        public static int GetInt(string path)
        {
            // A freshly created node has empty text, and int.Parse throws a FormatException on
            // empty text.
            return int.Parse(Config.GetString(path));
        }

        public static void Save()
        {
            Config.CheckForInit();
            String AppPath = new FileInfo(Assembly.GetEntryAssembly().Location).Directory.FullName;
            // Saves the whole in-memory document, including elements that were only created by
            // reads.
            xmlData.Save(AppPath + "\\config.xml");
        }

        public static bool GetBool(string path)
        {
            // bool.Parse accepts the "True" and "False" text that SetValue(bool) writes, in any
            // letter case.
            return bool.Parse(Config.GetString(path));
        }

        public static bool SetValue(string path, bool val)
        {
            return Config.SetValue(path, val.ToString());
        }
    }
}
