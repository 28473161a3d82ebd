/*
 * Reduces source text to the lines that carry code and hashes the result, so edits to comments,
 * indentation or blank lines give the same fingerprint. Build strips block and line comments line
 * by line, trims each line, drops empty lines, rejoins the rest with newlines and collapses
 * repeated spaces. GetMD5Hash then turns that text into the hex string that callers compare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace HasFileChanged
{
    class Builder
    {
        public static string Build(string code)
        {
            // Get code into single lines
            String[] lines = code.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

            // At least find comments in C#/Java code
            List<string> newLines = new List<string>();
            // Set while inside a block comment that opened on an earlier line; such lines are
            // skipped until one contains the closing marker, and the text after that marker is
            // then processed normally.
            bool comment = false;

            for (int i = 0; i < lines.Length; i++)
            {
                String line = lines[i];
                if (comment)
                {
                    if (line.Contains("*/"))
                    {
                        comment = false;
                        line = line.Substring(line.IndexOf("*/") + 2);
                    }
                    else
                    {
                        continue;
                    }
                }
                if (line.Contains("/*"))
                {
                    if (!line.Contains("*/"))
                    {
                        comment = true;
                        line = line.Substring(0, line.IndexOf("/*")); 
                    }
                    else
                    {
                        line = line.Substring(0, line.IndexOf("/*")) + line.Substring(line.IndexOf("*/") + 2);
                    }
                }

                if (line.Contains("//"))
                {
                    line = line.Substring(0, line.IndexOf("//"));
                }

                // Remove white spaces and ignore empty lines
                line = line.Trim();
                // Trim also removes a trailing carriage return, so CRLF and LF input build the
                // same text.
                if (String.IsNullOrEmpty(line)) continue;

                newLines.Add(line);
            }

            // Re-Build
            StringBuilder newCode = new StringBuilder();
            foreach(String line in newLines) {
                if (newCode.Length > 0) newCode.Append("\n");
                newCode.Append(line);
            }
            // Remove double spaces
            string oldCode = newCode.ToString();
            // Repeats until nothing changes: four spaces become two on the first pass and one on
            // the second.
            while (true)
            {
                newCode = newCode.Replace("  ", " ");
                if (newCode.ToString().Equals(oldCode)) break;
                oldCode = newCode.ToString();
            }

            return newCode.ToString(); 
        }

        public static string GetMD5Hash(string input)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] bs = System.Text.Encoding.UTF8.GetBytes(input);
            bs = md5.ComputeHash(bs);
            md5.Dispose();
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            foreach (byte b in bs)
            {
                // Each of the 16 hash bytes becomes two hex digits, giving a 32-character
                // lowercase string.
                s.Append(b.ToString("x2").ToLower());
            }
            return s.ToString();
        }  
    }
}
