// Stand-in for the host program's shared services: actions, the property store, the skin folder,
// the wait cursor and the log.
using System;
using System.Collections.Generic;

namespace MediaPortal.GUI.Library
{
    public class Action
    {
        public enum ActionType
        {
            ACTION_SELECT_ITEM,
            ACTION_PREVIOUS_MENU
        }

        public Action(ActionType type)
        {
            wID = type;
        }

        public ActionType wID { get; set; }
    }

    /// <summary>
    /// The properties that skins show, by name. Windows set them from any thread.
    /// </summary>
    public static class GUIPropertyManager
    {
        private static readonly SortedDictionary<string, string> properties = new SortedDictionary<string, string>();

        public static void SetProperty(string tag, string tagValue)
        {
            lock (properties)
            {
                properties[tag] = tagValue;
            }
        }

        public static string GetProperty(string tag)
        {
            lock (properties)
            {
                string value;
                return properties.TryGetValue(tag, out value) ? value : string.Empty;
            }
        }

        public static SortedDictionary<string, string> Properties
        {
            get
            {
                lock (properties)
                {
                    return new SortedDictionary<string, string>(properties);
                }
            }
        }
    }

    public static class GUIGraphicsContext
    {
        /// <summary>
        /// The folder of the skin in use.
        /// </summary>
        public static string Skin { get; set; }
    }

    /// <summary>
    /// Nothing is drawn, so the wait cursor has nothing to show.
    /// </summary>
    public static class GUIWaitCursor
    {
        public static void Show()
        {
        }

        public static void Hide()
        {
        }
    }

    public static class Log
    {
        public static void Error(string message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }
}
