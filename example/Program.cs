// Plays the Unity player's part: starts the OG server stand-in on this machine unless the setting
// OG_SERVER_HOST names a server, then runs the game on the commands read from standard input.
using System;
using UnityEngine;

if (Environment.GetEnvironmentVariable("OG_SERVER_HOST") == null)
{
    Environment.SetEnvironmentVariable("OG_SERVER_HOST", OGServer.Start());
}
Player.Run(Console.In, typeof(GameMgr).Assembly);
