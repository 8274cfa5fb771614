/*
 * Checks BootstrapperProcessStartInfo two ways: that it round-trips through the source-generated
 * JSON context under camelCase property names, and that ToStartInfo gives settings able to launch
 * a real process and capture both of its output streams.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Renderite.Boot.Tests
{
    public class Tests
    {
        [Fact]
        public void ExchangesJsonUnderItsNames()
        {
            var json = JsonSerializer.Serialize(new BootstrapperProcessStartInfo { FileName = "a" }, SourceGenerationContext.Default.BootstrapperProcessStartInfo);
            var names = JsonDocument.Parse(json).RootElement.EnumerateObject().Select(p => p.Name);
            // Assert.Equal compares the sequences in order, so this also fixes the order of the
            // serialized properties.
            Assert.Equal(new[] { "fileName", "createNoWindow", "useShellExecute", "killOnExit", "redirectStandardOutput", "redirectStandardError" }, names);
            var read = JsonSerializer.Deserialize("{\"fileName\":\"b\",\"createNoWindow\":true,\"useShellExecute\":true,\"killOnExit\":true,\"redirectStandardOutput\":true,\"redirectStandardError\":true}", SourceGenerationContext.Default.BootstrapperProcessStartInfo);
            Assert.Equal("b", read.FileName);
            Assert.True(read.CreateNoWindow && read.UseShellExecute && read.KillOnExit && read.RedirectStandardOutput && read.RedirectStandardError);
        }

        [Fact]
        public void StartsProcessAndReadsItsOutput()
        {
            var info = new BootstrapperProcessStartInfo { FileName = "pwd", RedirectStandardOutput = true, RedirectStandardError = true };
            using var process = Process.Start(info.ToStartInfo());
            // Trim drops the trailing newline that pwd prints.
            Assert.Equal(Directory.GetCurrentDirectory(), process.StandardOutput.ReadToEnd().Trim());
            Assert.Equal("", process.StandardError.ReadToEnd());
            // Both streams are read to the end before waiting, and ExitCode needs the process to
            // have exited.
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }
    }
}
