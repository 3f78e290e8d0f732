using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace SmartPlay
{
    /// <summary>
    /// Static access to the captions in lang/NAME.xml in the entry assembly's folder, NAME being
    /// general/language in config.xml. A caption is the caption attribute of the element that a
    /// '/'-separated path leads to, so an element can hold a caption and child captions at once.
    /// </summary>
    class Language
    {
        private static XmlDocument xmlData = null;
        private static string loadedLanguage = null;

        /// <summary>
        /// The folder holding one file per language.
        /// </summary>
        public static string Folder
        {
            get
            {
                String AppPath = new FileInfo(Assembly.GetEntryAssembly().Location).Directory.FullName;
                return Path.Combine(AppPath, "lang");
            }
        }

        /// <summary>
        /// Loads the file again whenever general/language names another one than the loaded file.
        /// </summary>
        private static void CheckForInit()
        {
            string language = Config.GetString("general/language");
            if (language != loadedLanguage)
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(Path.Combine(Language.Folder, language + ".xml"));
                xmlData = doc;
                loadedLanguage = language;
            }
        }

        /// <summary>
        /// Returns the path itself when the file has no caption for it.
        /// </summary>
        public static string GetCaption(string path)
        {
            Language.CheckForInit();
            XmlElement node = xmlData.DocumentElement;
            foreach (string part in path.Split("/".ToCharArray()))
            {
                if (node != null)
                {
                    node = node[part];
                }
            }
            if (node != null && node.HasAttribute("caption"))
            {
                return node.GetAttribute("caption");
            }
            return path;
        }

        public static void TranslateControl(Control control, string path)
        {
            control.Text = Language.GetCaption(path);
        }

        public static void TranslateControl(ToolStripItem item, string path)
        {
            item.Text = Language.GetCaption(path);
        }
    }
}
