namespace DirectorySlicer
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox_sourcePath = new System.Windows.Forms.TextBox();
            this.button_sourceFolder = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox_destPath = new System.Windows.Forms.TextBox();
            this.button_destFolder = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dropdown_preset = new System.Windows.Forms.ComboBox();
            this.comboBox_KindOfSize = new System.Windows.Forms.ComboBox();
            this.textBox_size = new System.Windows.Forms.TextBox();
            this.button_START = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBox_log = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.checkBox_HardLinks = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.folderBrowserDialog2 = new System.Windows.Forms.FolderBrowserDialog();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label5 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.textBox_sourcePath);
            this.groupBox1.Controls.Add(this.button_sourceFolder);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // textBox_sourcePath
            // 
            resources.ApplyResources(this.textBox_sourcePath, "textBox_sourcePath");
            this.textBox_sourcePath.AllowDrop = true;
            this.textBox_sourcePath.Name = "textBox_sourcePath";
            this.textBox_sourcePath.TextChanged += new System.EventHandler(this.textBox_sourcePath_TextChanged);
            this.textBox_sourcePath.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBox_sourcePath_DragDrop);
            this.textBox_sourcePath.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBox_Path_DragEnter);
            // 
            // button_sourceFolder
            // 
            resources.ApplyResources(this.button_sourceFolder, "button_sourceFolder");
            this.button_sourceFolder.Name = "button_sourceFolder";
            this.button_sourceFolder.UseVisualStyleBackColor = true;
            this.button_sourceFolder.Click += new System.EventHandler(this.button1_sourceFolder_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.textBox_destPath);
            this.groupBox2.Controls.Add(this.button_destFolder);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // textBox_destPath
            // 
            resources.ApplyResources(this.textBox_destPath, "textBox_destPath");
            this.textBox_destPath.AllowDrop = true;
            this.textBox_destPath.Name = "textBox_destPath";
            this.textBox_destPath.TextChanged += new System.EventHandler(this.textBox_destPath_TextChanged);
            this.textBox_destPath.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBox_destPath_DragDrop);
            this.textBox_destPath.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBox_Path_DragEnter);
            // 
            // button_destFolder
            // 
            resources.ApplyResources(this.button_destFolder, "button_destFolder");
            this.button_destFolder.Name = "button_destFolder";
            this.button_destFolder.UseVisualStyleBackColor = true;
            this.button_destFolder.Click += new System.EventHandler(this.button_destFolder_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.dropdown_preset);
            this.groupBox3.Controls.Add(this.comboBox_KindOfSize);
            this.groupBox3.Controls.Add(this.textBox_size);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // dropdown_preset
            // 
            resources.ApplyResources(this.dropdown_preset, "dropdown_preset");
            this.dropdown_preset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dropdown_preset.FormattingEnabled = true;
            this.dropdown_preset.Name = "dropdown_preset";
            this.dropdown_preset.SelectedIndexChanged += new System.EventHandler(this.dropdown_preset_SelectedIndexChanged);
            // 
            // comboBox_KindOfSize
            // 
            resources.ApplyResources(this.comboBox_KindOfSize, "comboBox_KindOfSize");
            this.comboBox_KindOfSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_KindOfSize.FormattingEnabled = true;
            this.comboBox_KindOfSize.Items.AddRange(new object[] {
            resources.GetString("comboBox_KindOfSize.Items"),
            resources.GetString("comboBox_KindOfSize.Items1"),
            resources.GetString("comboBox_KindOfSize.Items2")});
            this.comboBox_KindOfSize.Name = "comboBox_KindOfSize";
            this.comboBox_KindOfSize.SelectedIndexChanged += new System.EventHandler(this.comboBox_KindOfSize_SelectedIndexChanged);
            // 
            // textBox_size
            // 
            resources.ApplyResources(this.textBox_size, "textBox_size");
            this.textBox_size.Name = "textBox_size";
            this.textBox_size.TextChanged += new System.EventHandler(this.textBox_size_TextChanged);
            // 
            // button_START
            // 
            resources.ApplyResources(this.button_START, "button_START");
            this.button_START.Name = "button_START";
            this.button_START.UseVisualStyleBackColor = true;
            this.button_START.Click += new System.EventHandler(this.button_START_Click);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.textBox_log);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // textBox_log
            // 
            resources.ApplyResources(this.textBox_log, "textBox_log");
            this.textBox_log.Name = "textBox_log";
            this.textBox_log.ReadOnly = true;
            // 
            // folderBrowserDialog1
            // 
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
            // 
            // checkBox_HardLinks
            // 
            resources.ApplyResources(this.checkBox_HardLinks, "checkBox_HardLinks");
            this.checkBox_HardLinks.Name = "checkBox_HardLinks";
            this.checkBox_HardLinks.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // folderBrowserDialog2
            // 
            resources.ApplyResources(this.folderBrowserDialog2, "folderBrowserDialog2");
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkBox_HardLinks);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.button_START);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBox_sourcePath;
        private System.Windows.Forms.Button button_sourceFolder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBox_destPath;
        private System.Windows.Forms.Button button_destFolder;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox comboBox_KindOfSize;
        private System.Windows.Forms.TextBox textBox_size;
        private System.Windows.Forms.ComboBox dropdown_preset;
        private System.Windows.Forms.Button button_START;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.CheckBox checkBox_HardLinks;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_log;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label5;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
