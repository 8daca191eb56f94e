// Starts the game as the engine would: loads a scene (the hub "002" by default), then runs one command a line
// from standard input and prints its answer. README lists the commands.
using System;

namespace GameHost
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Scenes.Start(args.Length > 0 ? args[0] : "002");
			Console.WriteLine("scene " + UnityEngine.Engine.LoadedScene);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string answer = Commands.Execute(line);
				if (answer == null)
				{
					break;
				}
				Console.WriteLine(answer);
			}
			return 0;
		}
	}
}
