// Stand-in for the host program's window classes: a window binds its skin's list controls, and
// the window manager keeps the active and the previous window. Nothing is drawn.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace MediaPortal.GUI.Library
{
    public class GUIWindow
    {
        private readonly Dictionary<int, GUIControl> controls = new Dictionary<int, GUIControl>();

        public virtual int GetID { get; set; }

        public virtual bool Init()
        {
            return false;
        }

        /// <summary>
        /// Returns false when the skin file is missing. Else each list control of the skin is
        /// created and set into the field marked [SkinControl] with its id. A path with
        /// backslashes is read as the Windows host would.
        /// </summary>
        public bool Load(string skinFileName)
        {
            string path = skinFileName.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(path))
            {
                return false;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            FieldInfo[] fields = GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (XmlNode node in doc.SelectNodes("/window/controls/control[type='listcontrol']"))
            {
                GUIListControl control = new GUIListControl(int.Parse(node.SelectSingleNode("id").InnerText));
                controls[control.GetID] = control;
                foreach (FieldInfo field in fields)
                {
                    SkinControlAttribute mark = (SkinControlAttribute)field.GetCustomAttribute(typeof(SkinControlAttribute));
                    if (mark != null && mark.ID == control.GetID)
                    {
                        field.SetValue(this, control);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The control with this id that the skin holds, or null.
        /// </summary>
        public GUIControl GetControl(int id)
        {
            GUIControl control;
            return controls.TryGetValue(id, out control) ? control : null;
        }

        protected virtual void OnPageLoad()
        {
        }

        public virtual void OnAction(Action action)
        {
        }

        protected virtual void OnClicked(int controlId, GUIControl control, Action.ActionType actionType)
        {
        }

        /// <summary>
        /// Lets the window fill its controls, which keep what they held when it was left.
        /// </summary>
        internal void Activate()
        {
            OnPageLoad();
        }

        internal void Click(GUIControl control)
        {
            OnClicked(control.GetID, control, Action.ActionType.ACTION_SELECT_ITEM);
        }
    }

    public static class GUIWindowManager
    {
        /// <summary>
        /// The id of the home screen, which is no window of a plug-in.
        /// </summary>
        public const int Home = 0;

        private static readonly Dictionary<int, GUIWindow> windows = new Dictionary<int, GUIWindow>();
        private static int previousWindow = Home;

        public static int ActiveWindow { get; private set; }

        public static void Add(GUIWindow window)
        {
            windows[window.GetID] = window;
        }

        public static void ActivateWindow(int windowId)
        {
            GUIWindow window = windows[windowId];
            if (ActiveWindow != windowId)
            {
                previousWindow = ActiveWindow;
                ActiveWindow = windowId;
            }
            window.Activate();
        }

        public static void ShowPreviousWindow()
        {
            ActiveWindow = previousWindow;
            previousWindow = Home;
        }

        /// <summary>
        /// Clicks a control of the active window, as selecting an entry with the remote does.
        /// </summary>
        public static void SendClick(GUIControl control)
        {
            windows[ActiveWindow].Click(control);
        }
    }
}
