// Stand-in for the outside frame-and-control engine (Hnc.Controls.Views): workspaces and the views
// and dialogs built from layout files. Written from the program's calls; see README.md.
namespace Hnc.Controls.Views
{
    using System.Collections.Generic;

    using Hnc.Controls.Attributes;
    using Hnc.Controls.Widgets;

    public delegate void FrameEventHandler(FrameWindow frame);

    /// <summary>
    /// A group of controls, which may hold other workspaces.
    /// </summary>
    public class WorkspaceItem : Widget
    {
        private readonly List<Widget> items;

        internal WorkspaceItem(List<Widget> items)
        {
            this.items = items;
        }

        public AttrType.Visibility VisibilityStatus
        {
            get;
            set;
        }

        public object Find(string id, bool recursive)
        {
            return Find(items, id, recursive);
        }

        /// <summary>
        /// The control with the id among the items and, when recursive, in the workspaces among
        /// them; null when there is none.
        /// </summary>
        internal static Widget Find(List<Widget> items, string id, bool recursive)
        {
            foreach (Widget item in items)
            {
                if (id == item.Id)
                {
                    return item;
                }

                WorkspaceItem workspace = item as WorkspaceItem;
                if (true == recursive && null != workspace)
                {
                    Widget found = Find(workspace.items, id, true);
                    if (null != found)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// A view built from a layout file in the program's folder; its actors come from the assembly of
    /// the class that derives from it.
    /// </summary>
    public class LayoutView
    {
        public LayoutView(Engine engine, string layoutName)
        {
            Items = LayoutReader.Read(engine.PathManager.GetFullPath(layoutName), GetType().Assembly);
        }

        internal List<Widget> Items
        {
            get;
            private set;
        }
    }

    public class Dialog : LayoutView
    {
        public Dialog(Engine engine, string layoutName)
            : base(engine, layoutName)
        {
        }
    }
}
