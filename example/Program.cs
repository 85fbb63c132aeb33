// Starts the game in the example scene and reads the player's commands from standard input, one a line.
using System;

Scene.Build(args.Length > 1 ? int.Parse(args[0]) : 1080, args.Length > 1 ? int.Parse(args[1]) : 1920);
for (string line; (line = Console.ReadLine()) != null;)
{
    try
    {
        Scene.Do(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.Message);
    }
}
