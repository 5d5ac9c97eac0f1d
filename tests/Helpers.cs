using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// message boxes and CPU time are watched: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Helpers
    {
        /// <summary>
        /// A title with the copyright words the engine asks for
        /// </summary>
        public const string Title = "Robot Control - 星光电子坊 www.control-lab.example";

        /// <summary>
        /// Runs action, closes each message box it shows, and gives the caption of the last one (null: none)
        /// </summary>
        public static string CloseBoxes(Action action)
        {
            string caption = null;
            // A Forms timer ticks on this thread only inside a message loop, such as a modal
            // box's, so boxes are closed while action is still running.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Copied first, as closing a form removes it from OpenForms.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        caption = form.Text;
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return caption;
        }

        /// <summary>
        /// Reads count bytes from what the robot received
        /// </summary>
        public static byte[] Receive(Stream stream, int count)
        {
            byte[] data = new byte[count];
            for (int read = 0; read < count; )
            {
                // Read may return fewer bytes than asked, hence the loop.
                read += stream.Read(data, read, count - read);
            }
            return data;
        }

        /// <summary>
        /// Waits up to five seconds for condition
        /// </summary>
        public static bool WaitUntil(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed.TotalSeconds < 5)
            {
                Thread.Sleep(20);
            }
            // Checked once more so a success right at the deadline still counts.
            return condition();
        }
    }
}
