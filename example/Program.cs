// Starts the game: `dotnet run --project example -- [tap|hold|keys]`, then one command a line.
using System;

string controls = args.Length > 0 ? args[0] : "tap";
if (controls != "tap" && controls != "hold" && controls != "keys")
{
	Console.Error.WriteLine("controls: tap, hold or keys");
	return 1;
}
Game.Start(controls);
Console.WriteLine(Game.State());
string line;
while ((line = Console.ReadLine()) != null) Console.WriteLine(Game.Command(line));
return 0;
