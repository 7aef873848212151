// Stand-in for the host program's controls: a list control holds its items and which one is
// selected; nothing is drawn.
using System.Collections.Generic;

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
