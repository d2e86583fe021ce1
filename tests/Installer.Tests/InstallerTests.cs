using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using SECE.Installer;
using Xunit;

// SECEInstall reads manifest.dat and data/ from the working directory, so each test sets its own.
public class InstallerTests : IDisposable
{
    readonly string root = Path.Combine(Path.GetTempPath(), "installer-" + Guid.NewGuid().ToString("N"));
    readonly string oldDir = Environment.CurrentDirectory;
    readonly string seDir, seceDir;

    public InstallerTests()
    {
        CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        seDir = Path.Combine(root, "SE");
        seceDir = Path.Combine(root, "SECE");
        Directory.CreateDirectory(Path.Combine(root, "data"));
        Directory.CreateDirectory(seDir);
        Environment.CurrentDirectory = root;
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = oldDir;
        Directory.Delete(root, true);
    }

    static string Hash(string text) => Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(text)));

    void WriteManifest(Dictionary<string, string> check, Dictionary<string, string> add)
    {
        File.WriteAllText("manifest.dat", JsonConvert.SerializeObject(new { Version = 1, Check = check, Add = add }));
    }

    [Fact]
    public void PrecheckVerifiesManifestHashes()
    {
        File.WriteAllText(Path.Combine(seDir, "game.dll"), "original");
        WriteManifest(new Dictionary<string, string> { ["game.dll"] = Hash("original") }, new Dictionary<string, string>());
        var installer = new SECEInstall { SEInstallDir = seDir };

        Assert.True(installer.Precheck(out string error));
        Assert.Equal("SE Installation verified!", error);

        File.WriteAllText(Path.Combine(seDir, "game.dll"), "changed");
        Assert.False(installer.Precheck(out error));
        Assert.StartsWith("A file failed an integrity check.", error);

        installer.SEInstallDir = Path.Combine(root, "missing");
        Assert.False(installer.Precheck(out error));
        Assert.Equal("SE Install directory does not exist.", error);
    }

    [Fact]
    public void InstallPatchesCopiesAndAddsFiles()
    {
        File.WriteAllText(Path.Combine(seDir, "game.dll"), "original");
        File.WriteAllText(Path.Combine(seDir, "plain.txt"), "plain");
        File.WriteAllText(Path.Combine(seDir, "world.sbm_1"), "skip");
        File.WriteAllText(Path.Combine("data", Hash("original") + ".bin"), "patched!");
        File.WriteAllText(Path.Combine("data", Hash("extra") + ".bin"), "extra");
        Directory.CreateDirectory(Path.Combine(seceDir, "old"));
        File.WriteAllText(Path.Combine(seceDir, "stale.txt"), "stale");
        WriteManifest(new Dictionary<string, string>(), new Dictionary<string, string> { ["added.txt"] = Hash("extra") });

        var installer = new SECEInstall { SEInstallDir = seDir, SECEInstallDir = seceDir };
        var messages = new List<string>();
        var done = new ManualResetEventSlim();
        installer.ProgressUpdate += (text, min, max, numDone) => { lock (messages) messages.Add(text); };
        installer.InstallComplete += done.Set;
        installer.Install();

        Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
        Assert.Equal(new[] { "added.txt", "game.dll", "plain.txt" },
            Directory.GetFileSystemEntries(seceDir).Select(Path.GetFileName).OrderBy(n => n));
        Assert.Equal("patched!", File.ReadAllText(Path.Combine(seceDir, "game.dll")));
        Assert.Equal("plain", File.ReadAllText(Path.Combine(seceDir, "plain.txt")));
        Assert.Equal("extra", File.ReadAllText(Path.Combine(seceDir, "added.txt")));
        Assert.Equal(new[] { "Setting up...", "Cleaning up...", "Counting files..." }, messages.Take(3));
        Assert.Contains(messages, m => m.StartsWith("Patching file ") && m.EndsWith(" - 8.00 B"));
        Assert.Contains(messages, m => m.StartsWith("Copying file ") && m.EndsWith(" - 5.00 B"));
        Assert.Equal("Installing file 1/1 (100%) - 5.00 B", messages.Last());
        Assert.Equal(6, messages.Count);

        // A data file missing from data/ stops the install, and the progress dialog says so.
        WriteManifest(new Dictionary<string, string>(), new Dictionary<string, string> { ["lost.txt"] = Hash("lost") });
        var failing = new SECEInstall { SEInstallDir = seDir, SECEInstallDir = seceDir };
        var failed = new ManualResetEventSlim();
        failing.ProgressUpdate += (text, min, max, numDone) => { if (text.StartsWith("Install failed: ")) failed.Set(); };
        failing.Install();
        Assert.True(failed.Wait(TimeSpan.FromSeconds(30)));
    }

    [Fact]
    public void ConfigSavesAndLoadsBack()
    {
        new SECEInstallerConfig { SEPath = seDir, SECEPath = seceDir }.SaveTo("config.json");
        var config = SECEInstallerConfig.LoadFrom("config.json");
        Assert.Equal(seDir, config.SEPath);
        Assert.Equal(seceDir, config.SECEPath);
    }

    [Fact]
    public void FileSizesFormatByUnit()
    {
        var provider = new FileSizeFormatProvider();
        Assert.Equal("1,024.00 B", string.Format(provider, "{0:fs}", 1024L));
        Assert.Equal("1.50kB", string.Format(provider, "{0:fs}", 1536L));
        Assert.Equal("1.5MB", string.Format(provider, "{0:fs1}", 1572864L));
        Assert.Equal("3.00GB", string.Format(provider, "{0:fs}", 3L << 30));
        Assert.Equal("1,536", string.Format(provider, "{0:N0}", 1536L));
        Assert.Equal("fs", string.Format(provider, "{0:fs}", "fs"));
    }

    [Fact]
    public void RelativePathKeepsSegmentsBelowStart()
    {
        WriteManifest(new Dictionary<string, string>(), new Dictionary<string, string>());
        var installer = new SECEInstall();
        string sep = Path.DirectorySeparatorChar.ToString();
        Assert.Equal("sub\\f.txt", installer.getRelPath(seDir + sep + "sub" + sep + "f.txt", seDir));
        Assert.Equal("..\\SECE\\f.txt", installer.getRelPath(seceDir + sep + "f.txt", seDir));
        Assert.Equal("sub\\f.txt", installer.getRelPath(seDir + sep + "sub" + sep + "f.txt", seDir + sep));
    }
}
