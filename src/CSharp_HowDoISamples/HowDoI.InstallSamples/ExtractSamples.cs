/*
 * Unpacks four sample archives during setup by running a bundled 7z.exe once per archive, each
 * into a folder named after it. Every path comes from GetBasePath, which climbs two folders above
 * the running assembly's folder. Install extracts the archives one after another and then calls
 * the base installer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace ExtractSamples
{
    // Installer that extracts the sample projects when run by the setup
    [RunInstaller(true)]
    public class ExtractSamples : Installer
    {
        public override void Install(IDictionary stateSaver)
        {
            // Each call waits for its extraction to end, so the archives unpack one at a time.
            ExtractZipFile(GetBasePath() + @"\Samples\CSharp HowDoISamples.zip", GetBasePath() + @"\Samples\CSharp HowDoISamples");
            ExtractZipFile(GetBasePath() + @"\Samples\CSharp HowDoISamples.Web.zip", GetBasePath() + @"\Samples\CSharp HowDoISamples.Web");

            ExtractZipFile(GetBasePath() + @"\Samples\VB HowDoISamples.zip", GetBasePath() + @"\Samples\VB HowDoISamples");
            ExtractZipFile(GetBasePath() + @"\Samples\VB HowDoISamples.Web.zip", GetBasePath() + @"\Samples\VB HowDoISamples.Web");

            base.Install(stateSaver);
        }

        private void ExtractZipFile(string zipFile, string targetPath)
        {
            Process p = new Process();
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;

            try
            {
                p.StartInfo.FileName = GetBasePath() + @"\Miscellaneous\InstallationFiles\7z.exe";
                // "x" extracts with full paths, "-y" answers yes to prompts such as overwrites,
                // and "-o" names the output folder; the quotes keep paths with spaces whole.
                p.StartInfo.Arguments = string.Format("x \"{0}\" -y -o\"{1}\"", zipFile, targetPath);
                p.Start();
                p.WaitForExit();
            }
            catch (Exception)
            {
                // Do nothing
            }
        }

        private string GetBasePath()
        {
            // Get the current assembly location.
            string currentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\";

            DirectoryInfo di = new DirectoryInfo(currentPath);

            // Get the full path.
            string basePath = di.Parent.Parent.FullName;

            // return the base path.
            return basePath;
        }

        /// <summary>
        /// Calls to this method are compiled in only when the INDEBUG symbol is defined.
        /// </summary>
        [Conditional("INDEBUG")]
        private void TraceMessage(string value)
        {
            Trace.WriteLine(string.Format("Install: {0}", value));
        }
    }
}
