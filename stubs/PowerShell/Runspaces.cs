// Stand-in for the Windows PowerShell runspace types PowerShellManager uses: a pipeline whose Invoke runs
// each added command's script in PowerShell 7 (pwsh on PATH) and hands back its output objects.
// On Windows the real System.Management.Automation takes its place.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Text;

namespace System.Management.Automation.Runspaces
{
    /// <summary>
    /// Invoke runs one pwsh process per command and rebuilds each output object from a compressed
    /// JSON line, so it returns JSON copies cut at depth 5, unlike PowerShell, which returns the
    /// live objects.
    /// </summary>
    public class RunspaceConfiguration
    {
        public static RunspaceConfiguration Create()
        {
            return new RunspaceConfiguration();
        }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace(RunspaceConfiguration runspaceConfiguration)
        {
            return new Runspace();
        }
    }

    public class Runspace
    {
        public void Open()
        {
        }

        public void Close()
        {
        }

        public Pipeline CreatePipeline()
        {
            return new Pipeline();
        }
    }

    public class CommandParameter
    {
        public CommandParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public class Command
    {
        public Command(string command, bool isScript)
        {
            // isScript is ignored here and the text is always invoked by name with the call
            // operator, whereas PowerShell's Command runs the text itself as a script when
            // isScript is true.
            CommandText = command;
            Parameters = new List<CommandParameter>();
        }

        public string CommandText { get; private set; }
        public List<CommandParameter> Parameters { get; private set; }
    }

    public class Pipeline
    {
        public Pipeline()
        {
            Commands = new List<Command>();
        }

        public List<Command> Commands { get; private set; }

        /// <summary>
        /// Runs each command's script in pwsh, one after the other, and returns every object they
        /// wrote. A non-zero exit of pwsh throws with what it wrote to stderr.
        /// </summary>
        public Collection<PSObject> Invoke()
        {
            var results = new Collection<PSObject>();
            foreach (var command in Commands)
            {
                foreach (var line in RunPwsh(ToScript(command)))
                    results.Add(PSObject.FromJson(line));
            }
            return results;
        }

        private static string ToScript(Command command)
        {
            var script = new StringBuilder("& " + Quote(command.CommandText));
            foreach (var parameter in command.Parameters)
            {
                script.Append(" -" + parameter.Name + " ");
                if (parameter.Value is bool)
                    script.Append((bool)parameter.Value ? "$true" : "$false");
                else
                    script.Append(Quote(Convert.ToString(parameter.Value)));
            }
            script.Append(" | ForEach-Object { ConvertTo-Json -InputObject $_ -Depth 5 -Compress }");
            return script.ToString();
        }

        private static string Quote(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        private static IEnumerable<string> RunPwsh(string script)
        {
            var info = new ProcessStartInfo("pwsh",
                "-NoProfile -NonInteractive -OutputFormat Text -EncodedCommand " + Convert.ToBase64String(Encoding.Unicode.GetBytes(script)))
            {
                EnvironmentVariables = { ["NO_COLOR"] = "1" },
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            using (var process = Process.Start(info))
            {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new RuntimeException(error.Result);
                return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
    }
}
