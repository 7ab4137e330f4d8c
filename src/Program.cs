/*
 * Starts the notes program: sets visual styles, lets only one instance run, prepares the notes
 * folder and reports any repair, recovers missing configuration files and then runs the main
 * window on the prepared environment. The finally block calls env.Cleanup on every path after env
 * exists, including each early return.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Notatnik
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            NotatnikEnv env = new NotatnikEnv();
            // The saving thread is a foreground thread: every way out stops it.
            try
            {
                // When another instance already runs, the message is shown and Main returns; the
                // finally below still calls Cleanup.
                if (!env.StartSingleInstance())
                {
                    MessageBox.Show(NotatnikConsts.ProductName + " is already running.", NotatnikConsts.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                try
                {
                    switch (env.PrepareEnvironment())
                    {
                        case NotatnikEnvironmentPreparationResult.BadIndexRepaired:
                            MessageBox.Show("The notes index was missing and has been repaired.", NotatnikConsts.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        case NotatnikEnvironmentPreparationResult.ConfigDirectoryRepaired:
                            MessageBox.Show("The notes folder was missing and has been set up anew.", NotatnikConsts.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Only after the folder was set up anew is env.Load called before the
                            // window is built.
                            env.Load();
                            break;
                        case NotatnikEnvironmentPreparationResult.ModeDetectionFailure:
                            // This result becomes a NotatnikException, so the catch below shows it
                            // and returns, the same path as an exception from PrepareEnvironment
                            // itself.
                            throw new NotatnikException("The notes folder could not be found.");
                    }
                }
                catch (NotatnikException e)
                {
                    MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                ArrayList entries = new ArrayList();
                env.GatherRecoverInfo(entries, true);
                // RecoverConfigurationFiles runs only when GatherRecoverInfo put at least one
                // entry in the list.
                if (entries.Count > 0)
                {
                    env.RecoverConfigurationFiles();
                }

                Application.Run(new frmMain(env));
            }
            finally
            {
                env.Cleanup();
            }
        }
    }
}
