// Stand-in for the host program's plug-in interfaces and attributes: only the members that the
// plug-in implements or the stand-in host reads.
using System;

namespace MediaPortal.GUI.Library
{
    /// <summary>
    /// A plug-in that the host lists in its plug-in menu and whose setup it can open.
    /// </summary>
    public interface ISetupForm
    {
        string PluginName();
        string Description();
        string Author();
        void ShowPlugin();
        bool CanEnable();
        int GetWindowId();
        bool DefaultEnabled();
        bool HasSetup();
        bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage);
    }

    /// <summary>
    /// A plug-in that says whether its button belongs on the default home screen.
    /// </summary>
    public interface IShowPlugin
    {
        bool ShowDefaultHome();
    }

    /// <summary>
    /// Names the embedded resources that hold the plug-in's enabled and disabled icons.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginIconsAttribute : Attribute
    {
        public PluginIconsAttribute(string activeImageName, string deactiveImageName)
        {
            ActiveImageName = activeImageName;
            DeactiveImageName = deactiveImageName;
        }

        public string ActiveImageName { get; private set; }
        public string DeactiveImageName { get; private set; }
    }

    /// <summary>
    /// Marks a window field that GUIWindow.Load binds to the skin's control with this id.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SkinControlAttribute : Attribute
    {
        public SkinControlAttribute(int id)
        {
            ID = id;
        }

        public int ID { get; private set; }
    }
}
