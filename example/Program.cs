// Plays the game in real time, about 60 frames a second, for the seconds given (120 by default),
// and prints what the screen shows once a second.
using System;
using System.Diagnostics;
using System.Threading;

float seconds = args.Length > 0 ? float.Parse(args[0]) : 120;
Scene scene = new Scene();
Stopwatch clock = Stopwatch.StartNew();
double last = 0, printed = 0;
while (clock.Elapsed.TotalSeconds < seconds)
{
    Thread.Sleep(16);
    double now = clock.Elapsed.TotalSeconds;
    scene.Step((float)(now - last));
    last = now;
    if (now - printed >= 1)
    {
        Console.WriteLine(scene.Screen());
        printed = now;
    }
}
