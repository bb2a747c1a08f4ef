/*
 * The actors in this file gather the text-to-3D settings from the main workspace's controls and
 * send them to the native engine. TextTo3DActor's static constructor looks up each control once
 * and keeps the references in static fields that all subclasses share. Run calls the virtual OnRun
 * only if that lookup succeeded. Most subclasses first bring the controls in line with their
 * event, such as toggling a check box, syncing a slider with its edit box or clearing the other
 * transform lists, and then call the base OnRun. The base OnRun reads every control into a DataBag
 * and passes it to SetData. ExportToStlActor and ExitActor instead save a file or close the frame
 * without sending settings.
 */
namespace TextTo3D.Actor
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using Hnc.Controls;
    using Hnc.Controls.Views;
    using Hnc.Controls.Widgets;
    using Hnc.Controls.Manager;

    /// <summary>
    /// Base actor whose static control fields and OnRun every other actor here reuses, so each
    /// derived OnRun that calls the base resends the complete settings, not just the value that
    /// changed.
    /// </summary>
    internal class TextTo3DActor : IActor, IDisposable
    {
        // Is Initialized
        protected static bool isInit = false;

        // Variables
        protected static WorkspaceItem workspaceItem = null;

        // Text input variables
        protected static ITextEditable contentText = null;
        /// <summary>
        /// The combo supplies the font name through its selected item, and the check boxes become
        /// style flags and the flip flag in OnRun.
        /// </summary>
        protected static Combo fontName = null;
        protected static INumberEditable fontHeight = null;
        protected static ICheckable fontStyleBold = null;
        protected static ICheckable fontStyleItalic = null;
        protected static ICheckable fontStyleUnderline = null;
        protected static ICheckable fontStyleStrikeout = null;
        protected static ICheckable fontStyleFlipHorizontal = null;

        // Text Depth variables
        protected static INumberEditable textDepthSlider = null;
        /// <summary>
        /// Edit box paired with textDepthSlider; OnRun reads only this one, so the slider's value
        /// reaches the engine only after TextDepthActor copies it here.
        /// </summary>
        protected static INumberEditable textDepth = null;

        // Text Transform variables
        protected static ISelectEditable textXformShape = null;
        protected static ISelectEditable textXformWarp = null;
        /// <summary>
        /// When its SelectedIndex is not -1, OnRun sends no transform, whatever the shape and warp
        /// lists hold.
        /// </summary>
        protected static ISelectEditable textXformNone = null;

        // Panel variables
        protected static INumberEditable horizontalPaddingSlider = null;
        /// <summary>
        /// Read by OnRun and kept equal to its slider by HorizontalPaddingActor; the vertical
        /// padding and panel depth pairs below work the same way.
        /// </summary>
        protected static INumberEditable horizontalPadding = null;

        protected static INumberEditable verticalPaddingSlider = null;
        protected static INumberEditable verticalPadding = null;

        protected static INumberEditable panelDepthSlider = null;
        protected static INumberEditable panelDepth = null;

        // Apply color
        protected static ColorButton lightColor = null;

        /// <summary>
        /// Runs once, before the first use of TextTo3DActor or any subclass, so the main workspace
        /// and all its controls must already exist by then; nothing here runs the lookup again, so
        /// a failure leaves isInit false for the rest of the process.
        /// </summary>
        static TextTo3DActor()
        {
            isInit = Init();
        }

        /// <summary>
        /// Holds nothing to release; the control references are static and outlive any actor
        /// instance.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false without touching any control when the static lookup failed; otherwise it
        /// returns the result of the most derived OnRun.
        /// </summary>
        public bool Run(RunEventArgs args)
        {
            if (false == isInit)
            {
                return false;
            }

            return OnRun(args);
        }

        /// <summary>
        /// Finds each control by id under IDC_MainWorkspace and casts it to the interface the
        /// actors use, stopping with false at the first id that is missing or has another type.
        /// Each field is looked up only while it is still null.
        /// </summary>
        private static bool Init()
        {
            if (null == workspaceItem)
            {
                // Searches the current frame, so a frame must be current when the static
                // constructor runs.
                workspaceItem = App.FrameManager.CurrentFrame.WorkspaceManager.Find("IDC_MainWorkspace", false) as WorkspaceItem;
                if (null == workspaceItem)
                {
                    return false;
                }
            }

            if (null == contentText)
            {
                contentText = workspaceItem.Find("IDC_ContentText", true) as ITextEditable;
                if (null == contentText)
                {
                    return false;
                }
            }

            if (null == fontName)
            {
                fontName = workspaceItem.Find("IDC_FontName", true) as Combo;
                if (null == fontName)
                {
                    return false;
                }
            }

            if (null == fontHeight)
            {
                fontHeight = workspaceItem.Find("IDC_FontHeight", true) as INumberEditable;
                if (null == fontHeight)
                {
                    return false;
                }
            }

            if (null == fontStyleBold)
            {
                fontStyleBold = workspaceItem.Find("IDC_FontStyleBold", true) as ICheckable;
                if (null == fontStyleBold)
                {
                    return false;
                }
            }

            if (null == fontStyleItalic)
            {
                fontStyleItalic = workspaceItem.Find("IDC_FontStyleItalic", true) as ICheckable;
                if (null == fontStyleItalic)
                {
                    return false;
                }
            }

            if (null == fontStyleUnderline)
            {
                fontStyleUnderline = workspaceItem.Find("IDC_FontStyleUnderline", true) as ICheckable;
                if (null == fontStyleUnderline)
                {
                    return false;
                }
            }

            if (null == fontStyleStrikeout)
            {
                fontStyleStrikeout = workspaceItem.Find("IDC_FontStyleStrikeout", true) as ICheckable;
                if (null == fontStyleStrikeout)
                {
                    return false;
                }
            }

            if (null == fontStyleFlipHorizontal)
            {
                fontStyleFlipHorizontal = workspaceItem.Find("IDC_FontStyleFlipHorizontal", true) as ICheckable;
                if (null == fontStyleFlipHorizontal)
                {
                    return false;
                }
            }

            if (null == textDepthSlider)
            {
                textDepthSlider = workspaceItem.Find("IDC_TextDepthSlider", true) as INumberEditable;
                if (null == textDepthSlider)
                {
                    return false;
                }
            }

            if (null == textDepth)
            {
                textDepth = workspaceItem.Find("IDC_TextDepth", true) as INumberEditable;
                if (null == textDepth)
                {
                    return false;
                }
            }

            if (null == textXformShape)
            {
                textXformShape = workspaceItem.Find("IDC_TextTransformFollowPathList", true) as ISelectEditable;
                if (null == textXformShape)
                {
                    return false;
                }
            }

            if (null == textXformWarp)
            {
                textXformWarp = workspaceItem.Find("IDC_TextTransformWarpList", true) as ISelectEditable;
                if (null == textXformWarp)
                {
                    return false;
                }
            }

            if (null == textXformNone)
            {
                textXformNone = workspaceItem.Find("IDC_TextTransformNone", true) as ISelectEditable;
                if (null == textXformNone)
                {
                    return false;
                }
            }

            if (null == horizontalPaddingSlider)
            {
                horizontalPaddingSlider = workspaceItem.Find("IDC_HorizontalPaddingSlider", true) as INumberEditable;
                if (null == horizontalPaddingSlider)
                {
                    return false;
                }
            }

            if (null == horizontalPadding)
            {
                horizontalPadding = workspaceItem.Find("IDC_HorizontalPadding", true) as INumberEditable;
                if (null == horizontalPadding)
                {
                    return false;
                }
            }

            if (null == verticalPaddingSlider)
            {
                verticalPaddingSlider = workspaceItem.Find("IDC_VerticalPaddingSlider", true) as INumberEditable;
                if (null == verticalPaddingSlider)
                {
                    return false;
                }
            }

            if (null == verticalPadding)
            {
                verticalPadding = workspaceItem.Find("IDC_VerticalPadding", true) as INumberEditable;
                if (null == verticalPadding)
                {
                    return false;
                }
            }

            if (null == panelDepthSlider)
            {
                panelDepthSlider = workspaceItem.Find("IDC_PanelDepthSlider", true) as INumberEditable;
                if (null == panelDepthSlider)
                {
                    return false;
                }
            }

            if (null == panelDepth)
            {
                panelDepth = workspaceItem.Find("IDC_PanelDepth", true) as INumberEditable;
                if (null == panelDepth)
                {
                    return false;
                }
            }

            if (null == lightColor)
            {
                lightColor = workspaceItem.Find("IDC_LightColor", true) as ColorButton;
                // A light colour button without ColorInfo also fails, because OnRun reads
                // lightColor.ColorInfo.Argb without a check.
                if (null == lightColor || null == lightColor.ColorInfo)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a new DataBag from the current state of every control and hands it to the native
        /// engine; empty content text returns false and sends nothing.
        /// </summary>
        protected virtual bool OnRun(RunEventArgs args)
        {
            //////////////////////////////////////////////////////////////////
            // 1. Input text
            string contentStr = contentText.Text;
            if (0 == contentStr.Length)
            {
                return false;
            }

            AppModule.DataBag data = new AppModule.DataBag();
            data.ContentText = contentStr;
            // Takes the combo's selected item, not its typed text; FontNameActor copies the
            // selection into the text before this runs.
            data.FontName = fontName.GetSelectedItem().ToString();
            // The number controls hold doubles, and they are narrowed to float for the DataBag.
            data.FontHeight = (float)fontHeight.Value;
            data.TextDepth = (float)textDepth.Value;
            data.HorizontalPadding = (float)horizontalPadding.Value;
            data.VerticalPadding = (float)verticalPadding.Value;
            data.PanelDepth = (float)panelDepth.Value;

            // Builds System.Drawing.FontStyle flags. Regular is 0, so an unchecked box adds
            // nothing; Bold and Underline checked give 1 | 4 = 5.
            data.FontStyle = 0;
            data.FontStyle |= (true == fontStyleBold.IsChecked ? (int)System.Drawing.FontStyle.Bold : (int)System.Drawing.FontStyle.Regular);
            data.FontStyle |= (true == fontStyleItalic.IsChecked ? (int)System.Drawing.FontStyle.Italic : (int)System.Drawing.FontStyle.Regular);
            data.FontStyle |= (true == fontStyleUnderline.IsChecked ? (int)System.Drawing.FontStyle.Underline : (int)System.Drawing.FontStyle.Regular);
            data.FontStyle |= (true == fontStyleStrikeout.IsChecked ? (int)System.Drawing.FontStyle.Strikeout : (int)System.Drawing.FontStyle.Regular);

            // Flipping is sent as a separate bool rather than as a style flag.
            data.FlipText = (true == fontStyleFlipHorizontal.IsChecked);

            // TextWarpStyle is (kind, index): (-1, 0) for none, (0, i) for item i of the
            // follow-path list and (1, i) for item i of the warp list. A selection in the None
            // list wins, then the follow-path list, then the warp list.
            if (-1 != textXformNone.SelectedIndex)
            {
                data.TextWarpStyle = new KeyValuePair<int, int>(
                    -1,
                    0);
            }
            else
            {
                if (-1 != textXformShape.SelectedIndex)
                {
                    data.TextWarpStyle = new KeyValuePair<int, int>(
                        0,
                        textXformShape.SelectedIndex);
                }
                else
                {
                    if (-1 != textXformWarp.SelectedIndex)
                    {
                        data.TextWarpStyle = new KeyValuePair<int, int>(
                            1,
                            textXformWarp.SelectedIndex);
                    }
                    else
                    {
                        // With nothing selected anywhere, this falls back to the same value as
                        // None.
                        data.TextWarpStyle = new KeyValuePair<int, int>(-1, 0);
                    }
                }
            }

            // Only R, G and B are used below; the picked alpha is dropped.
            System.Windows.Media.Color color = lightColor.ColorInfo.Argb;
            // Packs the colour as 0x00RRGGBB with the alpha byte left at zero. For example,
            // R=255, G=128, B=0 gives 0x00FF8000.
            data.LightColor = 0x00;
            data.LightColor = (data.LightColor & 0xFF00FFFFu) | ((uint)color.R << 16);
            data.LightColor = (data.LightColor & 0xFFFF00FFu) | ((uint)color.G << 8);
            data.LightColor = (data.LightColor & 0xFFFFFF00u) | (uint)(color.B);

            App.Instance.NativeEngine.SetData(data);

            return true;
        }
    }

    class FontStyleActor : TextTo3DActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            ICheckable sender = args.Sender as ICheckable;
            if (null == sender)
            {
                return false;
            }

            // Flips the sender's check state before the base OnRun reads the style boxes, so the
            // DataBag carries the new state.
            sender.IsChecked = !sender.IsChecked;
            return base.OnRun(args);
        }
    }

    /// <summary>
    /// Adds nothing, so running it simply resends the current settings through the base OnRun.
    /// </summary>
    class ApplyActor : TextTo3DActor
    {
    }

    #region !!! Left side
    class FontNameActor : TextTo3DActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            ITextEditable textSender = args.Sender as ITextEditable;
            Combo comboSender = args.Sender as Combo;

            // The sender must be a Combo that is also ITextEditable; anything else returns false
            // before any settings are sent.
            if (null == textSender || null == comboSender)
            {
                return false;
            }

            string content = comboSender.GetSelectedItem().ToString();
            // Copies the selected item into the editable text only when the two differ.
            if (comboSender.EditingText != content)
            {
                textSender.Text = content;
            }

            return base.OnRun(args);
        }
    }
    #endregion

    #region !!! Buttons
    /// <summary>
    /// Relies entirely on the base OnRun, which reads fontHeight directly.
    /// </summary>
    class FontHeightActor : TextTo3DActor
    {
    }

    /// <summary>
    /// Each style button reuses FontStyleActor's toggle; these classes only give each button its
    /// own actor type.
    /// </summary>
    class FontStyleBoldActor : FontStyleActor{};

    class FontStyleItalicActor : FontStyleActor{};

    class FontStyleUnderlineActor : FontStyleActor{};

    class FontStyleStrikeoutActor : FontStyleActor{};

    class FontStyleFlipHorizontalActor : FontStyleActor {};

    class TextDepthActor : TextTo3DActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            INumberEditable sender = args.Sender as INumberEditable;
            if (null == sender)
            {
                return false;
            }

            // The sender may be the slider or the edit box, so the value is copied to both, each
            // written only when it differs. Dragging the slider to 3, for example, sets textDepth
            // to 3, and the base then sends TextDepth = 3.
            double value = sender.Value;
            if (textDepth.Value != value)
            {
                textDepth.Value = value;
            }

            if (textDepthSlider.Value != value)
            {
                textDepthSlider.Value = value;
            }

            return base.OnRun(args);
        }
    }

    class TextTransformListActor : TextTo3DActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            ISelectEditable sender = args.Sender as ISelectEditable;
            if (null == sender)
            {
                return false;
            }

            // The shape and warp lists exclude each other, and picking from either one clears
            // "None".
            if (sender.Id == "IDC_TextTransformFollowPathList")
            {
                textXformWarp.SelectedIndex = -1;
            }
            else if (sender.Id == "IDC_TextTransformWarpList")
            {
                textXformShape.SelectedIndex = -1;
            }
            // None must be cleared as well, because OnRun checks it first, and while it stays
            // selected the new list choice would be ignored.
            textXformNone.SelectedIndex = -1;

            return base.OnRun(args);
        }
    }

    class TextTransformNoneActor : TextTo3DActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            ISelectEditable sender = args.Sender as ISelectEditable;
            if (null == sender)
            {
                return false;
            }

            // Selecting item 0 gives textXformNone a non -1 index, which OnRun turns into (-1, 0);
            // both lists are also cleared so that no list selection remains.
            sender.SelectedIndex = 0;

            textXformWarp.SelectedIndex = -1;
            textXformShape.SelectedIndex = -1;

            return base.OnRun(args);
        }
    }

    class HorizontalPaddingActor : TextTo3DActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            INumberEditable sender = args.Sender as INumberEditable;
            if (null == sender)
            {
                return false;
            }

            // Same slider and edit box sync as TextDepthActor, applied to the horizontal padding
            // pair.
            double value = sender.Value;
            if (horizontalPadding.Value != value)
            {
                horizontalPadding.Value = value;
            }
            if (horizontalPaddingSlider.Value != value)
            {
                horizontalPaddingSlider.Value = value;
            }

            return base.OnRun(args);
        }
    }

    class VerticalPaddingActor : TextTo3DActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            INumberEditable sender = args.Sender as INumberEditable;
            if (null == sender)
            {
                return false;
            }

            // Same sync for the vertical padding pair.
            double value = sender.Value;
            if (verticalPadding.Value != value)
            {
                verticalPadding.Value = value;
            }
            if (verticalPaddingSlider.Value != value)
            {
                verticalPaddingSlider.Value = value;
            }

            return base.OnRun(args);
        }
    }

    class PanelDepthActor : TextTo3DActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            INumberEditable sender = args.Sender as INumberEditable;
            if (null == sender)
            {
                return false;
            }

            // Same sync for the panel depth pair.
            double value = sender.Value;
            if (panelDepth.Value != value)
            {
                panelDepth.Value = value;
            }
            if (panelDepthSlider.Value != value)
            {
                panelDepthSlider.Value = value;
            }

            return base.OnRun(args);
        }
    }

    class SetLightColorActor : TextTo3DActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            ColorPicker sender = args.Sender as ColorPicker;
            // A picker without a current colour returns false and leaves the button unchanged.
            if (null == sender || null == sender.CurrentColor)
            {
                return false;
            }

            // Stores the picked colour on the button, so the base OnRun packs it into LightColor.
            lightColor.ColorInfo = sender.CurrentColor;

            return base.OnRun(args);
        }
    }

    class ExportToStlActor : TextTo3DActor
    {
        /// <summary>
        /// Does not call the base OnRun. It asks for a target path with a save dialog owned by the
        /// frame window and has the native engine write the file; cancelling returns false and
        /// writes nothing.
        /// </summary>
        protected override bool OnRun(RunEventArgs args)
        {
            System.IntPtr hWnd = App.Instance.FrameWindow.GetWindowHandle();

            HncBaseModule.ExplorerStyleFileDlg dialog
                = new HncBaseModule.ExplorerStyleFileDlg(HncBaseModule.ExplorerStyleFileDlg.DIALOG_TYPE.SAVE, App.ControlEngine.Framework as HncBaseModule.IStringSiteCli);

            dialog.SetTitle(App.StringManager.GetString("IDS_SaveSTL", false));
            dialog.SetFileName(App.StringManager.GetString("IDS_STLFile", false));
            dialog.SetDefaultExtension(App.StringManager.GetString("IDS_STLFile", false));

            dialog.SetFilter(App.StringManager.GetString("IDS_STLFormat", false));
            dialog.SetFilterIndex(0);

            if (false == dialog.ShowDialog(hWnd))
            {
                return false;
            }

            string stlFilePath = dialog.GetPathName();

            App.Instance.NativeEngine.SaveFile(stlFilePath);

            return true;
        }
    }

    class ExitActor : TextTo3DActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            // Closes the current frame without sending any settings.
            App.FrameManager.CloseCurrentFrame();
            return true;
        }
    }
    #endregion
}
