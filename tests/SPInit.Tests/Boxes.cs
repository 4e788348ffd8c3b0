using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SPInit.Tests
{
    /// <summary>
    /// Answers the program's message boxes while it lives, on the thread that made it, and keeps
    /// their texts. With CloseForms it closes the program's own windows too, once they are shown.
    /// </summary>
    public sealed class Boxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public bool CloseForms;
        private readonly Timer timer = new Timer();

        public Boxes()
        {
            timer.Interval = 10;
            timer.Tick += delegate { AnswerOpenBoxes(); };
            timer.Start();
        }

        private void AnswerOpenBoxes()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    form.DialogResult = Answer;
                }
                else if (CloseForms && form.Visible)
                {
                    form.Close();
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }

        /// <summary>
        /// Empties the folder of the running exe of the program's licence files, ATBak and
        /// SPInit.LOG, and points Program.SPFile at its ATADPS.DAT.
        /// </summary>
        public static void Clean()
        {
            string folder = Application.StartupPath;
            foreach (string f in Directory.GetFiles(folder, "ATADPS*.DAT")) File.Delete(f);
            if (Directory.Exists(Path.Combine(folder, "ATBak"))) Directory.Delete(Path.Combine(folder, "ATBak"), true);
            File.Delete(Path.Combine(folder, "SPInit.LOG"));
            Program.SPFile = Path.Combine(folder, "ATADPS.DAT");
            Program.m_license.Clear();
        }

        public static string Log
        {
            get { return File.ReadAllText(Path.Combine(Application.StartupPath, "SPInit.LOG")); }
        }

        /// <summary>
        /// Runs SPInit.exe's own Main in a process of this program, with args on its command line,
        /// and gives its exit code and the texts of its message boxes.
        /// </summary>
        public static int RunSPInit(string args, out string[] texts)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + typeof(Boxes).Assembly.Location + "\" --spinit " + args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process p = Process.Start(psi))
            {
                texts = p.StandardOutput.ReadToEnd().Split('\0');
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        /// <summary>
        /// The test program's entry: "--spinit ARGS" runs SPInit's Main (see RunSPInit), its message
        /// boxes answered and their texts written out when the process ends; else xunit's runner.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length == 0 || args[0] != "--spinit")
                return Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
            Boxes boxes = new Boxes();
            boxes.CloseForms = true;
            AppDomain.CurrentDomain.ProcessExit += delegate { Console.Write(string.Join("\0", boxes.Texts)); };
            typeof(Program).Assembly.EntryPoint.Invoke(null, null);
            return 0;
        }
    }
}
