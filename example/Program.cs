// Starts the game in the Menu scene and plays the typed commands, one a line, until the input ends or the game quits.
using System;

Player.Load("Menu");
string line;
while (!Player.quit && (line = Console.ReadLine()) != null) Player.Run(line);
