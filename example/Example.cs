// The start: the scene, driven by the commands read from standard input, one a line; the screen after each.
using System;

public static class Example
{
    public static void Main()
    {
        Scene scene = new Scene();
        string command;
        while ((command = Console.ReadLine()) != null)
        {
            try
            {
                scene.Run(command);
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e.Message);
            }
            Console.WriteLine(scene.Screen());
        }
    }
}
