// Stand-in for the host program: it loads the window plug-in that lies beside it, sets the skin
// folder beside it, and reads typed commands from standard input until `quit`.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using MediaPortal.GUI.Library;

namespace MediaPortal
{
    public static class Program
    {
        [STAThread]
        public static int Main()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            Type plugin = Directory.GetFiles(folder, "*.dll")
                .SelectMany(file => Assembly.LoadFrom(file).GetExportedTypes())
                .FirstOrDefault(type => typeof(ISetupForm).IsAssignableFrom(type) && typeof(GUIWindow).IsAssignableFrom(type));
            if (plugin == null)
            {
                Console.WriteLine("No window plug-in in " + folder);
                return 1;
            }
            Host host = new Host((ISetupForm)Activator.CreateInstance(plugin), Console.Out);
            host.Start(Path.Combine(folder, "skin"));
            host.Run(Console.In);
            return 0;
        }
    }
}
