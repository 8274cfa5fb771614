/*
 * Starts the process described by JSON on standard input, echoes its redirected output, then
 * prints its exit code.
 */
#:project src
#:property PublishAot=false
#:property Nullable=disable
using System;
using System.Diagnostics;
using System.Text.Json;
using Renderite.Boot;

var info = JsonSerializer.Deserialize<BootstrapperProcessStartInfo>(Console.In.ReadToEnd());
using var process = Process.Start(info.ToStartInfo());
if (info.RedirectStandardOutput)
{
    Console.Write(process.StandardOutput.ReadToEnd());
}
if (info.RedirectStandardError)
{
    Console.Write(process.StandardError.ReadToEnd());
}
// ExitCode can only be read after the process has exited.
process.WaitForExit();
Console.WriteLine($"exit code {process.ExitCode}");
