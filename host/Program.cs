// The start: Unity's player for this game, headless. Options: --seed N seeds UnityEngine.Random and the session's Rng.
// Commands are read one a line from standard input (see Commands); end of input quits.
using System;
using System.Globalization;

public static class Program
{
	public static void Main(string[] args)
	{
		int seed = Array.IndexOf(args, "--seed");
		if (seed >= 0 && seed + 1 < args.Length)
		{
			int n = int.Parse(args[seed + 1], CultureInfo.InvariantCulture);
			UnityEngine.Random.InitState(n);
			// The session's System.Random shuffles the decks: seeded too, so a run repeats.
			Singleton<Session>.Instance.Rng = new System.Random(n);
		}
		HostScenes.Register();
		Headless.Engine.Boot(HostScenes.First);
		Commands.RunUntilIdle();
		string line;
		while (!Commands.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected && line.Trim().Length > 0)
				Console.WriteLine("> " + line.Trim());
			Console.Write(Commands.Run(line));
		}
	}
}
