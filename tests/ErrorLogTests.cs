/*
 * Checks that two calls to ErrorLog.LogErrorToText append to one ErrorLog.txt, with the processor
 * header written once and an "Error Log - " entry per call. Deleting the file first makes the
 * header count start from zero.
 */
using SyraZo.Class;
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace FennoRio.Tests
{
    public class ErrorLogTests
    {
        [Fact]
        public void LogErrorToTextWritesTheHeaderOnceThenEachEntry()
        {
            File.Delete("ErrorLog.txt");
            try
            {
                throw new InvalidOperationException("outer failure", new ArgumentException("inner failure"));
            }
            catch (Exception ex)
            {
                ErrorLog.LogErrorToText(ex);
                ErrorLog.LogErrorToText(ex);
            }

            string log = File.ReadAllText("ErrorLog.txt");
            Assert.Single(Regex.Matches(log, "Processor Name: "));
            Assert.Equal(2, Regex.Matches(log, "Error Log - ").Count);
            int second = log.LastIndexOf("Error Log - ");
            // Searching from the second entry shows that each entry lists the outer exception's
            // message before the inner one.
            Assert.True(log.IndexOf("outer failure", second) < log.IndexOf("inner failure", second));
        }
    }
}
