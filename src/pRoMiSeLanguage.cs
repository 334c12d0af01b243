/*
 * Loads the whole XML file on every call and filters the root's children with match. Each match's
 * inner text is returned wrapped in Language_Data.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace pRoMiSeLanguage
{
    public class Language_Data
    {
        public String Lang { get; set; }
    }

    public class pRoMiSeLanguage
    {
        // The texts of the file, in file order, whose attributes match every ID that is not -1.
        public static List<Language_Data> ListLangInfo(int screenId, int objectId, int textId, int langId, String path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            List<Language_Data> list = new List<Language_Data>();
            // Each root child is cast to XmlElement, so a comment or text node directly under the
            // root would throw.
            foreach (XmlElement text in doc.DocumentElement.ChildNodes)
            {
                if (match(text, "ScreenID", screenId) && match(text, "ObjectID", objectId) && match(text, "TextID", textId) && match(text, "LangID", langId))
                {
                    list.Add(new Language_Data { Lang = text.InnerText });
                }
            }
            return list;
        }

        private static bool match(XmlElement text, String name, int id)
        {
            // A missing attribute reads as empty text, so it never matches a real ID. The
            // comparison is on text, so 2 matches "2" but not "02".
            return id == -1 || text.GetAttribute(name) == id.ToString();
        }
    }
}
