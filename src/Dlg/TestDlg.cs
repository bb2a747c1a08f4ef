/*
 * Dialog built by passing the control engine and test_dlg.xml to the base Dialog constructor.
 */
namespace TextTo3D.Dlg
{
    using Hnc.Controls;
    using Hnc.Controls.Widgets;
    using Hnc.Controls.Views;
    using Hnc.Controls.Attributes;

    public class TestDlg : Dialog
    {
        public TestDlg(Engine engine)
            : base(engine, "test_dlg.xml")
        {
        }
    }
}
