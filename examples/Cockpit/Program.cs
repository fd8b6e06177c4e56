// The host's part: builds the cockpit scene, then plays one command a line from standard input.
using System;

CockpitScene scene = new CockpitScene();
string line;
while ((line = Console.ReadLine()) != null)
{
    scene.Run(line);
}
