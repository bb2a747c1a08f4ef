// Stand-in for the outside native module HncBaseModule: the save dialog hands on to WPF's
// Microsoft.Win32.SaveFileDialog. Written from the program's calls; see README.md.
namespace HncBaseModule
{
    using System;
    using System.Windows;
    using System.Windows.Interop;

    using Microsoft.Win32;

    public interface IStringSiteCli
    {
    }

    public class ExplorerStyleFileDlg
    {
        public enum DIALOG_TYPE
        {
            SAVE
        }

        private readonly SaveFileDialog dialog = new SaveFileDialog();

        /// <summary>
        /// SAVE is the only type; the string site is not used by the stand-in.
        /// </summary>
        public ExplorerStyleFileDlg(DIALOG_TYPE type, IStringSiteCli stringSite)
        {
        }

        public void SetTitle(string title)
        {
            dialog.Title = title;
        }

        public void SetFileName(string fileName)
        {
            dialog.FileName = fileName;
        }

        public void SetDefaultExtension(string extension)
        {
            dialog.DefaultExt = extension;
        }

        /// <summary>
        /// Filters in WPF's form: "name|pattern", pairs joined by "|".
        /// </summary>
        public void SetFilter(string filter)
        {
            dialog.Filter = filter;
        }

        /// <summary>
        /// Counts from 0; WPF counts from 1.
        /// </summary>
        public void SetFilterIndex(int index)
        {
            dialog.FilterIndex = index + 1;
        }

        /// <summary>
        /// True when the person picked a path, false when they cancelled.
        /// </summary>
        public bool ShowDialog(IntPtr owner)
        {
            HwndSource source = HwndSource.FromHwnd(owner);
            Window window = null == source ? null : source.RootVisual as Window;
            return true == (null == window ? dialog.ShowDialog() : dialog.ShowDialog(window));
        }

        public string GetPathName()
        {
            return dialog.FileName;
        }
    }
}
