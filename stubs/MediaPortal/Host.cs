// Stand-in for the host program's part: it lists the plug-in, loads its window and drives it by
// typed commands, printing the window's lists and properties as its screen.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using MediaPortal.GUI.Library;
using Action = MediaPortal.GUI.Library.Action;

namespace MediaPortal
{
    public class Host
    {
        private readonly ISetupForm plugin;
        private readonly GUIWindow window;
        private readonly TextWriter output;
        private readonly WorkContext work = new WorkContext();

        public Host(ISetupForm plugin, TextWriter output)
        {
            this.plugin = plugin;
            this.window = (GUIWindow)plugin;
            this.output = output;
        }

        /// <summary>
        /// Lists the plug-in, its home button and its icons, then loads its window from the skin.
        /// </summary>
        public bool Start(string skinFolder)
        {
            output.WriteLine("Plug-in: {0} - {1}, by {2}; setup: {3}; can enable: {4}; enabled by default: {5}; window {6}",
                plugin.PluginName(), plugin.Description(), plugin.Author(), plugin.HasSetup(), plugin.CanEnable(),
                plugin.DefaultEnabled(), plugin.GetWindowId());
            string text, image, imageFocus, picture;
            if (plugin.GetHome(out text, out image, out imageFocus, out picture))
            {
                IShowPlugin show = plugin as IShowPlugin;
                output.WriteLine("Home button: '{0}', image '{1}', focus '{2}', hover picture '{3}'; on the default home: {4}",
                    text, image, imageFocus, picture, show != null && show.ShowDefaultHome());
            }
            PluginIconsAttribute icons = plugin.GetType().GetCustomAttribute<PluginIconsAttribute>();
            if (icons != null)
            {
                foreach (string name in new[] { icons.ActiveImageName, icons.DeactiveImageName })
                {
                    using (Stream stream = plugin.GetType().Assembly.GetManifestResourceStream(name))
                    {
                        if (stream == null)
                        {
                            output.WriteLine("Icon {0}: missing", name);
                            continue;
                        }
                        using (Image icon = Image.FromStream(stream))
                        {
                            output.WriteLine("Icon {0}: {1}x{2} pixels", name, icon.Width, icon.Height);
                        }
                    }
                }
            }
            GUIGraphicsContext.Skin = skinFolder;
            if (!window.Init())
            {
                output.WriteLine("Init failed: no window skin in " + skinFolder);
                return false;
            }
            GUIWindowManager.Add(window);
            return true;
        }

        /// <summary>
        /// Reads commands, one a line, until `quit` or the end of input.
        /// </summary>
        public void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null && line.Trim() != "quit")
            {
                Command(line.Trim());
            }
        }

        public void Command(string line)
        {
            try
            {
                if (line == "config")
                {
                    plugin.ShowPlugin();
                }
                else if (line == "open")
                {
                    GUIWindowManager.ActivateWindow(window.GetID);
                    PrintScreen();
                }
                else if (line.StartsWith("select "))
                {
                    Choose(50, line.Substring(7));
                }
                else if (line.StartsWith("item "))
                {
                    Choose(51, line.Substring(5));
                }
                else if (line == "back")
                {
                    window.OnAction(new Action(Action.ActionType.ACTION_PREVIOUS_MENU));
                    if (GUIWindowManager.ActiveWindow == window.GetID)
                    {
                        PrintScreen();
                    }
                    else
                    {
                        output.WriteLine("Back at home");
                    }
                }
                else
                {
                    output.WriteLine("Unknown command: " + line);
                }
            }
            catch (Exception ex)
            {
                output.WriteLine("Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects and clicks the entry of that label, then waits until the window's background
        /// work, which tells the host's synchronization context, has ended.
        /// </summary>
        private void Choose(int listId, string label)
        {
            GUIListControl list = (GUIListControl)window.GetControl(listId);
            int index = list.ListItems.FindIndex(item => item.Label == label);
            if (index < 0)
            {
                output.WriteLine("List {0} has no entry '{1}'", listId, label);
                return;
            }
            list.SelectedListItemIndex = index;
            SynchronizationContext.SetSynchronizationContext(work);
            GUIWindowManager.SendClick(list);
            work.WaitForWork();
            PrintScreen();
        }

        private void PrintScreen()
        {
            foreach (int listId in new[] { 50, 51 })
            {
                output.WriteLine("List {0}:", listId);
                foreach (GUIListItem item in ((GUIListControl)window.GetControl(listId)).ListItems)
                {
                    output.WriteLine(listId == 50 ? "  {0} [{3}]" : "  {0} | {1} | {2} [{3}]", item.Label, item.Label2, item.Label3, item.IconImage);
                }
            }
            foreach (KeyValuePair<string, string> property in GUIPropertyManager.Properties)
            {
                if (property.Key.StartsWith("#onlineShopping."))
                {
                    output.WriteLine("{0} = {1}", property.Key, property.Value);
                }
            }
        }
    }

    /// <summary>
    /// Told when a background worker started on the host's thread starts and ends its work, so the
    /// host can wait for exactly that. What the worker sends or posts to this context runs on the
    /// host's thread while it waits, as the host's GUI thread would run it.
    /// </summary>
    internal class WorkContext : SynchronizationContext
    {
        private readonly Queue<System.Action> calls = new Queue<System.Action>();
        private int pending;

        /// <summary>
        /// The base SynchronizationContext leaves OperationStarted and OperationCompleted empty;
        /// here they count unfinished work in pending, and each completion pulses so WaitForWork
        /// checks again whether pending has reached zero.
        /// </summary>
        public override void OperationStarted()
        {
            lock (this)
            {
                pending++;
            }
        }

        public override void OperationCompleted()
        {
            lock (this)
            {
                pending--;
                Monitor.PulseAll(this);
            }
        }

        /// <summary>
        /// The base Post hands the callback to the thread pool; this one queues it instead, and the
        /// pulse wakes the host's thread waiting in WaitForWork, which then runs it on that thread.
        /// </summary>
        public override void Post(SendOrPostCallback callback, object state)
        {
            lock (this)
            {
                calls.Enqueue(() => callback(state));
                Monitor.PulseAll(this);
            }
        }

        /// <summary>
        /// The base Send runs the callback at once on the caller's thread; this one queues it and
        /// blocks, with Monitor.Wait releasing the lock meanwhile, until WaitForWork has run it,
        /// then rethrows on the caller's thread any exception the callback threw.
        /// </summary>
        public override void Send(SendOrPostCallback callback, object state)
        {
            Exception error = null;
            bool done = false;
            lock (this)
            {
                calls.Enqueue(() =>
                {
                    try
                    {
                        callback(state);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    done = true;
                });
                Monitor.PulseAll(this);
                while (!done)
                {
                    Monitor.Wait(this);
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        public void WaitForWork()
        {
            lock (this)
            {
                while (pending > 0 || calls.Count > 0)
                {
                    if (calls.Count > 0)
                    {
                        calls.Dequeue()();
                        Monitor.PulseAll(this);
                    }
                    else
                    {
                        Monitor.Wait(this);
                    }
                }
            }
        }
    }
}
