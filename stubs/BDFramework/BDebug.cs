// Stand-in for BDFramework's log (BDebug): writes to the console.
using System;

public static class BDebug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }

    public static void LogError(object message)
    {
        Console.WriteLine("Error: " + message);
    }
}
