/*
 * Tests two helpers: the error-message helper must return a fixed user-facing text while writing
 * the outer and inner exceptions to the log4net log file, and the IsLike string extension must
 * match wildcard patterns where ? is any character, # a digit, * any run of characters, [..] a set
 * or range and [!..] its negation.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Ninja.Common.Helpers;
using OVRAT_Project.Helpers;
using Xunit;

namespace OVRAT_Project.Tests
{
    public class HelperTests
    {
        [Fact]
        public void ErrorMessageLogsTheExceptionWithItsTicket()
        {
            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            var logPath = Path.Combine(baseDir, "Logs", "OVRAT.log");
            // Removing an old log first means the regexes below can only match entries written by
            // this run.
            if (File.Exists(logPath))
                File.Delete(logPath);
            // Logging is configured from the application's config file before the call, because
            // that configuration is what sends entries to the log path read below.
            log4net.Config.XmlConfigurator.Configure(new FileInfo(Path.Combine(baseDir, "OVRAT-Project.exe.config")));

            var message = ExceptionHelper.GetErrorMessage(new InvalidOperationException("outer failure", new ArgumentException("inner failure")));

            Assert.Equal("There is not enough information to complete the OVRAT Analysis.", message);
            string log;
            // FileShare.ReadWrite lets the test read the log while the logging appender may still
            // hold it open for writing.
            using (var stream = new FileStream(logPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                log = new StreamReader(stream).ReadToEnd();
            // The header with a numeric id in parentheses must be followed on the next line by the
            // outer message; [^\n]* keeps the match within those two lines.
            Assert.Matches(new Regex(@"Exception with Ticket ID \(\d+\)[^\n]*\n[^\n]*outer failure"), log);
            // \r?\n accepts either line ending before the inner exception's type and message.
            Assert.Matches(new Regex(@"ERROR Default - Exception \r?\nSystem.ArgumentException: inner failure"), log);
        }

        /// <summary>
        /// "abc" against "abc*" shows that * also matches an empty run, and "ab" against "abc"
        /// shows that a shorter text fails.
        /// </summary>
        [Theory]
        [InlineData("abc", "a?c", true)]
        [InlineData("a1c", "a#c", true)]
        [InlineData("abc", "a#c", false)]
        [InlineData("abxyc", "ab*c", true)]
        [InlineData("abxy", "ab*c", false)]
        [InlineData("abcdef", "abc*", true)]
        [InlineData("abc", "abc*", true)]
        [InlineData("x1y", "*#y", true)]
        [InlineData("bat", "[bc]at", true)]
        [InlineData("rat", "[bc]at", false)]
        [InlineData("dat", "[a-e]at", true)]
        [InlineData("fat", "[a-e]at", false)]
        [InlineData("rat", "[!bc]at", true)]
        [InlineData("bat", "[!bc]at", false)]
        [InlineData("ab", "abc", false)]
        [InlineData("abc", "abd", false)]
        public void IsLikeMatchesWildcards(string text, string pattern, bool expected)
        {
            Assert.Equal(expected, text.IsLike(pattern));
        }
    }
}
