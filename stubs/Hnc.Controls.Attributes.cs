// Stand-in for the outside frame-and-control engine (Hnc.Controls.Attributes): reads a layout file's
// elements and their attributes into controls. Written from the program's calls; see README.md.
namespace Hnc.Controls.Attributes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;

    using Hnc.Controls.Views;
    using Hnc.Controls.Widgets;

    /// <summary>
    /// Each element below the root is a control: Workspace, Edit, Combo, CheckButton, NumberEdit,
    /// List, ColorButton, ColorPicker or Button. Attributes: id, actor (the full name of an actor
    /// class), and the start text, value, checked or selected; Item children give a list's or
    /// combo's items.
    /// </summary>
    public static class LayoutReader
    {
        public static List<Widget> Read(string path, Assembly actorAssembly)
        {
            return ReadChildren(XDocument.Load(path).Root, actorAssembly);
        }

        private static List<Widget> ReadChildren(XElement parent, Assembly actorAssembly)
        {
            List<Widget> widgets = new List<Widget>();
            foreach (XElement element in parent.Elements().Where(e => "Item" != e.Name.LocalName))
            {
                Widget widget = Create(element, actorAssembly);
                widget.Id = (string)element.Attribute("id");
                widget.ActorName = (string)element.Attribute("actor");
                widget.ActorAssembly = actorAssembly;
                widgets.Add(widget);
            }
            return widgets;
        }

        private static Widget Create(XElement element, Assembly actorAssembly)
        {
            int selected = (int?)element.Attribute("selected") ?? -1;
            List<string> items = element.Elements("Item").Select(item => item.Value).ToList();
            switch (element.Name.LocalName)
            {
                case "Workspace":
                    return new WorkspaceItem(ReadChildren(element, actorAssembly));
                case "Edit":
                    return new Edit { Text = (string)element.Attribute("text") ?? string.Empty };
                case "Combo":
                    return new Combo(items, selected);
                case "CheckButton":
                    return new CheckButton { IsChecked = (bool?)element.Attribute("checked") ?? false };
                case "NumberEdit":
                    return new NumberEdit { Value = (double?)element.Attribute("value") ?? 0 };
                case "List":
                    return new ListBox(items, selected);
                case "ColorButton":
                    return new ColorButton();
                case "ColorPicker":
                    return new ColorPicker();
                case "Button":
                    return new Button();
                default:
                    throw new NotSupportedException("Unknown layout element: " + element.Name.LocalName);
            }
        }
    }
}
