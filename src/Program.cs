/*
 * Runs either as a command-line version bumper or as the interactive form. With at least two
 * arguments after the program path, it treats them as the code directory and the version file path
 * and checks the directory with Manifest. When something changed, it bumps the version in a C#
 * assembly-info file or a marked Java file; otherwise it starts Form1. Exit code 0 means done, and
 * 1 means a failure was reported in a message box. The two incrementers rewrite their target file
 * in place and are also called from the form.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace HasFileChanged
{
    static class Program
    {        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main()
        {
            Console.Write("Increment version");

            try
            {
                // GetCommandLineArgs includes the program path at index 0, so args[1] and args[2]
                // are the first two user arguments.
                String[] args = Environment.GetCommandLineArgs();
                Console.WriteLine(String.Format("Arg Count: {0}", args.Length));
                foreach (String a in args)
                {
                    Console.WriteLine(String.Format("Arg: {0}", a));
                }

                if (args.Length > 2)
                {
                    if (args.Length < 3)
                    {
                        MessageBox.Show("There are not enough parameters specified");
                        return 0;
                    }

                    // errorText is updated before each stage so the catch below can say which step
                    // failed.
                    String errorText = ""; 
                    try
                    {
                        Console.WriteLine(String.Format("{0} {1} {2}", args[0], args[1], args[2]));

                        errorText = "error getting code directory";
                        String directory = args[1];
                        // A relative directory is resolved against the application folder;
                        // Path.Combine returns an absolute second argument unchanged.
                        DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(Application.StartupPath, directory));
                        Console.WriteLine("code directory exists: " + dirInfo.Exists);

                        errorText = "error getting assembly info directory";
                        String assemblyInfoLocation = args[2];
                        DirectoryInfo assemblyInfoDir = new DirectoryInfo(Path.Combine(dirInfo.FullName, assemblyInfoLocation));
                        Console.WriteLine("assembly info directory exists: " + assemblyInfoDir.Exists);

                        errorText = "error getting manifest data file";
                        FileInfo manifestFileInfo = new FileInfo(Path.Combine(dirInfo.FullName, "Manifest.dat"));

                        Manifest manifest = new Manifest(dirInfo.FullName, manifestFileInfo);
                        if (manifest.Compile())
                        {
                            Console.WriteLine("There was a meaningful change, increment version");                            
                            if (assemblyInfoDir.Extension.Equals(".java"))
                            {
                                IncrementJavaVersion(assemblyInfoDir.FullName, dirInfo.FullName);
                            }
                            else if (assemblyInfoDir.Extension.Equals(".cs"))
                            {
                                // The Java incrementer's result is not checked, while a false
                                // result from the C# one gives exit code 1.
                                if (!IncrementCSVersion(assemblyInfoDir.FullName, dirInfo.FullName)) return 1;
                            }
                        }

                        return 0;
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(errorText);
                        return 1;
                    }
                }
                else
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new Form1());
                    return 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return 1;
            }
        }

        public static bool IncrementCSVersion(String assemblyFileLocation, String outputPath)
        {
            String errorText = ""; 
            try
            {
                String debug = "debug";

                if (System.IO.File.Exists(assemblyFileLocation))
                {
                    errorText = "Error reading assembly file";
                    String[] assemblyLines = System.IO.File.ReadAllLines(assemblyFileLocation);
                    for (int i = 0; i < assemblyLines.Length; i++)
                    {
                        String line = assemblyLines[i];

                        errorText = "Error locating assembly version";
                        if (line.Contains("AssemblyVersion") || line.Contains("AssemblyFileVersion"))
                        {
                            // A version with fewer than four components throws when the fourth is
                            // read, and the empty catch leaves that line unchanged while later
                            // lines are still processed.
                            try
                            {

                                // The version is the text between the first quote on the line and
                                // the next quote.
                                String version = line.Substring(line.IndexOf('"') + 1);
                                version = version.Substring(0, version.IndexOf('"'));

                                errorText = "Error splitting version number"; 
                                String[] versionComponents = version.Split('.');
                                // debug always holds "debug", so the branch that increments the
                                // fourth component is the one taken.
                                if (!debug.Equals("debug", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    versionComponents[3] = "0";
                                }
                                else
                                {
                                    int ver = 0;
                                    // A non-numeric fourth component parses as 0 and becomes 1.
                                    int.TryParse(versionComponents[3], out ver);
                                    ver++;
                                    versionComponents[3] = ver.ToString();
                                }

                                // The line is rebuilt from its text up to the first quote, the
                                // four components, and its text from the last quote onward, so the
                                // surrounding attribute syntax is kept.
                                assemblyLines[i] = line.Substring(0, line.IndexOf('"') + 1) + versionComponents[0] + "." + versionComponents[1] + "." +
                                                                versionComponents[2] + "." + versionComponents[3]
                                                                + line.Substring(line.LastIndexOf('"'));
                            }
                            catch (Exception err)
                            {
                            }
                        }
                    }

                    errorText = "Error writing to assembly info file"; 
                    // All lines are written back, whether or not any version line was found.
                    System.IO.File.WriteAllLines(assemblyFileLocation, assemblyLines);
                }
                else
                {
                    // A missing file is reported, but the method still returns true.
                    MessageBox.Show("Assembly file does not exist");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(errorText); 
                return false;
            }
            return true;
        }
        
        public static bool IncrementJavaVersion(String assemblyFileLocation, String outputPath)
        {
            if (System.IO.File.Exists(assemblyFileLocation))
            {
                Console.WriteLine("Increment Java Version");
                String[] assemblyLines = System.IO.File.ReadAllLines(assemblyFileLocation);
                for (int i = 0; i < assemblyLines.Length; i++)
                {
                    String line = assemblyLines[i];
                    Console.WriteLine(line);
                    if (line.Contains("/*//*/"))
                    {
                        Console.WriteLine("Found version line");

                        // The number to bump starts right after the six-character marker.
                        int start = line.IndexOf("/*//*/") + 6;
                        int end = start;
                        while (end < line.Length && line[end] >= '0' && line[end] <= '9')
                        {
                            end++;
                        }       
                        int ver = 0;
                        // With no digits, the substring is empty, parsing fails and 1 is inserted.
                        int.TryParse(line.Substring(start, end - start), out ver);
                        Console.WriteLine("Number: " + ver);
                        ver++;

                        line = line.Substring(0, start) + ver.ToString() + line.Substring(end);
                        Console.WriteLine("new line " + line);
                        assemblyLines[i] = line;
                    }
                }

                Console.WriteLine(assemblyFileLocation);
                System.IO.File.WriteAllLines(assemblyFileLocation, assemblyLines);

                // The file is read back only to print its new contents to the console.
                assemblyLines = System.IO.File.ReadAllLines(assemblyFileLocation);
                for (int i = 0; i < assemblyLines.Length; i++)
                {
                    String line = assemblyLines[i];
                    Console.WriteLine(line);
                }
            }
            return true;
        }
    }
}
