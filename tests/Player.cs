using System.Diagnostics;

// Plays the example host as a player does: one run of the program on typed commands, with its own PlayerPrefs file.
static class Player
{
    public static string Prefs(params string[] lines)
    {
        string file = Path.Combine(AppContext.BaseDirectory, "prefs-" + Guid.NewGuid() + ".txt");
        File.WriteAllLines(file, lines);
        return file;
    }

    public static string Saved(string file, string key)
    {
        return File.ReadAllLines(file).Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).FirstOrDefault();
    }

    // The output of the run: what `show` printed and the log.
    public static string Run(string prefs, params string[] commands)
    {
        return RunOn(prefs, "480x800", commands);
    }

    public static string RunOn(string prefs, string screen, params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
        start.ArgumentList.Add(prefs);
        start.ArgumentList.Add(screen);
        using Process run = Process.Start(start);
        Task<string> output = run.StandardOutput.ReadToEndAsync();
        foreach (string command in commands)
        {
            run.StandardInput.WriteLine(command);
        }
        run.StandardInput.Close();
        run.WaitForExit();
        return output.Result;
    }

    // The sections that each `show` printed, in order.
    public static string[] Screens(string output)
    {
        return output.Split("scene ").Skip(1).ToArray();
    }
}
