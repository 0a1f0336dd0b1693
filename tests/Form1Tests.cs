/*
 * Tests the form's event handlers end to end against a real FTP server. The FtpServer fixture
 * starts one server for the whole class. Each Form1Tests constructor empties the server's folder
 * and fills the form's private text boxes by reflection. Each test then writes files under Root,
 * runs a handler through Call, and checks the files, the status label and the message boxes the
 * handler showed. Call answers modal boxes from a timer, so handlers that wait on a dialog can
 * return.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ftpChanger.Tests
{
    // Debian's pyftpdlib on 127.0.0.1, on a free port, serving a temporary folder that each test fills.
    public class FtpServer : IDisposable
    {
        /// <summary>
        /// A random folder name under the temp path keeps separate runs apart, and passing it to
        /// the server with -d makes files written here appear at the FTP root.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly int Port;
        private readonly Process process;

        public FtpServer()
        {
            Directory.CreateDirectory(Root);
            // Binding port 0 lets the OS pick a free port, which is read and released so the
            // python server can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The -w flag grants write permission, which the form needs to rewrite files; the user
            // and pass given here match the credentials the test constructor types in.
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + Port + " -u user -P pass -w -d " + Root)
                { UseShellExecute = false, RedirectStandardError = true });
            // Reading stderr asynchronously keeps the redirected pipe drained.
            process.BeginErrorReadLine();
            // Polls until a TCP connect succeeds. The filter catches at most 100 failures, spaced
            // 100 ms apart (about 10 s), and the 101st SocketException escapes and fails the
            // fixture.
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", Port).Close(); break; }
                catch (SocketException) when (i < 100) { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            // Stops the server before its folder is deleted.
            process.Kill();
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// IClassFixture shares one server across the class, while xUnit builds a new Form1Tests, and
    /// so a new Form1, for each test.
    /// </summary>
    public class Form1Tests : IClassFixture<FtpServer>
    {
        /// <summary>
        /// Every line containing this text matches the removal pattern set below, so tests plant it
        /// and check that it is gone.
        /// </summary>
        private const string Evil = "<script src=\"http://evil.ru/x.js\"></script>";
        private readonly FtpServer server;
        private readonly Form1 form = new Form1();

        public Form1Tests(FtpServer server)
        {
            this.server = server;
            // Root is shared by every test, so whatever earlier tests left there is cleared first.
            foreach (string entry in Directory.GetFileSystemEntries(server.Root))
            {
                if (Directory.Exists(entry)) Directory.Delete(entry, true);
                else File.Delete(entry);
            }
            Set("serverTextBox", "127.0.0.1:" + server.Port);
            Set("userNameTextBox", "user");
            Set("passwordTextBox", "pass");
            Set("folderTextBox", "site");
            // The pattern matches index.html and index_clean.html but not notes.txt.
            Set("filePatternTextBox", "index*.html");
            Set("removalTextBox", @"evil\.ru");
        }

        private T Field<T>(string name)
        {
            // If the name is wrong, GetField returns null and this line throws a
            // NullReferenceException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Set(string textBox, string text)
        {
            Field<TextBox>(textBox).Text = text;
        }

        private string Put(string path, string text)
        {
            path = Path.Combine(server.Root, path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        // Calls a handler of the form as its event would, answering each message box that it opens
        // (by caption, else OK), and returns each box as "caption: text".
        private List<string> Call(string handler, Func<string, DialogResult> answer = null)
        {
            List<string> boxes = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            // A WinForms timer ticks through the message loop that a modal box runs, so it can
            // close the box on the same thread while Invoke is still blocked.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // answered keeps a box that is still open on the next tick from being
                        // recorded twice.
                        if (box == form || !answered.Add(box)) continue;
                        // If the box has no such field, text is null and only the caption is
                        // recorded.
                        object text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box);
                        boxes.Add(box.Text + ": " + text);
                        // Setting DialogResult closes the modal box and becomes the value its Show
                        // call returns to the handler.
                        box.DialogResult = answer == null ? DialogResult.OK : answer(box.Text);
                    }
                };
                timer.Start();
                typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            }
            return boxes;
        }

        [Theory]
        [InlineData(DialogResult.No)]
        [InlineData(DialogResult.Yes)]
        public void StartShowsTheDisclaimerAndNoCloses(DialogResult choice)
        {
            // Only the disclaimer box gets the theory's choice; any later box is answered OK.
            List<string> boxes = Call("Form1_Shown", caption => caption == "WARNING & DISCLAIMER" ? choice : DialogResult.OK);

            Assert.StartsWith("WARNING & DISCLAIMER: ", boxes[0]);
            Assert.Equal(choice == DialogResult.No, form.IsDisposed);
            // Yes lets a second box follow the disclaimer, and No ends after one box.
            Assert.Equal(choice == DialogResult.Yes ? 2 : 1, boxes.Count);
        }

        [Fact]
        public void RunRemovesMatchingLinesFromMatchingFilesInFolderAndSubfolders()
        {
            string top = Put("site/index.html", "<html>\n" + Evil + "\n</html>\n");
            // This file uses CRLF and matches the file pattern but holds no bad line, so it must
            // come back unchanged.
            string clean = Put("site/index_clean.html", "<html>\r\nclean\r\n</html>");
            string other = Put("site/notes.txt", "x\n" + Evil + "\n");
            // The whole line is removed even though the match is only part of it.
            string sub = Put("site/sub/index.html", "sub\n" + Evil + " and more\nend\n");

            List<string> boxes = Call("runButton_Click");

            Assert.Equal("<html>\n</html>\n", File.ReadAllText(top));
            Assert.Equal("sub\nend\n", File.ReadAllText(sub));
            Assert.Equal("<html>\r\nclean\r\n</html>", File.ReadAllText(clean));
            Assert.Equal("x\n" + Evil + "\n", File.ReadAllText(other));
            Assert.Equal("Finished.", Field<Label>("messageLabel").Text);
            // With a folder set, each fixed path in the summary starts with a slash.
            Assert.Equal("Summary of Changes: Fixed: /site/index.html\nFixed: /site/sub/index.html\n", boxes.Last());
        }

        [Fact]
        public void RunKeepsEveryByteOfALongFileButTheRemovedLines()
        {
            // Each line is 12 bytes ("line ", six digits, newline), so 40000 lines give a file of
            // 480000 bytes.
            string lines = string.Concat(Enumerable.Range(0, 40000).Select(i => "line " + i.ToString("D6") + "\n"));
            // Code page 28591 maps é to one byte, and the byte comparison below would expose any
            // change in encoding.
            System.Text.Encoding latin1 = System.Text.Encoding.GetEncoding(28591);
            string top = Put("site/index.html", "");
            File.WriteAllBytes(top, latin1.GetBytes(lines + "caf\u00e9\r\n" + Evil + "\r\nend"));

            Call("runButton_Click");

            // Only the bad line and its CRLF disappear; the CRLF after café stays, and "end" still
            // has no final newline.
            Assert.Equal(latin1.GetBytes(lines + "caf\u00e9\r\nend"), File.ReadAllBytes(top));
        }

        [Fact]
        public void RunWithoutRecursionLeavesSubfoldersAlone()
        {
            string top = Put("site/index.html", Evil + "\n");
            string sub = Put("site/sub/index.html", Evil + "\n");
            Field<CheckBox>("recursionCheckBox").Checked = false;

            Call("runButton_Click");

            Assert.Equal("", File.ReadAllText(top));
            Assert.Equal(Evil + "\n", File.ReadAllText(sub));
        }

        [Fact]
        public void RunWithBlankFolderFixesTopLevelFiles()
        {
            string top = Put("index.html", "a\n" + Evil + "\nb\n");
            // With a blank folder the files sit at the FTP root, and the summary path has no
            // leading slash.
            Set("folderTextBox", "");

            List<string> boxes = Call("runButton_Click");

            Assert.Equal("a\nb\n", File.ReadAllText(top));
            Assert.Equal("Summary of Changes: Fixed: index.html\n", boxes.Last());
        }

        /// <summary>
        /// Each row stops the run a different way: a blank password, an unbalanced parenthesis in
        /// the pattern, a cancelled confirmation, and a login the server rejects.
        /// </summary>
        [Theory]
        [InlineData("", @"evil\.ru", DialogResult.OK, "Missing Field.", "Missing Field!")]
        [InlineData("pass", "evil(", DialogResult.OK, "Invalid Field.", "Invalid Field!")]
        [InlineData("pass", @"evil\.ru", DialogResult.Cancel, "Cancelled.", "ARE YOU SURE?")]
        [InlineData("wrong", @"evil\.ru", DialogResult.OK, "Finished.", "Connection Problem!")]
        public void RunStopsAndTouchesNothing(string password, string removal, DialogResult confirm, string label, string caption)
        {
            string top = Put("site/index.html", Evil + "\n");
            Set("passwordTextBox", password);
            Set("removalTextBox", removal);

            List<string> boxes = Call("runButton_Click", c => c == "ARE YOU SURE?" ? confirm : DialogResult.OK);

            Assert.Equal(Evil + "\n", File.ReadAllText(top));
            Assert.Equal(label, Field<Label>("messageLabel").Text);
            Assert.Contains(boxes, box => box.StartsWith(caption + ": "));
            // After any of these stops, the run button must be usable again.
            Assert.True(Field<Button>("runButton").Enabled);
        }

        [Fact]
        public void DonateHandsThePayPalAddressToTheBrowser()
        {
            string log = Path.Combine(server.Root, "browser.log");
            // These variables are set for the whole process, so they stay in effect for later
            // tests; the stub script is expected to write the URL it receives to BROWSER_LOG.
            Environment.SetEnvironmentVariable("BROWSER", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/browser")));
            Environment.SetEnvironmentVariable("BROWSER_LOG", log);

            Call("donateButton_Click");

            // The browser runs in its own process, so this waits up to about 10 s for the log to
            // appear.
            for (int i = 0; i < 100 && !File.Exists(log); i++) Thread.Sleep(100);
            Assert.Equal("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID\n", File.ReadAllText(log));
        }
    }
}
