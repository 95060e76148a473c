// The program's start: dotnet run --project example -- NAME [seconds]
// Builds the scene, drops NAME, hits its bottom floor at a steady pace as the player's attack
// would, and runs game time on the engine stand-in, printing a status line each second.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

Type fightable = DemoScene.Fightable.FirstOrDefault(t => args.Length > 0 && t.Name == args[0]);
if (fightable == null)
{
    Console.WriteLine("usage: dotnet run --project example -- NAME [seconds]");
    Console.WriteLine("NAME is one of: " + string.Join(" ", DemoScene.Fightable.Select(t => t.Name)));
    return 1;
}
float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 60f;

UnityEngine.Random.InitState(7);
DemoScene.Build();
var building = DemoScene.Drop(fightable, fightable.IsSubclassOf(typeof(Building)) ? 100 : 5);
var bottom = building.floorList[0];
var bombed = new HashSet<DevilDestroyEffect>();
float goneAt = float.MaxValue;

for (int frame = 1; Time.time < seconds && Time.time < goneAt + 1f; frame++)
{
    Engine.Step();
    // The player's attack: one damage every 0.1 s, after a second.
    if (frame % 5 == 0 && Time.time > 1f && building)
    {
        building.Hit(1);
    }
    if (!building && goneAt == float.MaxValue)
    {
        goneAt = Time.time;
    }
    bottom = building && building.floorList.Count > 0 ? building.floorList[0] : bottom;

    // The animation event of each devil's destroy effect that has appeared.
    foreach (var destroyEffect in Object.FindObjectsOfType<DevilDestroyEffect>())
    {
        if (bombed.Add(destroyEffect))
        {
            destroyEffect.Bomb();
        }
    }

    if (frame == 50)
    {
        CameraFollow.Instance.CameraZoomIn();
    }
    if (frame == 100)
    {
        CameraFollow.Instance.CameraIdentity();
    }
    if (frame % 50 == 0)
    {
        var camera = CameraFollow.Instance.GetComponentInChildren<Camera>();
        string where = building ? $"y {building.transform.position.y:0.00}" : "destroyed";
        Console.WriteLine($"[status] {Time.time:0}s {fightable.Name} {where}, bottom floor hp {bottom.nowHp}/{bottom.maxHp}, " +
            $"diamonds {PlayerInfo.Instance.diamond}, camera y {CameraFollow.Instance.transform.position.y:0.00} size {camera.orthographicSize:0.0}");
    }
}
return 0;
