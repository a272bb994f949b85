// The start: plays the game from lines typed on standard input until quit or the end of input.
using System;

var game = new Game();
string line;
while (!game.Over && (line = Console.ReadLine()) != null)
	game.Run(line);
game.Quit();
