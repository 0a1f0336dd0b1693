namespace ftpChanger
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.runButton = new System.Windows.Forms.Button();
            this.messageLabel = new System.Windows.Forms.Label();
            this.folderTextBox = new System.Windows.Forms.TextBox();
            this.folderLabel = new System.Windows.Forms.Label();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.userNameLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.serverTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.filePatternTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.removalTextBox = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.recursionCheckBox = new System.Windows.Forms.CheckBox();
            this.donateButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(92, 61);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(283, 20);
            this.passwordTextBox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.passwordTextBox, "The password for your FTP account.");
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(8, 64);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(75, 13);
            this.passwordLabel.TabIndex = 1;
            this.passwordLabel.Text = "FTP password";
            this.toolTip1.SetToolTip(this.passwordLabel, "The password for your FTP account.");
            // 
            // runButton
            // 
            this.runButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.runButton.Location = new System.Drawing.Point(128, 229);
            this.runButton.Name = "runButton";
            this.runButton.Size = new System.Drawing.Size(132, 61);
            this.runButton.TabIndex = 7;
            this.runButton.Text = "Run";
            this.toolTip1.SetToolTip(this.runButton, "Click to start processing files...");
            this.runButton.UseVisualStyleBackColor = true;
            this.runButton.Click += new System.EventHandler(this.runButton_Click);
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.messageLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.messageLabel.Location = new System.Drawing.Point(7, 198);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(0, 16);
            this.messageLabel.TabIndex = 3;
            // 
            // folderTextBox
            // 
            this.folderTextBox.Location = new System.Drawing.Point(92, 87);
            this.folderTextBox.Name = "folderTextBox";
            this.folderTextBox.Size = new System.Drawing.Size(283, 20);
            this.folderTextBox.TabIndex = 3;
            this.toolTip1.SetToolTip(this.folderTextBox, "The path to the top folder you want to search.  Leave blank to search the whole w" +
        "eb-site.");
            // 
            // folderLabel
            // 
            this.folderLabel.AutoSize = true;
            this.folderLabel.Location = new System.Drawing.Point(8, 90);
            this.folderLabel.Name = "folderLabel";
            this.folderLabel.Size = new System.Drawing.Size(56, 13);
            this.folderLabel.TabIndex = 5;
            this.folderLabel.Text = "FTP folder";
            this.toolTip1.SetToolTip(this.folderLabel, "The path to the top folder you want to search.  Leave blank to search the whole w" +
        "eb-site.");
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Location = new System.Drawing.Point(92, 35);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(283, 20);
            this.userNameTextBox.TabIndex = 1;
            this.toolTip1.SetToolTip(this.userNameTextBox, "The user name for your FTP account.");
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Location = new System.Drawing.Point(8, 38);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(79, 13);
            this.userNameLabel.TabIndex = 8;
            this.userNameLabel.Text = "FTP user name";
            this.toolTip1.SetToolTip(this.userNameLabel, "The user name for your FTP account.");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "FTP server";
            this.toolTip1.SetToolTip(this.label1, "The FTP address you want to connect to.  eg: ftp.your_server.com");
            // 
            // serverTextBox
            // 
            this.serverTextBox.Location = new System.Drawing.Point(92, 9);
            this.serverTextBox.Name = "serverTextBox";
            this.serverTextBox.Size = new System.Drawing.Size(283, 20);
            this.serverTextBox.TabIndex = 0;
            this.toolTip1.SetToolTip(this.serverTextBox, "The FTP address you want to connect to.  eg: ftp.your_server.com");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 116);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "File pattern";
            this.toolTip1.SetToolTip(this.label2, "A regular expression that describes the files you want to search. eg: index*.htm" +
        "l");
            // 
            // filePatternTextBox
            // 
            this.filePatternTextBox.Location = new System.Drawing.Point(92, 113);
            this.filePatternTextBox.Name = "filePatternTextBox";
            this.filePatternTextBox.Size = new System.Drawing.Size(283, 20);
            this.filePatternTextBox.TabIndex = 4;
            this.toolTip1.SetToolTip(this.filePatternTextBox, "A regular expression that describes the files you want to search. eg: index*.htm" +
        "l");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Search pattern";
            this.toolTip1.SetToolTip(this.label3, "A regular expression that describes the string you want to find. eg: riotassist*" +
        ".ru");
            // 
            // removalTextBox
            // 
            this.removalTextBox.Location = new System.Drawing.Point(92, 141);
            this.removalTextBox.Name = "removalTextBox";
            this.removalTextBox.Size = new System.Drawing.Size(283, 20);
            this.removalTextBox.TabIndex = 5;
            this.toolTip1.SetToolTip(this.removalTextBox, "A regular expression that describes the string you want to find. eg: riotassist*" +
        ".ru");
            // 
            // recursionCheckBox
            // 
            this.recursionCheckBox.AutoSize = true;
            this.recursionCheckBox.Checked = true;
            this.recursionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.recursionCheckBox.Location = new System.Drawing.Point(11, 167);
            this.recursionCheckBox.Name = "recursionCheckBox";
            this.recursionCheckBox.Size = new System.Drawing.Size(101, 17);
            this.recursionCheckBox.TabIndex = 6;
            this.recursionCheckBox.Text = "recurse folders?";
            this.toolTip1.SetToolTip(this.recursionCheckBox, "If ticked, recurse folders (also search all folders underneath the one you start" +
        " at)");
            this.recursionCheckBox.UseVisualStyleBackColor = true;
            // 
            // donateButton
            // 
            this.donateButton.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.donateButton.Location = new System.Drawing.Point(7, 229);
            this.donateButton.Name = "donateButton";
            this.donateButton.Size = new System.Drawing.Size(95, 61);
            this.donateButton.TabIndex = 13;
            this.donateButton.Text = "$ Optional PayPal donation to author $";
            this.toolTip1.SetToolTip(this.donateButton, "I hope this program has helped you... maybe you would like to help me? ;-)");
            this.donateButton.UseVisualStyleBackColor = true;
            this.donateButton.Click += new System.EventHandler(this.donateButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label4.Location = new System.Drawing.Point(347, 273);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "v1.0";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 295);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.donateButton);
            this.Controls.Add(this.recursionCheckBox);
            this.Controls.Add(this.removalTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.filePatternTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.serverTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.userNameLabel);
            this.Controls.Add(this.userNameTextBox);
            this.Controls.Add(this.folderLabel);
            this.Controls.Add(this.folderTextBox);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.runButton);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Name = "Form1";
            this.Text = "FTP Search and Remove";
            this.toolTip1.SetToolTip(this, "Search every file on your FTP server and remove lines from any files that match a" +
        " specified pattern.  Designed to remove malware infections but really quite fle" +
        "xible!");
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Button runButton;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.TextBox folderTextBox;
        private System.Windows.Forms.Label folderLabel;
        private System.Windows.Forms.TextBox userNameTextBox;
        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox serverTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox filePatternTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox removalTextBox;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox recursionCheckBox;
        private System.Windows.Forms.Button donateButton;
        private System.Windows.Forms.Label label4;
    }
}
