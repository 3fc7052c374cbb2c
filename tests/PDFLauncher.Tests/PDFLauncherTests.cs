using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Threading;
using DalmeDex.PDF.Processor;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

namespace PDFLauncher.Tests
{
    /// <summary>
    /// Runs PDFLauncher.exe as the shell would, with its own HOME and machine registry store
    /// (MONO_REGISTRY_PATH) in a temp folder, so the registry shared by all runs on this machine is
    /// never touched. The viewers are scripts registered under HKCR that write what they opened.
    /// </summary>
    public class PDFLauncherTests : IDisposable
    {
        private const string WispKey = @"Software\Dalmedex\Wisp";

        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "PDFLauncherTest_" + Guid.NewGuid().ToString("N"));
        private readonly string m_launcher = Path.Combine(Path.GetDirectoryName(typeof(PDFLauncherTests).Assembly.Location), "PDFLauncher.exe");

        private string Opened => Path.Combine(m_dir, "opened.txt");

        public PDFLauncherTests()
        {
            Directory.CreateDirectory(m_dir);
            RegisterViewer("viewer-a", @"Applications\viewer-a");
            RegisterViewer("wisp", "DalmeDex.Wisp");
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        // Mono keeps a key as a folder (lower-case name) holding values.xml: HKCR in the machine
        // store, HKCU in $HOME/.mono/registry/CurrentUser.
        private void SetRegistryValue(bool classesRoot, string key, string name, string value)
        {
            string hive = classesRoot ? Path.Combine(m_dir, "registry", "ClassesRoot") : Path.Combine(m_dir, "home", ".mono", "registry", "CurrentUser");
            string folder = Path.Combine(hive, key.ToLowerInvariant().Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "values.xml"),
                "<values>\n<value name=\"" + SecurityElement.Escape(name) + "\" type=\"string\">" + SecurityElement.Escape(value) + "</value>\n</values>\n");
        }

        private void RegisterViewer(string name, string progId)
        {
            string script = Path.Combine(m_dir, name + ".sh");
            File.WriteAllText(script, "#!/bin/sh\necho \"" + name + " $@\" >> '" + Opened + "'\n");
            Process.Start("chmod", "+x '" + script + "'").WaitForExit();
            SetRegistryValue(true, progId + @"\shell\open\command", "", "\"" + script + "\" \"%1\"");
        }

        // Runs the launcher to its end, first answering the window titled `title` with `button`
        // where one is named; the launcher is ended if it is still running at the end.
        private void RunLauncher(string document, string title = null, string button = null)
        {
            var psi = new ProcessStartInfo("mono", "\"" + m_launcher + "\"" + (document == null ? "" : " \"" + document + "\"")) { UseShellExecute = false };
            psi.EnvironmentVariables["HOME"] = Path.Combine(m_dir, "home");
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(m_dir, "registry");
            using (var launcher = Process.Start(psi))
            {
                try
                {
                    if (title != null)
                        Assert.True(X11Windows.ClickButton(title, button, TimeSpan.FromSeconds(30)), "no window " + title);
                    Assert.True(launcher.WaitForExit(60000));
                    Assert.Equal(0, launcher.ExitCode);
                }
                finally
                {
                    if (!launcher.HasExited)
                        launcher.Kill();
                }
            }
        }

        // What the viewer scripts opened, waiting up to `waitMs` for the first one.
        private string Viewed(int waitMs)
        {
            for (int i = 0; i < waitMs / 100 && !File.Exists(Opened); i++) Thread.Sleep(100);
            Thread.Sleep(200);
            return File.Exists(Opened) ? File.ReadAllText(Opened).Trim() : null;
        }

        // A one-page PDF; protected as the product protects PDFs when asked to.
        private string MakePdf(bool protect)
        {
            var plain = new MemoryStream();
            var doc = new Document(PageSize.A4);
            PdfWriter.GetInstance(doc, plain);
            doc.Open();
            doc.Add(new Paragraph("Hello"));
            doc.Close();
            byte[] bytes = plain.ToArray();
            if (protect)
            {
                bytes = new CPDFProcessor().AddWatermarkAndPermissions(bytes, "", false,
                    null, null, null, null, null, null, null, null, null, null,
                    null, null, null, null, null, null, null, null, null, null,
                    null, null, null, null, null, null, null, null,
                    4, "viewer@example.com", "http://127.0.0.1/doc");
            }
            string path = Path.Combine(m_dir, (protect ? "protected" : "plain") + " document.pdf");
            File.WriteAllBytes(path, bytes);
            return path;
        }

        [Fact]
        public void NoArgument_AsksForADocument_AndCancelOpensNothing()
        {
            SetRegistryValue(false, WispKey, "LastProgramID", @"Applications\viewer-a");
            RunLauncher(null, "Select a document to open", "Cancel");
            Assert.Null(Viewed(1000));
        }

        [Fact]
        public void OrdinaryPdf_OpensInTheRecordedViewer()
        {
            SetRegistryValue(false, WispKey, "LastProgramID", @"Applications\viewer-a");
            string pdf = MakePdf(false);

            RunLauncher(pdf);
            Assert.Equal("viewer-a " + pdf, Viewed(10000));
        }

        [Fact]
        public void ProtectedPdf_OpensWithTheWispViewer_NotTheRecordedOne()
        {
            SetRegistryValue(false, WispKey, "LastProgramID", @"Applications\viewer-a");
            string pdf = MakePdf(true);

            RunLauncher(pdf);
            Assert.Equal("wisp " + pdf, Viewed(10000));
        }

        // A file that can't be read is not known to be protected: the recorded viewer gets it and reports it.
        [Fact]
        public void MissingPdf_GoesToTheRecordedViewer()
        {
            SetRegistryValue(false, WispKey, "LastProgramID", @"Applications\viewer-a");
            string missing = Path.Combine(m_dir, "missing.pdf");

            RunLauncher(missing);
            Assert.Equal("viewer-a " + missing, Viewed(10000));
        }

        // No recorded viewer, one that is not registered, or one that runs the launcher itself
        // (it would start the launcher again on the same file): the error box, and no viewer.
        [Theory]
        [InlineData(null)]
        [InlineData(@"Applications\missing-viewer")]
        [InlineData(@"Applications\PDFLauncher.exe")]
        public void NoUsableViewer_ShowsTheErrorBox(string lastProgramId)
        {
            if (lastProgramId != null)
                SetRegistryValue(false, WispKey, "LastProgramID", lastProgramId);
            SetRegistryValue(true, @"Applications\PDFLauncher.exe\shell\open\command", "", "\"" + m_launcher + "\" \"%1\"");
            RunLauncher(MakePdf(false), "Error", "OK");
            Assert.Null(Viewed(1000));
        }
    }
}
