/*
 * Runs the app with a step script against the PorterDev configuration and checks the screen text
 * it returns. The cases are the login screen, a porter's login, refused logins and logout. Two of
 * the tests also compare StatusOf for porter 1 with the status codes below.
 */
using System.Linq;
using Xunit;

namespace PorterTracking.Tests
{
    public class LoginTests : Phone
    {
        /// <summary>
        /// Status codes compared with StatusOf(1): logging in must leave 1 and logging out must
        /// leave 2.
        /// </summary>
        const long Available = 1, Offline = 2;

        [Fact]
        public void StartShowsTheLoginScreenAfterTheConfigurationDownload()
        {
            // The script waits for the server label to appear, so the checks run only after the
            // configuration download has filled in the login screen.
            var screen = Run("PorterDev", "waitfor Connected To");

            Assert.Contains("== LoginActivity", screen);
            Assert.Contains("serverLbl: Connected To: Renralia Dev Server", screen);
            Assert.Contains("version: Version 1.0", screen);
            Assert.DoesNotContain("!!", screen);
        }

        [Fact]
        public void PorterLogsInToTheirJobs()
        {
            // Only the last screen of the run is checked, so text from the earlier login screen
            // cannot satisfy these asserts.
            var screen = LastScreen(Run("PorterDev", LoginAsPorter1));

            Assert.Contains("== DynamicJobsActivity", screen);
            Assert.Contains("TxtUserDetails: Welcome, Pat Porter", screen);
            Assert.Contains("TxtStatus: Available", screen);
            Assert.Equal(Available, StatusOf(1));
        }

        [Fact]
        public void WrongPasswordOrNoUserNameStaysOnTheLoginScreen()
        {
            // Two failures in one run: a wrong password, then an empty username after the error
            // dialog is dismissed with OK.
            var transcript = Run("PorterDev", "tap loginButton", "answer allow",
                "type usernameText porter1", "type passwordText wrong", "tap loginButton", "wait 500",
                "button OK", "type usernameText", "tap loginButton", "wait 500");

            // Splitting on "\n> " gives one segment per step, and each segment starts with that
            // step's text; the first segment starting with "wait 500" is the output after the
            // wrong-password tap.
            var afterWrong = transcript.Split("\n> ").First(s => s.StartsWith("wait 500"));
            Assert.Contains("Username/Password incorrect", afterWrong);
            Assert.Contains("== LoginActivity", afterWrong);
            var last = LastScreen(transcript);
            Assert.Contains("Please enter a Username", last);
            Assert.Contains("== LoginActivity", last);
        }

        [Fact]
        public void LogoutReturnsToLoginAndTheServerHasThePorterOffline()
        {
            // Adds the logout steps to the login script; the final one-second wait leaves time
            // before StatusOf is read.
            var screen = LastScreen(Run("PorterDev", LoginAsPorter1.Concat(new[]
                { "up", "button OK", "waitfor == LoginActivity", "wait 1000" }).ToArray()));

            Assert.Contains("== LoginActivity", screen);
            Assert.Equal(Offline, StatusOf(1));
        }
    }
}
