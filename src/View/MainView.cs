namespace TextTo3D.View
{
    using Hnc.Controls.Views;

    /// <summary>
    /// The frame's view, whose layout comes from main_view.xml.
    /// </summary>
    public class MainView : LayoutView
    {
        public MainView()
            : base(App.ControlEngine, "main_view.xml")
        {
        }
    }
}
