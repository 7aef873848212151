// Stand-in for the host program's controls: a list control holds its items and which one is
// selected; nothing is drawn. As the host draws the lists on its GUI thread, the thread that made
// a list is the only one that may add to it.
using System;
using System.Collections.Generic;
using System.Threading;

namespace MediaPortal.GUI.Library
{
    public class GUIControl
    {
        public GUIControl(int id)
        {
            GetID = id;
        }

        public int GetID { get; private set; }
    }

    public class GUIListControl : GUIControl
    {
        private readonly List<GUIListItem> items = new List<GUIListItem>();
        private readonly Thread guiThread = Thread.CurrentThread;

        public GUIListControl(int id) : base(id)
        {
        }

        public List<GUIListItem> ListItems
        {
            get { return items; }
        }

        public int SelectedListItemIndex { get; set; }

        /// <summary>
        /// The selected item, or null when the index points at no item.
        /// </summary>
        public GUIListItem SelectedListItem
        {
            get
            {
                if (SelectedListItemIndex < 0 || SelectedListItemIndex >= items.Count)
                {
                    return null;
                }
                return items[SelectedListItemIndex];
            }
        }

        public void Add(GUIListItem item)
        {
            if (Thread.CurrentThread != guiThread)
            {
                throw new InvalidOperationException("List " + GetID + " was changed off the GUI thread");
            }
            items.Add(item);
        }
    }

    public class GUIListItem
    {
        public string Label { get; set; }
        public string Label2 { get; set; }
        public string Label3 { get; set; }
        public string IconImage { get; set; }
        public int ItemId { get; set; }
    }
}
