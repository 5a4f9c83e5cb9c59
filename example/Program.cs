/*
 * Reads commands until input ends, echoing each and printing the screen that follows it.
 */
using System;
using Example;

Engine engine = new Engine();
engine.Frame(0);
Console.Write(engine.Screen());
string command;
while ((command = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + command);
    Console.Write(engine.Run(command));
}
