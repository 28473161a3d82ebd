/*
 * UI tests for Form1 that drive its controls by name. They check that the code box opens with a
 * sample, that the meaningful-code box shows it without comments or indentation, and that Build
 * adds manifest lines of MD5 hash and version while setting the version label.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace HasFileChanged.Tests
{
    public class WindowTests
    {
        static Form1 ShowForm()
        {
            // The form is shown before its controls are read, because the tests expect them to be
            // filled already.
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        static string[] ManifestLines(Form1 form)
        {
            // Entries are split on CRLF and empty entries are dropped, so a trailing newline does
            // not count as a line.
            return form.Controls["txtManifest"].Text.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void OpensWithSampleStrippedOfCommentsAndWhitespace()
        {
            using (Form1 form = ShowForm())
            {
                Assert.Contains("//", form.Controls["rtfCode"].Text);
                Assert.Equal("public class Sample\n{\npublic int Add(int a, int b)\n{\nreturn a + b;\n}\n}",
                    form.Controls["rtfMeaningfulCode"].Text);
                string[] lines = ManifestLines(form);
                Assert.Single(lines);
                // On opening there is exactly one entry: 32 lowercase hex digits of MD5 and
                // version 0.
                Assert.Matches(new Regex("MD5: [0-9a-f]{32}, Version: 0$"), lines[0]);
            }
        }

        [Fact]
        public void BuildRaisesVersionOnlyForCodeChanges()
        {
            using (Form1 form = ShowForm())
            {
                Control code = form.Controls["rtfCode"];
                Button build = (Button)form.Controls["btnBuild"];
                string original = code.Text;

                // Changing the code gives a new hash, so the version becomes 1 and a second
                // manifest line is added.
                code.Text = original.Replace("a + b", "a - b");
                build.PerformClick();
                Assert.Equal("Version: 1", form.Controls["lblVersion"].Text);
                Assert.Equal(2, ManifestLines(form).Length);

                // A comment-only edit keeps the meaningful code, and therefore the version, the
                // same.
                code.Text = code.Text.Replace("// Adds two numbers", "// Subtracts");
                build.PerformClick();
                Assert.Equal("Version: 1", form.Controls["lblVersion"].Text);

                // Reverting brings back the first hash: the version returns to 0 and no third line
                // is added.
                code.Text = original;
                build.PerformClick();
                Assert.Equal("Version: 0", form.Controls["lblVersion"].Text);
                Assert.Equal(2, ManifestLines(form).Length);
            }
        }

        [Fact]
        public void KeepsCodeInFrontOfBlockCommentRunningOnToNextLines()
        {
            using (Form1 form = ShowForm())
            {
                // The code before the comment opener and the code after its closer are both kept,
                // so "int a = 1;" and "int c;" each get their own line.
                form.Controls["rtfCode"].Text = "int a = 1; /* start\n end */ int c;\nint b;";
                Assert.Equal("int a = 1;\nint c;\nint b;", form.Controls["rtfMeaningfulCode"].Text);
            }
        }
    }
}
