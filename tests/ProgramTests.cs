/*
 * Checks that the program's layout files, the actor classes they name and the string table agree
 * with the ids and control kinds the program expects. MainView and TestDlg are built against
 * App.ControlEngine, so their layouts are read from the base directory. The actor test reads
 * main_view.xml as plain XML and compares it both ways with the actor classes found by reflection.
 * The string test fills the string table through App.Instance.FrameEngine.Init before looking ids
 * up.
 */
namespace TextTo3D.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    using Hnc.Controls;
    using Hnc.Controls.Manager;
    using Hnc.Controls.Views;
    using Hnc.Controls.Widgets;
    using TextTo3D.Actor;
    using Xunit;

    /// <summary>
    /// What runs under Mono, which has no WPF: the layouts, the actors they name and the string
    /// table. The jobs that pass through WPF are checked by reading the code.
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void MainViewHoldsEveryControlTheProgramLooksUp()
        {
            // As App.CreateFrame hands the view to the frame, whose workspace manager searches it.
            WorkspaceManager manager = new WorkspaceManager();
            // Building the view reads main_view.xml, so a malformed layout makes the test fail on
            // this line.
            manager.View = new View.MainView();

            // With recursive set to false, the workspace must be one of the view's top-level
            // items.
            WorkspaceItem workspace = manager.Find("IDC_MainWorkspace", false) as WorkspaceItem;
            Assert.NotNull(workspace);

            // Each id maps to the type the program casts that control to; Assert.IsAssignableFrom
            // also fails on null, so a missing id fails just as a wrong kind of control does.
            Dictionary<string, Type> controls = new Dictionary<string, Type>
            {
                { "IDC_ContentText", typeof(ITextEditable) },
                { "IDC_FontName", typeof(Combo) },
                { "IDC_FontHeight", typeof(INumberEditable) },
                { "IDC_FontStyleBold", typeof(ICheckable) },
                { "IDC_FontStyleItalic", typeof(ICheckable) },
                { "IDC_FontStyleUnderline", typeof(ICheckable) },
                { "IDC_FontStyleStrikeout", typeof(ICheckable) },
                { "IDC_FontStyleFlipHorizontal", typeof(ICheckable) },
                { "IDC_TextDepthSlider", typeof(INumberEditable) },
                { "IDC_TextDepth", typeof(INumberEditable) },
                { "IDC_TextTransformFollowPathList", typeof(ISelectEditable) },
                { "IDC_TextTransformWarpList", typeof(ISelectEditable) },
                { "IDC_TextTransformNone", typeof(ISelectEditable) },
                { "IDC_HorizontalPaddingSlider", typeof(INumberEditable) },
                { "IDC_HorizontalPadding", typeof(INumberEditable) },
                { "IDC_VerticalPaddingSlider", typeof(INumberEditable) },
                { "IDC_VerticalPadding", typeof(INumberEditable) },
                { "IDC_PanelDepthSlider", typeof(INumberEditable) },
                { "IDC_PanelDepth", typeof(INumberEditable) },
                { "IDC_LightColor", typeof(ColorButton) },
            };
            foreach (KeyValuePair<string, Type> control in controls)
            {
                // Recursive, so controls inside nested workspaces are found as well.
                Assert.IsAssignableFrom(control.Value, workspace.Find(control.Key, true));
            }
        }

        [Fact]
        public void MainLayoutNamesEveryActorClassAndOnlyThose()
        {
            string layout = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "main_view.xml");
            // Descendants reaches into nested workspaces; Item elements and controls with no actor
            // give null and are dropped, and the set merges an actor named by several controls.
            HashSet<string> named = new HashSet<string>(XDocument.Load(layout).Descendants()
                .Select(element => (string)element.Attribute("actor"))
                .Where(actor => null != actor));

            // Only src/Actor's namespace: other classes of the program hold WPF types.
            Type[] types = typeof(App).Assembly.GetTypes().Where(type => typeof(TextTo3DActor).Namespace == type.Namespace).ToArray();
            foreach (string actor in named)
            {
                // Assembly.GetType(string) returns null for an unknown name rather than throwing,
                // so a misspelt actor fails the assertion with that name as its message.
                Type type = typeof(App).Assembly.GetType(actor);
                Assert.True(null != type && typeof(IActor).IsAssignableFrom(type), actor);
            }

            // An actor class that another derives from is a base, not an action of its own.
            IEnumerable<Type> actors = types.Where(type => typeof(IActor).IsAssignableFrom(type) &&
                                                           !types.Any(other => other.BaseType == type));
            // If TextTo3DActor is the direct base of another class in the namespace, it is skipped
            // here; the derived class must then be named.
            foreach (Type type in actors)
            {
                Assert.Contains(type.FullName, named);
            }
        }

        [Fact]
        public void TestDlgOpensFromItsLayout()
        {
            // This has no assertion: the test passes if the dialog's layout loads and every
            // element in it is a known control.
            new Dlg.TestDlg(App.ControlEngine);
        }

        [Fact]
        public void StringTableGivesEveryStringTheProgramAsksFor()
        {
            // As AppFrameWrapper starts the engine.
            App.Instance.FrameEngine.Init("hoffice", "100", "TextTo3D", null, null,
                                          App.Instance.ParentAppCultureName, null);

            // Init has just loaded strings.xml into App.StringManager; GetString returns null for
            // an id the table lacks, so a missing entry and an empty one both fail.
            foreach (string id in new[] { "IDS_AppTitle", "IDS_ExitMessage", "IDS_SaveSTL", "IDS_STLFile", "IDS_STLFormat" })
            {
                Assert.False(string.IsNullOrEmpty(App.StringManager.GetString(id, false)), id);
            }
        }
    }
}
