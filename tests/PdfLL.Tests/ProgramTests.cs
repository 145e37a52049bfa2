/*
 * Tests PdfLL end to end: PDFs are built in memory with PdfPig, PdfLL's entry point runs in a
 * fresh temporary folder, and the written text file or the exit code is checked.
 */
using System;
using System.IO;
using System.Reflection;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace PdfLL.Tests
{
    public class ProgramTests
    {
        // Runs PdfLL from a new folder that holds the input "ab" (check 8935).
        static void Run(byte[] input, params string[] args)
        {
            // A new empty folder per run means any output file found afterwards can only come from
            // that run.
            Environment.CurrentDirectory = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllBytes("ab", input);
            // The whole argument array is passed as Main's single parameter.
            Assembly.Load("PdfLL").EntryPoint.Invoke(null, new object[] { args });
        }

        static byte[] Pdf(params string[] pages)
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            foreach (var text in pages)
                builder.AddPage(PageSize.A4).AddText(text, 12, new PdfPoint(25, 700), font);
            return builder.Build();
        }

        [Fact]
        public void WritesEachPageWithTextAsLines()
        {
            Run(Pdf("one", "", "   ", "three"), "ab", "ab.txt", "8935");
            // Pages with empty or whitespace-only text are expected to produce no line.
            Assert.Equal(new[] { "one", "three" }, File.ReadAllLines("ab.txt"));
            // The folder "no" does not exist in the new folder, so writing the output fails.
            Run(Pdf("one"), "ab", "no/ab.txt", "8935");
            Assert.Equal(1, Environment.ExitCode);
            // ExitCode is process-wide, so it is reset to keep it from leaking into other tests.
            Environment.ExitCode = 0;
        }

        [Fact]
        public void WritesNothingWhenCheckArgumentsOrInputAreWrong()
        {
            var pdf = Pdf("one");
            foreach (var args in new[] { new[] { "ab", "ab.txt", "8936" }, new[] { "ab", "ab.txt", "x" }, new[] { "ab", "ab.txt" } })
            {
                Run(pdf, args);
                Assert.False(File.Exists("ab.txt"));
            }
            // These three bytes are not a PDF, so loading fails.
            Run(new byte[] { 1, 2, 3 }, "ab", "ab.txt", "8935");
            Assert.False(File.Exists("ab.txt"));
        }
    }
}
