/*
 * Provides an interactive view of the normalizing build with a simple in-memory version counter,
 * plus a button that runs the same directory check used from the command line. Text in the left
 * box is rebuilt on every change and shown read-only on the right. Build hashes that text and
 * assigns a version, while loading the form and opening a file reset the history through
 * InitialBuild. The hash-to-version map, the current version and the highest version so far are
 * shared by these handlers and are reset together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace HasFileChanged
{
    public partial class Form1 : Form
    {
        int _version = 0;
        int _maxVersion = 0;
        /// <summary>
        /// Maps each build hash seen since the last reset to the version it was first given, so
        /// returning to earlier content restores that number.
        /// </summary>
        Dictionary<String, int> _md5Versions = new Dictionary<string, int>();

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Assembly a = Assembly.GetExecutingAssembly();
            this.Text = a.GetName().Name + " - " + a.GetName().Version;
            InitialBuild();
        }
        
        private void InitialBuild()
        {
            _md5Versions.Clear();
            _maxVersion = 0;
            _version = 0;
            lblVersion.Text = "Version: " + _version;
            txtManifest.Clear();
            String code = Builder.Build(rtfCode.Text); 
            rtfMeaningfulCode.Text = code;
            String md5 = Builder.GetMD5Hash(code); 
            // The starting content is recorded as version 0 in both the log box and the map, so
            // rebuilding unchanged text reports version 0 again.
            txtManifest.AppendText(DateTime.Now.ToString() + " MD5: " + md5 + ", Version: " + _version + "\r\n"); 
            _md5Versions.Add(md5, _version);
        }

        private void btnBuild_Click(object sender, EventArgs e)
        {
            string code = Builder.Build(rtfCode.Text);
            rtfMeaningfulCode.Text = code;
            VersionIt(code); 
        }

        void VersionIt(String code)
        {
            String md5 = Builder.GetMD5Hash(code);
            if (!_md5Versions.ContainsKey(md5))
            {
                // New hashes take the next number after the highest so far: content A gets 0, B
                // gets 1, going back to A shows 0, and then C gets 2 rather than 1.
                _maxVersion++;
                _version = _maxVersion; 
                lblVersion.Text = "Version: " + _version;
                _md5Versions.Add(md5, _version);
                txtManifest.AppendText(DateTime.Now.ToString() + " MD5: " + md5 + ", Version: " + _version + "\r\n");
            }
            else
            {
                _version = _md5Versions[md5];
                lblVersion.Text = "Version: " + _version;
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog f = new OpenFileDialog();
            f.InitialDirectory = @"C:\Users\developer\Documents\Sandbox\Device\Firmware\trunk";
            f.Multiselect = false; 
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                String[] lines = File.ReadAllLines(f.FileName);
                StringBuilder sb = new StringBuilder();
                foreach (String s in lines)
                {
                    // Lines are rejoined with CRLF; Build later splits on the newline and trims
                    // the carriage return away.
                    if (sb.Length > 0) sb.Append("\r\n");
                    sb.Append(s);
                }
                rtfCode.Text = sb.ToString();
                InitialBuild();
            }
        }

        private void btnDoDirectory_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.SelectedPath = "C:\\Users\\developer\\Documents\\Sandbox\\Device OS\\Device Applications\\SampleProject - Copy"; 

            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                FileInfo manifestFileInfo = new FileInfo(Path.Combine(fd.SelectedPath, "Manifest.dat"));
                Manifest manifest = new Manifest(fd.SelectedPath, manifestFileInfo);
                if (manifest.Compile())
                {
                    MessageBox.Show("Some file changed");

                    DirectoryInfo dirInfo = new DirectoryInfo(fd.SelectedPath);
                    // A DirectoryInfo is used over a file path only to read its extension; because
                    // this fixed path ends in .java, the Java incrementer is the branch taken.
                    DirectoryInfo assemblyInfoDir = new DirectoryInfo(Path.Combine(fd.SelectedPath, @"src\com\example\sampleproject\AssemblyInfo.java"));
                    if (assemblyInfoDir.Extension.Equals(".java"))
                    {
                        Program.IncrementJavaVersion(assemblyInfoDir.FullName, dirInfo.FullName);
                    }
                    else if (assemblyInfoDir.Extension.Equals(".cs"))
                    {
                        Program.IncrementCSVersion(assemblyInfoDir.FullName, dirInfo.FullName);
                    }
                }
            }
        }

        private void rtfCode_TextChanged(object sender, EventArgs e)
        {
            string code = Builder.Build(rtfCode.Text);
            rtfMeaningfulCode.Text = code;

        }
    }
}
