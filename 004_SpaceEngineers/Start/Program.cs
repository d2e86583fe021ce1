using System;
using System.IO;
using System.Reflection;
using Sandbox;

namespace SpaceEngineers.Start
{
    /// <summary>
    /// The game's start: SpaceEngineers.Start &lt;world.xml&gt; &lt;frames&gt; [&lt;out.xml&gt;]. Registers the game with the
    /// engine, loads the definitions that ship beside it, loads the world, runs the frames, prints the log and
    /// writes the world back (to out.xml if given, else to the world file).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[1], out int frames))
            {
                Console.Error.WriteLine("usage: SpaceEngineers.Start <world.xml> <frames> [<out.xml>]");
                return 1;
            }
            MyGameHost.RegisterAssembly(Assembly.Load("SpaceEngineers.Game"));
            MyGameHost.LoadDefinitions(Path.Combine(AppContext.BaseDirectory, "Data", "Definitions.xml"));
            MyGameHost.LoadWorld(args[0]);
            MyGameHost.RunFrames(frames);
            foreach (string line in MyGameHost.Log)
                Console.WriteLine(line);
            MyGameHost.SaveWorld(args.Length > 2 ? args[2] : args[0]);
            return 0;
        }
    }
}
