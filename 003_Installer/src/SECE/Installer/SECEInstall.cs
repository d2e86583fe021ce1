/*
 * Copies a Space Engineers install into the SECE folder, substituting patched files, after the
 * game files pass a hash check. The constructor loads manifest.dat, and Precheck hashes each Check
 * entry under SEInstallDir. Install runs DoInstall on a new thread, which empties SECEInstallDir
 * and copies every game file, using data\<hash>.bin in place of any file whose SHA-256 matches. It
 * then copies each manifest Add entry. Progress goes out through ProgressUpdate and success
 * through InstallComplete, both raised on the worker thread, and both directory fields must be set
 * beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using System.Security.Cryptography;
using System.Threading;

namespace SECE.Installer
{
    public class SECEInstall
    {
        public string SEInstallDir = null;
        public string SECEInstallDir = null;
        Manifest manifest;
        FileSizeFormatProvider fsizeprovider = new FileSizeFormatProvider();

        public SECEInstall()
        {
            // manifest.dat here and the data folder used later are resolved against the process's
            // current directory.
            manifest = Newtonsoft.Json.JsonConvert.DeserializeObject<Manifest>(File.ReadAllText("manifest.dat"));
        }

        /// <summary>
        /// Builds a relative URI from a to b, unescapes only %20 back to spaces, and strips every
        /// "SpaceEngineers/" occurrence from the result.
        /// </summary>
        public string uriRelPath(string a, string b)
        {
            Uri folderPath = new Uri(a);
            Uri filePath = new Uri(b);
            return folderPath.MakeRelativeUri(filePath).ToString().Replace("%20", " ").Replace("SpaceEngineers/","");
        }

        /// <summary>
        /// Walks both full paths segment by segment and adds one ".." for each unmatched start
        /// segment, then appends the rest of the target. For example, start C:\Games\SE with path
        /// C:\Games\SE\Bin\a.dll gives Bin\a.dll, while C:\Games\Other\x gives ..\Other\x. The
        /// segment comparison is case-sensitive.
        /// </summary>
        public string getRelPath(string path, string start = ".")
        {
            var pathParts = Path.GetFullPath(start).TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);
            var fileParts = Path.GetFullPath(path).Split(Path.DirectorySeparatorChar);
            var result = new List<string>();

            int i;
            for (i = 0; i < Math.Min(pathParts.Length, fileParts.Length); i++)
            {
                if (pathParts[i] != fileParts[i])
                {
                    break;
                }
                result.Add(pathParts[i]);
            }

            List<string> answer = new List<string>();
            int joints = pathParts.Length - i;
            if (joints > 0)
            {
                for (int q = 0; q < joints; q++)
                {
                    answer.Add("..");
                }
            }
            answer.AddRange(fileParts.Skip(i));
            return String.Join("\\", answer);
        }

        private static string sha256sum(string file)
        {
            // FileShare.ReadWrite lets files held open elsewhere still be hashed, and the 16 MB
            // buffer reads large files in big chunks.
            using (var fileStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1024 * 1024 * 16))
            {
                SHA256 shaM = new SHA256Managed();
                // Lowercase hex without dashes, the form compared with manifest hashes and used to
                // name the data\*.bin patch files.
                return BitConverter.ToString(shaM.ComputeHash(fileStream)).Replace("-", string.Empty).ToLower();
            }
        }

        /// <summary>
        /// Stops at the first missing or mismatched file and prints its relative path to the
        /// console; a null or empty SEInstallDir fails the directory test. On success, error keeps
        /// the success text.
        /// </summary>
        public bool Precheck(out string error)
        {
            error = "SE Installation verified!";
            if (!Directory.Exists(SEInstallDir))
            {
                error = "SE Install directory does not exist.";
                return false;
            }

            foreach (var item in manifest.Check)
            {
                string checkFile = Path.Combine(SEInstallDir, item.Key);
                string checkHash = item.Value;
                if (!File.Exists(checkFile) || sha256sum(checkFile) != checkHash)
                {
                    Console.WriteLine(item.Key);
                    error = "A file failed an integrity check.  Please verify integrity of SE with Steam. SECE may also be outdated.";
                    return false;
                }
            }

            return true;
        }

        internal dlgInstallProgress progress;

        public delegate void ProgressUpdateDelegate(string text, uint? min, uint? max, uint? numDone);

        // Define an event based on that delegate.  
        public event ProgressUpdateDelegate ProgressUpdate;

        /// <summary>
        /// A handler must already be attached, because the event is invoked without a null check.
        /// Leaving min, max or numDone null tells the dialog to show an indeterminate bar.
        /// </summary>
        private void SetProgress(string text, uint? min = null, uint? max = null, uint? numDone = null)
        {
            ProgressUpdate(text, min, max, numDone);
        }

        private string getFSize(string path)
        {
            // A 3,145,728-byte file, for example, is above one megabyte and prints as 3.00MB.
            return String.Format(fsizeprovider, "{0:fs}", new System.IO.FileInfo(path).Length);
        }

        Thread thread;
        public void Install()
        {
            // A new thread is a foreground thread by default, so it keeps the process alive until
            // it ends or Stop aborts it.
            thread = new Thread(DoInstall);
            thread.Start();
        }

        public void Stop()
        {
            // Aborting raises ThreadAbortException inside DoInstall, which is caught there without
            // logging.
            thread.Abort();
        }

        public event Action InstallComplete;

        private void DoInstall()
        {
            try
            {
                SetProgress("Setting up...");

                if (manifest.Version != 1)
                {
                    throw new InvalidOperationException("Installer is outdated. (Manifest version != 1)");
                }

                DirectoryInfo dirInfo = new DirectoryInfo(SEInstallDir);

                SetProgress("Cleaning up...");
                // Removes everything under SECEInstallDir but keeps the folder itself, so no file
                // from an earlier run survives.
                if (Directory.Exists(SECEInstallDir))
                {
                    DirectoryInfo dirInfo1 = new DirectoryInfo(SECEInstallDir);
                    foreach (System.IO.FileInfo file in dirInfo1.GetFiles()) file.Delete();
                    foreach (System.IO.DirectoryInfo subDirectory in dirInfo1.GetDirectories()) subDirectory.Delete(true);
                }

                uint numDone = 0;

                SetProgress("Counting files...");
                // This first pass only counts files so progress can show n of total. Names
                // containing ".sbm_" are skipped in both passes so the two counts match.
                uint numFiles = 0;
                foreach (FileInfo fileInfo in dirInfo.GetFiles("*.*", SearchOption.AllDirectories))
                {
                    if (fileInfo.Name.Contains(".sbm_")) continue;
                    numFiles++;
                }

                foreach (FileInfo fileInfo in dirInfo.GetFiles("*.*", SearchOption.AllDirectories))
                {
                    if (fileInfo.Name.Contains(".sbm_")) continue;
                    numDone++;
                    string relativePath = getRelPath(fileInfo.FullName, SEInstallDir);
                    string path = fileInfo.FullName;
                    string outputPath = Path.Combine(SECEInstallDir, relativePath);
                    string outputDir = Path.GetDirectoryName(outputPath);

                    string fhash = sha256sum(path);

                    // A patch named by the source file's SHA-256 replaces that file in the copy;
                    // otherwise the original file is copied unchanged.
                    string patch = Path.Combine("data", fhash + ".bin");
                    if (File.Exists(patch))
                    {
                        if (!Directory.Exists(outputDir)) Directory.CreateDirectory(outputDir);
                        string fsize = getFSize(patch);
                        // The bar gets numDone - 1, the files already finished, while the
                        // percentage uses the 1-based count, so file 3 of 4 shows 75% with the bar
                        // at 2.
                        SetProgress(String.Format("Patching file {0}/{1} ({2}%) - {3}", numDone, numFiles, Math.Round((double)numDone / (double)numFiles * 100), fsize), 0, numFiles, numDone - 1);
                        File.Copy(patch, outputPath, true);
                    } else
                    {
                        if (!Directory.Exists(outputDir)) Directory.CreateDirectory(outputDir);
                        string fsize = getFSize(path);
                        SetProgress(String.Format("Copying file {0}/{1} ({2}%) - {3}", numDone, numFiles, Math.Round((double)numDone / (double)numFiles * 100), fsize), 0, numFiles, numDone - 1);
                        File.Copy(path, outputPath, true);
                    }
                }

                numDone = 0;
                // The second phase resets the counters and copies each Add entry's data\<hash>.bin
                // to its relative path, overwriting any file copied in the first phase.
                numFiles = (uint)manifest.Add.Keys.Count;
                foreach (string relativePath in manifest.Add.Keys)
                {
                    numDone++;
                    string hash = manifest.Add[relativePath];
                    string patchedPath = Path.Combine(SECEInstallDir, relativePath);
                    string patch = Path.Combine("data", hash + ".bin");
                    string outputDir = Path.GetDirectoryName(patchedPath);
                    string fsize = getFSize(patch);
                    SetProgress(String.Format("Installing file {0}/{1} ({2}%) - {3}", numDone, numFiles, Math.Round((double)numDone / (double)numFiles * 100), fsize), 0, numFiles, numDone - 1);
                    if (!Directory.Exists(outputDir)) Directory.CreateDirectory(outputDir);
                    File.Copy(patch, patchedPath, true);
                }
                Console.WriteLine("Thread done.");
                // Only reached when both phases finish; failures are logged and shown in the
                // progress dialog, never raising InstallComplete, so the dialog stays open.
                InstallComplete();
            }
            catch (System.Threading.Tasks.TaskCanceledException e)
            {
                Console.WriteLine(e);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Don't log.
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e);
                // Sets the bar to 0 of 1 and leaves the failure message as the dialog's final
                // text.
                SetProgress("Install failed: " + e.Message, 0, 1, 0);
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }
        }
    }
}
