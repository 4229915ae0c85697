using System;

// Starts the game in the host: dotnet run --project example -- [--ad N] [--prefs FILE], then one
// command a line on standard input (tap, press, back, shoot, wait, show).
static class Program
{
    static void Main(string[] args)
    {
        int ad = 0;
        string prefs = ".playerprefs";
        for (int i = 0; i < args.Length; i += 2)
        {
            if (args[i] == "--ad" && i + 1 < args.Length && int.TryParse(args[i + 1], out ad)) continue;
            if (args[i] == "--prefs" && i + 1 < args.Length) { prefs = args[i + 1]; continue; }
            Console.Error.WriteLine("usage: Example [--ad N] [--prefs FILE]");
            Environment.Exit(2);
        }
        Example.Host.Boot(ad, prefs);
        string line;
        while (!Example.Host.Quit && (line = Console.ReadLine()) != null) Example.Host.Run(line);
    }
}
