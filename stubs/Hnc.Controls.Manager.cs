// Stand-in for the outside frame-and-control engine (Hnc.Controls.Manager): the string table, the
// program's folder and the finding of workspaces. Written from the program's calls; see README.md.
namespace Hnc.Controls.Manager
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Linq;

    using Hnc.Controls.Views;

    /// <summary>
    /// The program's string table: String elements, each with an id, in an XML file.
    /// </summary>
    public class StringManager
    {
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        internal void Load(string path)
        {
            foreach (XElement element in XDocument.Load(path).Root.Elements("String"))
            {
                strings[(string)element.Attribute("id")] = element.Value;
            }
        }

        internal void Clear()
        {
            strings.Clear();
        }

        /// <summary>
        /// The table's string for the id, or null when there is none. The flag, which the program
        /// passes false, is not used by the stand-in.
        /// </summary>
        public string GetString(string id, bool flag)
        {
            string value;
            return strings.TryGetValue(id, out value) ? value : null;
        }
    }

    /// <summary>
    /// Layouts and the string table are read from the program's folder.
    /// </summary>
    public class PathManager
    {
        internal string GetFullPath(string fileName)
        {
            // The base directory, not the assembly's location, which xunit's shadow copy moves.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        }
    }

    /// <summary>
    /// Finds the workspaces of the frame's view.
    /// </summary>
    public class WorkspaceManager
    {
        public LayoutView View
        {
            get;
            set;
        }

        public bool IsSingle
        {
            get;
            set;
        }

        public object Find(string id, bool recursive)
        {
            return WorkspaceItem.Find(View.Items, id, recursive);
        }
    }
}
