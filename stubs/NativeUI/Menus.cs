// Stand-in for the NativeUI menu library: a small working replacement of the members the script calls, written from
// its callers. Menus are real; drawing one is printing it to the host's screen.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA;

namespace NativeUI
{
    public delegate void ItemSelectEvent(UIMenu sender, UIMenuItem selectedItem, int index);

    public class UIMenuItem
    {
        internal readonly string Text;

        public UIMenuItem(string text)
        {
            Text = text;
        }

        /// <summary>The menu this item opens, if any.</summary>
        internal UIMenu Child;
    }

    public class UIMenu
    {
        readonly List<UIMenuItem> items = new List<UIMenuItem>();
        int selected;
        bool visible;
        bool shown;
        internal UIMenu Parent;

        internal readonly string Title;
        readonly string subtitle;

        public UIMenu(string title, string subtitle)
        {
            Title = title;
            this.subtitle = subtitle;
        }
        /// <summary>Open; a menu that closes shows again when it next opens.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                shown &= value;
            }
        }

        public event ItemSelectEvent OnItemSelect;

        public void AddItem(UIMenuItem item)
        {
            items.Add(item);
        }

        /// <summary>The screen's size scaled to a height of 1080.</summary>
        public static SizeF GetScreenResolutionMantainRatio()
        {
            return new SizeF(1920f, 1080f);
        }

        /// <summary>Shows the menu when it opens or its selection moves, and takes its input.</summary>
        internal void Process()
        {
            if (!shown)
            {
                Show();
            }
            if (items.Count > 0 && Game.IsControlJustPressed(2, GTA.Control.FrontendUp))
            {
                selected = (selected + items.Count - 1) % items.Count;
                Show();
            }
            else if (items.Count > 0 && Game.IsControlJustPressed(2, GTA.Control.FrontendDown))
            {
                selected = (selected + 1) % items.Count;
                Show();
            }
            if (items.Count > 0 && Game.IsControlJustPressed(2, GTA.Control.FrontendAccept))
            {
                UIMenuItem item = items[selected];
                if (item.Child != null)
                {
                    Visible = false;
                    item.Child.Visible = true;
                }
                else if (OnItemSelect != null)
                {
                    OnItemSelect(this, item, selected);
                }
            }
            else if (Game.IsControlJustPressed(2, GTA.Control.FrontendCancel))
            {
                Visible = false;
                if (Parent != null)
                {
                    Parent.Visible = true;
                }
            }
        }

        void Show()
        {
            Host.Out.WriteLine("menu: " + Title + " - " + subtitle);
            for (int i = 0; i < items.Count; i++)
            {
                Host.Out.WriteLine((i == selected ? "> " : "  ") + items[i].Text);
            }
            shown = true;
        }
    }

    public class MenuPool
    {
        readonly List<UIMenu> menus = new List<UIMenu>();

        public void Add(UIMenu menu)
        {
            menus.Add(menu);
        }

        /// <summary>Adds an item to the parent that opens a new child menu, subtitled with the item's text.</summary>
        public UIMenu AddSubMenu(UIMenu parent, string text)
        {
            var item = new UIMenuItem(text);
            var child = new UIMenu(parent.Title, text) { Parent = parent };
            item.Child = child;
            parent.AddItem(item);
            Add(child);
            return child;
        }

        public bool IsAnyMenuOpen()
        {
            return menus.Any(m => m.Visible);
        }

        public void ProcessMenus()
        {
            UIMenu open = menus.FirstOrDefault(m => m.Visible);
            if (open != null)
            {
                open.Process();
            }
        }

        public void CloseAllMenus()
        {
            foreach (UIMenu menu in menus)
            {
                menu.Visible = false;
            }
        }
    }

    public class Sprite
    {
        public Sprite(string textureDict, string textureName, Point position, Size size, float heading, Color color)
        {
        }

        /// <summary>Sprites show nothing: the renderer is not rebuilt.</summary>
        public void Draw()
        {
        }
    }

    public class UIResText
    {
        public enum Alignment
        {
            Left,
            Centered
        }

        readonly UIText text;

        public UIResText(string caption, Point position, float scale, Color color, GTA.Font font, Alignment justify)
        {
            text = new UIText(caption, position, scale, color, font, justify == Alignment.Centered);
        }

        public void Draw()
        {
            text.Draw();
        }
    }
}
