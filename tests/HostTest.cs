using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using GTA;

namespace DuffelBagDeliveryBusiness.Tests
{
    /// <summary>
    /// Each test plays a new game in its own copy of the game folder: the script, its sounds and the shipped INI,
    /// with the saved values it starts from. The world is global, so tests run one at a time.
    /// </summary>
    public abstract class HostTest
    {
        static string Metadata(string key)
        {
            return typeof(HostTest).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == key).Value;
        }

        string Folder;
        StringWriter screen = new StringWriter();

        string IniPath
        {
            get { return Path.Combine(Folder, "scripts", "DuffelBagDeliveryBusiness.ini"); }
        }

        /// <summary>A new game from the shipped INI with these saved values ("Key=Value"); what the start showed.</summary>
        protected string Start(params string[] saved)
        {
            Folder = Path.Combine(Path.GetTempPath(), "duffelbag-tests", Guid.NewGuid().ToString("N"));
            string scripts = Path.Combine(Metadata("GameFolder"), "scripts");
            foreach (string file in Directory.GetFiles(scripts, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(Folder, "scripts", file.Substring(scripts.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            string ini = File.ReadAllText(Metadata("ShippedIni"));
            foreach (string value in saved)
            {
                string key = value.Substring(0, value.IndexOf('='));
                ini = Regex.Replace(ini, "^" + Regex.Escape(key) + "=.*$", value, RegexOptions.Multiline);
            }
            File.WriteAllText(IniPath, ini);
            Environment.CurrentDirectory = Folder;
            screen = new StringWriter();
            Host.Out = screen;
            Host.Start();
            return Take();
        }

        /// <summary>Types the commands; what the screen showed meanwhile.</summary>
        protected string Run(params string[] commands)
        {
            foreach (string command in commands)
            {
                Host.Command(command);
            }
            return Take();
        }

        /// <summary>
        /// Ticks until the screen shows the text, a frame's time apart: sounds load in the background, so a stage that
        /// waits for one goes on a few frames later, in real time.
        /// </summary>
        protected string TickUntil(string text)
        {
            string seen = "";
            for (int i = 0; i < 300 && !seen.Contains(text); i++)
            {
                seen += Run("tick");
                Thread.Sleep(16);
            }
            return seen;
        }

        /// <summary>The game ends and starts again from what it saved.</summary>
        protected string Restart()
        {
            Host.Command("quit");
            Host.Start();
            return Take();
        }

        /// <summary>Sits at the computer and enters it, until its menu shows.</summary>
        protected string UseComputer()
        {
            return Run("tick", "at 907.9669 -3207.563 -97.18796", "tick", "press Context", "tick", "press Attack", "tick 4");
        }

        /// <summary>Moves the open menu's selection to each item in turn and accepts it.</summary>
        protected string Select(string shown, params string[] items)
        {
            foreach (string item in items)
            {
                string[] menu = shown.Substring(shown.LastIndexOf("menu: ")).Split('\n');
                int from = Array.FindIndex(menu, line => line.StartsWith("> "));
                int to = Array.FindIndex(menu, line => line.Substring(System.Math.Min(2, line.Length)) == item);
                Xunit.Assert.True(to > 0, item + " is not in the menu: " + string.Join("|", menu));
                for (int i = System.Math.Min(from, to); i < System.Math.Max(from, to); i++)
                {
                    shown += Run(to > from ? "press FrontendDown" : "press FrontendUp", "tick");
                }
                shown += Run("press FrontendAccept", "tick", "tick");
            }
            return shown;
        }

        string Take()
        {
            string text = screen.ToString();
            screen.GetStringBuilder().Clear();
            return text;
        }

        protected string Saved(string key)
        {
            return Regex.Match(File.ReadAllText(IniPath), "^" + Regex.Escape(key) + "=(.*)$", RegexOptions.Multiline).Groups[1].Value.Trim();
        }
    }
}
