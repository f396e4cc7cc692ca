/*
 * Runs the diagnostics program under mono from the test output folder, once plain and once with
 * /fix, and checks its standard output line by line. Each of three assemblies must load and list
 * its version and type count, and four components must report why they can't be created. Only /fix
 * adds the re-registration steps, five of them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace MiraViaTools.Tests
{
    /// <summary>Job 1: TBDiag.exe run as a user runs it, beside the assemblies it tests.</summary>
    public class DiagnosticsTests
    {
        static string[] Run(string args, out int exitCode)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "TBDiag.exe " + args)
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            // Standard output is read to its end before waiting, so the child can't block on a
            // full pipe while the test waits for it to exit; the wait gives up after 60 seconds.
            using (Process p = Process.Start(start))
            {
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(60000), "TBDiag did not exit");
                exitCode = p.ExitCode;
                // Splitting on '\n' and trimming '\r' handles both line endings; blank lines are
                // dropped, so Last() is the last printed text.
                return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
            }
        }

        [Fact]
        public void TBDiagListsTheAssembliesAndTheProgIdReasonsAndFixReportsItsSteps()
        {
            foreach (string args in new[] { "", "/fix" })
            {
                string[] lines = Run(args, out int exitCode);

                Assert.Equal(0, exitCode);
                foreach (string assembly in new[] { "ArcMiraViaCommon", "ArcMiraViaQuarteringTool", "ArcMiraViaMetesBoundsTool" })
                {
                    Assert.Contains("Loaded " + assembly + " assembly successfully.", lines);
                    Assert.Contains(lines, l => l.StartsWith("Assembly: " + assembly + ", Version=1.0.40.28") && l.EndsWith(" types"));
                }
                Assert.Contains(lines, l => l.StartsWith("Type #") && l.Contains(": QuarteringTool is "));
                foreach (string component in new[] { "Quartering Toolbar", "Quartering Tool", "Metes & Bounds Toolbar", "Metes & Bounds Tool" })
                    Assert.Contains(lines, l => l.StartsWith("Unable to create " + component + ": ") && l.Length > ("Unable to create " + component + ": ").Length);
                Assert.Equal(args == "/fix", lines.Contains("Attempting to re-register assemblies"));
                Assert.Equal(args == "/fix" ? 5 : 0, lines.Count(l => l.StartsWith("Registering w/ ")));
                Assert.Equal("Diagnostics completed.", lines.Last());
            }
        }
    }
}
