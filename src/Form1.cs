/*
 * Drives a single-window tool that, after the user confirms, lists a remote FTP folder and picks
 * out files whose names match a wildcard pattern. It downloads each one, drops every line that
 * matches a regular expression, and uploads the shortened file back in place. runButton_Click
 * validates and normalises the form fields, then hands the listing from readFolder to
 * searchMatching, which calls readFile, removeMatching and writeFile for each file and recurses
 * into entries that testFile rejects. Requests take the server, user and password from the text
 * boxes, and all work runs on the UI thread, with Application.DoEvents keeping the label
 * repainting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Drawing;

namespace ftpChanger
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// One entry per upload attempt, "Fixed: " or "Error: " plus the path and a newline;
        /// cleared at the start of each run and concatenated into the summary box.
        /// </summary>
        private List<string> changes = new List<string>();
        /// <summary>
        /// Code page 28591 maps every byte 0–255 to exactly one char and back, so files read and
        /// written with it round-trip byte for byte whatever their real encoding.
        /// </summary>
        private static readonly Encoding latin1 = Encoding.GetEncoding(28591);

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fields are checked in the order server, password, removal pattern; each failure shows a
        /// message, re-enables the button and returns before any request is made. The confirmation
        /// dialog must return OK before anything is read or written.
        /// </summary>
        private void runButton_Click(object sender, EventArgs e)
        {
            messageLabel.ForeColor = Color.SlateBlue;
            messageLabel.Text = "Connecting...";
            Application.DoEvents();
            // Disabling the button keeps a second click, delivered during the DoEvents pumping
            // below, from starting a nested run; every return path turns it back on.
            runButton.Enabled = false;
            if (serverTextBox.Text.Length == 0)
            {
                messageLabel.ForeColor = Color.DarkRed;
                messageLabel.Text = "Missing Field.";
                Application.DoEvents();
                MessageBox.Show("Specify FTP server!\neg: ftp.account_name.com", "Missing Field!");
                runButton.Enabled = true;
                return;
            }
            if (!serverTextBox.Text.StartsWith("ftp://"))
                serverTextBox.Text = "ftp://" + serverTextBox.Text;
            Application.DoEvents();
            if (passwordTextBox.Text.Length == 0)
            {
                messageLabel.ForeColor = Color.DarkRed;
                messageLabel.Text = "Missing Field.";
                Application.DoEvents();
                MessageBox.Show("Specify password for FTP account!", "Missing Field!");
                runButton.Enabled = true;
                return;
            }
            // A non-empty folder is forced to start and end with a slash, so "www" becomes "/www/"
            // and can be appended to the server URI; an empty folder stays empty and the bare
            // server URI is listed.
            if (folderTextBox.Text.Length != 0)
            {
                if (folderTextBox.Text[0] != '/')
                    folderTextBox.Text = "/" + folderTextBox.Text;
                if (folderTextBox.Text[folderTextBox.Text.Length - 1] != '/')
                    folderTextBox.Text = folderTextBox.Text + "/";
                Application.DoEvents();
            }
            if (removalTextBox.Text.Length == 0)
            {
                messageLabel.ForeColor = Color.DarkRed;
                messageLabel.Text = "Missing Field.";
                Application.DoEvents();
                MessageBox.Show("Specify text to search for and remove lines!\neg: riotassistance.ru", "Missing Field!");
                runButton.Enabled = true;
                return;
            }
            try
            {
                // The Regex is built only to check syntax; an invalid pattern throws
                // ArgumentException, and removeMatching compiles it again later.
                new Regex(removalTextBox.Text);
            }
            catch (ArgumentException)
            {
                messageLabel.ForeColor = Color.DarkRed;
                messageLabel.Text = "Invalid Field.";
                Application.DoEvents();
                MessageBox.Show("Text to search for is not a valid regular expression!", "Invalid Field!");
                runButton.Enabled = true;
                return;
            }
            string message;
            if (recursionCheckBox.Checked)
            {
                message = "WARNING:\n\nthis will recursively search all folders at: '" + serverTextBox.Text + "'\nstarting from: '" + folderTextBox.Text + "'\nand find all files that match the pattern: '" + filePatternTextBox.Text + "'.\nALL lines that match the pattern: '" + removalTextBox.Text + "' will be DELETED!\n\nTHE CHANGES CANNOT BE REVERSED!";
            }
            else
            {
                message = "WARNING:\n\nthis will search all files at: '" + serverTextBox.Text + folderTextBox.Text + "'\nand find all files that match the pattern: '" + filePatternTextBox.Text + "'.\nALL lines that match the pattern: '" + removalTextBox.Text + "' will be DELETED!\n\nTHE CHANGES CANNOT BE REVERSED!";
            }
            if (MessageBox.Show(message,"ARE YOU SURE?",MessageBoxButtons.OKCancel)!=DialogResult.OK)
            {
                messageLabel.ForeColor = Color.DarkRed;
                messageLabel.Text = "Cancelled.";
                Application.DoEvents();
                runButton.Enabled = true;
                return;
            }
            changes.Clear();
            // A null listing means the request failed and readFolder has already shown an error;
            // the run still ends with Finished and the summary box, which is then empty.
            List<string> folderContents = readFolder(folderTextBox.Text);
            if (folderContents!=null)
            {
                messageLabel.ForeColor = Color.SlateBlue;
                messageLabel.Text = "Processing...";
                Application.DoEvents();
                searchMatching(filePatternTextBox.Text, folderContents, folderTextBox.Text);
            }
            messageLabel.ForeColor = Color.Green;
            messageLabel.Text = "Finished.";
            Application.DoEvents();
            string summary = "";
            foreach (string change in changes)
            {
                summary += change;
            }
            MessageBox.Show(summary, "Summary of Changes");
            runButton.Enabled = true;
        }

        /// <summary>
        /// Appends the given path to the server text, authenticates with the form's user name and
        /// password, and issues the command over a passive, binary, non-SSL connection. Any
        /// exception from GetResponse, such as bad credentials, a missing path or a refused
        /// command, is swallowed and returned as null, which every caller treats as failure.
        /// Callers own a non-null response and must close it.
        /// </summary>
        public FtpWebResponse ftpRequest(string method,string additionalRequest)
        {
            FtpWebRequest request = WebRequest.Create(serverTextBox.Text + additionalRequest) as FtpWebRequest;
            request.Method = method;
            request.Credentials = new NetworkCredential(userNameTextBox.Text, passwordTextBox.Text);
            request.UsePassive = true;
            request.UseBinary = true;
            request.KeepAlive = true;
            request.EnableSsl = false;
            try
            {
                return request.GetResponse() as FtpWebResponse;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// NLST returns bare entry names one per line; those names, not full paths, become the list
        /// that searchMatching filters, so it must be given the same folderName to build paths.
        /// </summary>
        public List<string> readFolder(string folderName)
        {
            FtpWebResponse response = ftpRequest("NLST", folderName); 
            if (response==null)
            {
                MessageBox.Show("ERROR: Incorrect Password OR Time-Out?","Connection Problem!");
                return null;
            }
            Stream stream = response.GetResponseStream();
            List<string> lines = new List<string>();
            StreamReader streamReader = new StreamReader(stream);
            while (!streamReader.EndOfStream)
            {
                Application.DoEvents();
                lines.Add(streamReader.ReadLine());
            }
            streamReader.Close();
            stream.Close();
            response.Close();
            return lines;
        }

        /// <summary>
        /// MDTM asks for a modification time; success is read as "is a file" and any failure,
        /// including a lost connection, as "may be a folder", which lets searchMatching recurse
        /// into it.
        /// </summary>
        private bool testFile(string folderName,string fileName)
        {
            messageLabel.ForeColor = Color.DarkBlue;
            messageLabel.Text = folderName+fileName;
            Application.DoEvents();
            FtpWebResponse response = ftpRequest("MDTM", folderName + "/" + fileName);
            if (response == null)
            {
                messageLabel.Text = "";
                Application.DoEvents();
                return false;
            }
            response.Close();
            messageLabel.Text = "";
            Application.DoEvents();
            return true;
        }

        private List<string> readFile(string folderName,string fileName)
        {
            messageLabel.ForeColor = Color.SlateBlue;
            messageLabel.Text = folderName + fileName;
            Application.DoEvents();
            FtpWebResponse response = ftpRequest("RETR",folderName+"/"+fileName);
            if (response == null)
                return null;
            Stream stream = response.GetResponseStream();
            StreamReader streamReader = new StreamReader(stream, latin1, false);
            List<string> lines = new List<string>();
            // Splits the text into lines that keep their own terminators. A leading UTF-8 byte
            // order mark, as it reads in Latin-1, becomes its own element, followed by each run
            // ending in \r\n, \r or \n, and then any unterminated tail. For "a\r\n\nb" this yields
            // "a\r\n", "\n" and "b", so joining the elements rebuilds the file exactly.
            foreach (Match line in Regex.Matches(streamReader.ReadToEnd(), "^\u00EF\u00BB\u00BF|[^\r\n]*(\r\n?|\n)|[^\r\n]+"))
            {
                Application.DoEvents();
                lines.Add(line.Value);
            }
            streamReader.Close();
            stream.Close();
            response.Close();
            messageLabel.Text = "";
            Application.DoEvents();
            return lines;
        }

        /// <summary>
        /// Returns a new list holding only the lines the pattern does not match; the input list is
        /// left as it was, so the caller compares counts to see whether anything was removed.
        /// </summary>
        private List<string> removeMatching(string pattern,List<string> contents)
        {
            messageLabel.ForeColor = Color.DarkRed;
            messageLabel.Text = "Scanning for: '" + pattern + "'";
            Application.DoEvents();
            Regex match = new Regex(pattern);
            List<string> newContents = new List<string>();
            foreach (string line in contents)
            {
                // Each line's Latin-1 chars are turned back into its raw bytes and decoded as
                // UTF-8 so the pattern sees the real text, and the terminator is trimmed so a
                // pattern ending in $ can match at the end of the line.
                if (!match.IsMatch(Encoding.UTF8.GetString(latin1.GetBytes(line)).TrimEnd('\r', '\n')))
                    newContents.Add(line);
            }
            messageLabel.Text = "";
            Application.DoEvents();
            return newContents;
        }

        /// <summary>
        /// STOR overwrites the remote file with the kept lines, written back through Latin-1 so
        /// untouched lines keep their original bytes and line breaks. Any failure shows a box and
        /// records an Error entry instead of a Fixed one, and the caller carries on with the next
        /// file.
        /// </summary>
        private void writeFile(string folderName, string fileName, List<string> contents)
        {
            messageLabel.ForeColor = Color.Red;
            messageLabel.Text = folderName + fileName;
            Application.DoEvents();
            FtpWebRequest request = WebRequest.Create(serverTextBox.Text + folderName + "/" + fileName) as FtpWebRequest;
            request.Method = "STOR";
            request.Credentials = new NetworkCredential(userNameTextBox.Text, passwordTextBox.Text);
            request.UsePassive = true;
            request.UseBinary = true;
            request.KeepAlive = false;
            try
            {
                Stream stream = request.GetRequestStream();
                StreamWriter streamWriter = new StreamWriter(stream, latin1);
                foreach (string line in contents)
                {
                    Application.DoEvents();
                    streamWriter.Write(line);
                }
                streamWriter.Close();
                stream.Close();
                changes.Add("Fixed: "+folderName+fileName+"\n");
            }
            catch
            {
                MessageBox.Show("ERROR: can't write file!\n" + folderName + fileName, "Write Error");
                changes.Add("Error: " + folderName + fileName + "\n");
            }
            messageLabel.Text = "";
            Application.DoEvents();
        }

        private void searchMatching(string filePattern, List<string> folderContents,string folderName)
        {
            // Turns the wildcard into an anchored regex: ? matches one char and * any run, so
            // index*.html becomes ^index.*\.html$; other characters match literally, and an empty
            // pattern matches only empty names.
            string pattern = Regex.Escape(filePattern);
            pattern = pattern.Replace(@"\?", ".");
            pattern = pattern.Replace(@"\*", ".*");
            Regex match = new Regex("^" + pattern + "$");
            foreach (string file in folderContents)
            {
                if (match.IsMatch(file))
                {
                    List<string> originalFile = readFile(folderName, file);
                    if (originalFile != null)
                    {
                        List<string> cleanedFile = removeMatching(removalTextBox.Text, originalFile);
                        // Only files that actually lost lines are uploaded, so a file with no
                        // matches is never rewritten.
                        if (cleanedFile.Count != originalFile.Count)
                        {
                            writeFile(folderName, file, cleanedFile);
                        }
                    }
                    else
                    {
                        MessageBox.Show("ERROR: Can't read file!\n" + folderName + file, "Read Error");
                    }
                }
                else
                {
                    // Names that fail the file pattern are probed; only those that testFile
                    // rejects are treated as folders, and only when recursion is ticked.
                    if (!testFile(folderName,file))
                    {
                        if (recursionCheckBox.Checked)
                        {
                            // The child path is built from the parent's slash-terminated name,
                            // e.g. "/www/" plus "img" gives "/www/img/"; at the top level with an
                            // empty folder, "img" becomes "/img/".
                            string newFolderName = folderName + file;
                            if (newFolderName[0] != '/')
                                newFolderName = "/" + newFolderName;
                            if (newFolderName[newFolderName.Length - 1] != '/')
                                newFolderName = newFolderName + "/";
                            List<string> newFolderContents = readFolder(newFolderName);
                            if (newFolderContents != null)
                            {
                                searchMatching(filePattern, newFolderContents, newFolderName);
                            }
                        }
                    }
                }
            }
        }

        private void donateButton_Click(object sender, EventArgs e)
        {
            string uriString = @"https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID";
            // Under Mono on Unix the URL is handed to xdg-open directly; elsewhere Process.Start
            // with a URL relies on the shell to open it in the default browser.
            if (Type.GetType("Mono.Runtime") != null && Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start(new ProcessStartInfo("xdg-open", uriString) { UseShellExecute = false });
            else
                Process.Start(uriString);
        }

        /// <summary>
        /// Closing the form here ends the program, since it is the form passed to Application.Run;
        /// the user must answer Yes to keep using the window.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            if (MessageBox.Show("Although I have endevoured to make it user-friendly, this program is\ndangerous and can easily DESTROY ALL CONTENT on your FTP site!\nOnly click 'Yes' if you are willing to take that risk...\n\nBy clicking 'Yes' you agree that I cannot be held responsible for any\ndamage caused.  If in doubt, click 'No'.", "WARNING & DISCLAIMER", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                Close();
                return;
            }
            MessageBox.Show("Ok! Have fun, but please be CAREFUL with the settings!","Final Warning...");
        }
    }
}
