/*
 * Detects meaningful source changes across a directory tree by comparing per-file hashes of
 * normalized code with the hashes stored in a manifest text file. Compile loads the previous
 * manifest if it exists, then walks every subdirectory and hashes each matching file through
 * Builder. It carries over or bumps per-file versions and rewrites the manifest with the current
 * set of files. A change is reported when a file's hash differs, when a file is new, or when a
 * file listed before is gone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace HasFileChanged
{
    public class Manifest
    {
        FileInfo _manifestFile;
        String _directory;
        /// <summary>
        /// Holds the previous manifest entries keyed by full file path; Compile replaces it with
        /// the loaded manifest and compares it against the new scan.
        /// </summary>
        public Dictionary<String, ManifestFileInfo> _projectFiles = new Dictionary<string, ManifestFileInfo>();
        public class ManifestFileInfo
        {
            public String fileName;
            public String md5;
            public int version;

            public override String ToString()
            {
                return fileName + ", " + md5 + ", " + version;
            }
        }

        public Manifest (String directory, FileInfo manifestFile)
        {
            _manifestFile = manifestFile;
            _directory = directory;
        }

        public bool Compile()
        {
            bool anyMeaningfulChanges = false;
            
            DirectoryInfo dir = new DirectoryInfo(_directory);
            // A missing directory returns false without reading or writing the manifest.
            if (!dir.Exists) return false;
            if (_manifestFile.Exists)
            {
                _projectFiles = LoadManifest();
            }
            Dictionary<String, ManifestFileInfo> newProjectFiles = new Dictionary<string, ManifestFileInfo>();

            List<String> directoryList = new List<string>();
            directoryList.Add(dir.FullName); 
            // Directories are taken as a queue from the front, so the tree is walked level by
            // level.
            while (directoryList.Count > 0)
            {
                dir = new DirectoryInfo(directoryList[0]);
                directoryList.RemoveAt(0);
                String[] extensions = new String[] { "*.java", "*.cs", "*.aspx", "*.asmx", "*.ascx", "*.js" };
                ArrayList extFileList = new ArrayList();
                foreach (String ext in extensions)
                {
                    extFileList.AddRange(dir.GetFiles(ext));
                }
                // Files found for all patterns in one directory are combined before hashing.
                FileInfo[] files = (FileInfo[])extFileList.ToArray(typeof(FileInfo));
                foreach (FileInfo fi in files)
                {
                    // do not count changes on Assembly info
                    if (fi.Name.ToLower().StartsWith("assemblyinfo")) continue;

                    String text = File.ReadAllText(fi.FullName);
                    String buildCode = Builder.Build(text);
                    String md5 = Builder.GetMD5Hash(buildCode);
                    
                    ManifestFileInfo projFileInfo = new ManifestFileInfo();
                    projFileInfo.fileName = fi.FullName;
                    projFileInfo.md5 = md5;
                    projFileInfo.version = 0;

                    // A known file keeps its stored version, raised by one only when the hash
                    // changed; for example, version 3 with a new hash is saved as 4. New files
                    // start at 0.
                    if (_projectFiles.ContainsKey(fi.FullName)) // Found in manifest
                    {
                        ManifestFileInfo oldProjFileInfo = _projectFiles[fi.FullName];
                        projFileInfo.version = oldProjFileInfo.version;
                        if (!oldProjFileInfo.md5.Equals(projFileInfo.md5)) // Md5 compare
                        {
                            projFileInfo.version++;
                            anyMeaningfulChanges = true; 
                        }
                    }
                    else // File not in manifest
                    {
                        anyMeaningfulChanges = true; 
                    }

                    // regardless, that files is being compiled or recompiled
                    // add into new project files
                    newProjectFiles.Add(fi.FullName, projFileInfo);
                }
                DirectoryInfo[] dirs = dir.GetDirectories();
                foreach (DirectoryInfo dirsInner in dirs)
                {
                    directoryList.Add(dirsInner.FullName); 
                }
            }

            foreach (String fileName in _projectFiles.Keys)
            {
                // A path in the old manifest that the scan did not find counts as a change, and it
                // is left out of the saved manifest.
                if (!newProjectFiles.ContainsKey(fileName)) anyMeaningfulChanges = true; // File removed from project
            }

            // Save Manifest
            SaveManifest(newProjectFiles);            

            // Return anyMeaningfulChanges
            return anyMeaningfulChanges;
        }

        Dictionary<String, ManifestFileInfo> LoadManifest()
        {
            Dictionary<String, ManifestFileInfo> projectFiles = new Dictionary<string, ManifestFileInfo>();
            String[] lines = File.ReadAllLines(_manifestFile.FullName);
            foreach (String csvLine in lines)
            {              
                String[] splitLine = csvLine.Split(',');
                ManifestFileInfo projFileInfo = new ManifestFileInfo(); 
                // Everything except the last two comma-separated fields is the file name, so a
                // path containing commas survives: "C:\a,b.cs, h, 3" gives name "C:\a,b.cs", hash
                // "h" and version 3.
                projFileInfo.fileName = String.Join(",", splitLine, 0, splitLine.Length - 2).Trim(); 
                projFileInfo.md5 = splitLine[splitLine.Length - 2].Trim(); 
                projFileInfo.version = 0;
                // An unparsable version field leaves the version at 0.
                int.TryParse(splitLine[splitLine.Length - 1].Trim(), out projFileInfo.version); 
                projectFiles.Add(projFileInfo.fileName, projFileInfo); 
            }
            return projectFiles;
        }

        void SaveManifest(Dictionary<String, ManifestFileInfo> projectFiles)
        {
            Console.WriteLine("Save manifest");
            // The manifest file is recreated from scratch, one "name, hash, version" line per
            // entry, in the format LoadManifest parses.
            using (StreamWriter sw = File.CreateText(_manifestFile.FullName))
            {

                foreach (KeyValuePair<String, ManifestFileInfo> pair in projectFiles)
                {
                    Console.WriteLine(pair.Value.ToString()); 
                    sw.WriteLine(pair.Value.ToString());
                }
            }
        }
    }
}
