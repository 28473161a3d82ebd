/*
 * Integration tests for the command-line mode, each running in a fresh temporary directory that
 * holds a Properties folder and an A.cs with one comment and one field. Run launches the Form1
 * assembly under mono with a code directory and a version-file path, and the tests then read that
 * file back to check whether its version number was raised. A small helper also calls Manifest
 * directly to see which files count towards a change.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace HasFileChanged.Tests
{
    public class CommandLineTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own directory name
        /// from a fresh GUID.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "HasFileChanged-" + Guid.NewGuid().ToString("N"));

        public CommandLineTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "Properties"));
            File.WriteAllText(Path.Combine(_dir, "A.cs"), "class A\n{\n    // note\n    int x;\n}\n");
        }

        public void Dispose()
        {
            // The delete is recursive, so it also removes Manifest.dat and any files a test added.
            Directory.Delete(_dir, true);
        }

        static int Run(string codeDirectory, string assemblyInfo)
        {
            // Each argument is wrapped in quotes so that temp paths containing spaces reach the
            // program whole.
            ProcessStartInfo start = new ProcessStartInfo("mono",
                "\"" + typeof(Form1).Assembly.Location + "\" \"" + codeDirectory + "\" \"" + assemblyInfo + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process process = Process.Start(start))
            {
                // Reading all of stdout before WaitForExit stops the child from blocking on a full
                // output pipe.
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        string Read(string name)
        {
            return File.ReadAllText(Path.Combine(_dir, name));
        }

        void Edit(string name, string from, string to)
        {
            File.WriteAllText(Path.Combine(_dir, name), Read(name).Replace(from, to));
        }

        [Fact]
        public void RaisesAssemblyVersionOnlyForMeaningfulChanges()
        {
            string info = Path.Combine("Properties", "AssemblyInfo.cs");
            File.WriteAllText(Path.Combine(_dir, info),
                "[assembly: AssemblyVersion(\"1.2.3.4\")]\n[assembly: AssemblyFileVersion(\"1.2.3.4\")]\n");

            Assert.Equal(0, Run(_dir, info));
            Assert.True(File.Exists(Path.Combine(_dir, "Manifest.dat")));
            Assert.Equal("[assembly: AssemblyVersion(\"1.2.3.5\")]\n[assembly: AssemblyFileVersion(\"1.2.3.5\")]\n",
                Read(info).Replace("\r\n", "\n"));

            Run(_dir, info);
            // Neither the unchanged run nor this comment-only edit raises the version, which stays
            // at 1.2.3.5.
            Edit("A.cs", "// note", "// other note");
            Run(_dir, info);
            Assert.Contains("AssemblyVersion(\"1.2.3.5\")", Read(info));

            // Renaming the field is a code change, so both attributes go up to 1.2.3.6.
            Edit("A.cs", "int x;", "int y;");
            Run(_dir, info);
            Assert.Contains("AssemblyVersion(\"1.2.3.6\")", Read(info));
            Assert.Contains("AssemblyFileVersion(\"1.2.3.6\")", Read(info));
        }

        [Fact]
        public void RaisesJavaMarker()
        {
            File.WriteAllText(Path.Combine(_dir, "Version.java"), "int version = /*//*/7;\n");

            Run(_dir, "Version.java");

            Assert.Contains("/*//*/8;", Read("Version.java"));
        }

        bool Compile()
        {
            // A first true followed by false after untracked edits shows that Compile records the
            // state it has just seen.
            return new Manifest(_dir, new FileInfo(Path.Combine(_dir, "Manifest.dat"))).Compile();
        }

        [Fact]
        public void CompileCountsOnlyCodeFilesOtherThanAssemblyInfo()
        {
            // Edits to AssemblyInfo.cs and to a .txt file must not count, so the second Compile
            // returns false.
            File.WriteAllText(Path.Combine(_dir, "Properties", "AssemblyInfo.cs"), "int a;");
            File.WriteAllText(Path.Combine(_dir, "notes.txt"), "one");
            Assert.True(Compile());

            Edit(Path.Combine("Properties", "AssemblyInfo.cs"), "int a;", "int b;");
            Edit("notes.txt", "one", "two");
            Assert.False(Compile());

            Directory.CreateDirectory(Path.Combine(_dir, "sub"));
            // A .cs file in a subfolder counts, which means the scan includes subdirectories.
            File.WriteAllText(Path.Combine(_dir, "sub", "B.cs"), "class B { }");
            Assert.True(Compile());

            string missing = Path.Combine(_dir, "missing");
            // A code directory that does not exist still gives exit code 0, and the run does not
            // create it.
            Assert.Equal(0, Run(missing, "AssemblyInfo.cs"));
            Assert.False(Directory.Exists(missing));
        }
    }
}
