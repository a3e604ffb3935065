// The start: builds the house, then plays one typed command a line until the input ends.
System.Console.Write(Engine.Begin());
for (string line; (line = System.Console.ReadLine()) != null;) System.Console.Write(Engine.Run(line));
