// Stand-in for the outside native module AppModule, the 3D engine that builds and draws the text's
// mesh. That renderer is not rebuilt: this stand-in keeps the data, tracks unsaved changes and writes
// an ASCII STL file with no facets. See README.md.
namespace AppModule
{
    using System.Collections.Generic;
    using System.IO;

    public interface IResSiteCli
    {
    }

    /// <summary>
    /// Everything the program sends for one model.
    /// </summary>
    public class DataBag
    {
        public string ContentText { get; set; }
        public string FontName { get; set; }
        public float FontHeight { get; set; }
        public float TextDepth { get; set; }
        public float HorizontalPadding { get; set; }
        public float VerticalPadding { get; set; }
        public float PanelDepth { get; set; }

        /// <summary>
        /// System.Drawing.FontStyle bits.
        /// </summary>
        public int FontStyle { get; set; }
        public bool FlipText { get; set; }

        /// <summary>
        /// Key -1 no warp, 0 the shape list, 1 the warp list; the value is the picked index.
        /// </summary>
        public KeyValuePair<int, int> TextWarpStyle { get; set; }

        /// <summary>
        /// 0x00RRGGBB.
        /// </summary>
        public uint LightColor { get; set; }
    }

    public class NativeEngine
    {
        private DataBag data;
        private bool isDirty;

        /// <summary>
        /// The resource site is not used by the stand-in.
        /// </summary>
        public NativeEngine(IResSiteCli resSite)
        {
        }

        public void SetData(DataBag data)
        {
            this.data = data;
            isDirty = true;
        }

        /// <summary>
        /// True from a SetData until the next SaveFile.
        /// </summary>
        public bool IsDirty()
        {
            return isDirty;
        }

        /// <summary>
        /// Writes an ASCII STL file whose solid is named after the text; the mesh is the renderer's.
        /// </summary>
        public void SaveFile(string path)
        {
            string name = null == data ? string.Empty : data.ContentText;
            File.WriteAllText(path, "solid " + name + "\nendsolid " + name + "\n");
            isDirty = false;
        }
    }
}
