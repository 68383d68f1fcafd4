// Starts the game at a first scene (default "splash") with its saved prefs (default playerprefs.txt),
// and runs the commands typed on standard input until its end or until the game quits.
using System;
using UnityEngine;

var game = new Game(args.Length > 0 ? args[0] : "splash", args.Length > 1 ? args[1] : "playerprefs.txt", Console.Out);
string line;
while (!Host.quit && (line = Console.ReadLine()) != null) game.Run(line);
