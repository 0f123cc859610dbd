// The start: the engine's part for the console. Commands come one a line on standard input.
using System;
using Example;
using UnityEngine;

Host.Start();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
	Host.Run(line);
