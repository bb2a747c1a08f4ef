// Stand-in for the outside frame-and-control engine (Hnc.Controls.Widgets): the controls a layout
// holds. Nothing is drawn: each control keeps its state, and its one public method stands for a
// person's click or edit and runs the actor that its layout names. Written from the program's calls;
// see README.md.
namespace Hnc.Controls.Widgets
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    public abstract class Widget
    {
        public string Id
        {
            get;
            internal set;
        }

        /// <summary>
        /// The full name of the actor class, or null when the control names none.
        /// </summary>
        internal string ActorName;

        /// <summary>
        /// The program's assembly, which holds the actor classes.
        /// </summary>
        internal Assembly ActorAssembly;

        /// <summary>
        /// Creates the actor at use, runs it with this control as the sender and disposes it.
        /// Setting a control's state from code runs no actor.
        /// </summary>
        protected bool RunActor()
        {
            if (null == ActorName)
            {
                return false;
            }

            IActor actor = (IActor)Activator.CreateInstance(ActorAssembly.GetType(ActorName, true));
            try
            {
                return actor.Run(new RunEventArgs(this));
            }
            finally
            {
                IDisposable disposable = actor as IDisposable;
                if (null != disposable)
                {
                    disposable.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// A control with items, one or none of them picked.
    /// </summary>
    public abstract class ItemsWidget : Widget
    {
        private readonly List<string> items;
        private int selectedIndex;

        internal ItemsWidget(List<string> items, int selectedIndex)
        {
            this.items = items;
            Selected = selectedIndex;
        }

        /// <summary>
        /// -1 when nothing is picked.
        /// </summary>
        protected int Selected
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                if (value < -1 || value >= items.Count)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                selectedIndex = value;
            }
        }

        protected string SelectedItem
        {
            get
            {
                return -1 == selectedIndex ? null : items[selectedIndex];
            }
        }

        /// <summary>
        /// A person picks an item.
        /// </summary>
        public bool Select(int index)
        {
            Selected = index;
            return RunActor();
        }
    }

    public class Edit : Widget, ITextEditable
    {
        public string Text
        {
            get;
            set;
        }

        public bool Input(string text)
        {
            Text = text;
            return RunActor();
        }
    }

    /// <summary>
    /// A picked item reaches the edit part through the actor.
    /// </summary>
    public class Combo : ItemsWidget, ITextEditable
    {
        internal Combo(List<string> items, int selectedIndex)
            : base(items, selectedIndex)
        {
            EditingText = SelectedItem ?? string.Empty;
        }

        /// <summary>
        /// The text in the edit part.
        /// </summary>
        public string EditingText
        {
            get;
            private set;
        }

        public string Text
        {
            get
            {
                return EditingText;
            }
            set
            {
                EditingText = value;
            }
        }

        public object GetSelectedItem()
        {
            return SelectedItem;
        }
    }

    public class CheckButton : Widget, ICheckable
    {
        public bool? IsChecked
        {
            get;
            set;
        }

        /// <summary>
        /// A person's click; the actor flips the check.
        /// </summary>
        public bool Click()
        {
            return RunActor();
        }
    }

    /// <summary>
    /// A spin box or a slider.
    /// </summary>
    public class NumberEdit : Widget, INumberEditable
    {
        public double Value
        {
            get;
            set;
        }

        public bool Input(double value)
        {
            Value = value;
            return RunActor();
        }
    }

    public class ListBox : ItemsWidget, ISelectEditable
    {
        internal ListBox(List<string> items, int selectedIndex)
            : base(items, selectedIndex)
        {
        }

        public int SelectedIndex
        {
            get
            {
                return Selected;
            }
            set
            {
                Selected = value;
            }
        }
    }

    public class ColorButton : Widget
    {
        public ColorInfo ColorInfo
        {
            get;
            set;
        }

        public bool Click()
        {
            return RunActor();
        }
    }

    public class ColorPicker : Widget
    {
        /// <summary>
        /// The colour a person picked, null until then.
        /// </summary>
        public ColorInfo CurrentColor
        {
            get;
            private set;
        }

        public bool Pick(ColorInfo color)
        {
            CurrentColor = color;
            return RunActor();
        }
    }

    public class Button : Widget
    {
        public bool Click()
        {
            return RunActor();
        }
    }
}
