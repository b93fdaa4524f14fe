/*
 * Replays each "x,y" argument as one mouse click, runs fifty frames, then prints the elf's
 * position.
 */
using UnityEngine;

GameObject elf = new("Elf");
elf.AddComponent<MoveElf>().dashSound = new();
elf.AddComponent<ShootRays>();
foreach (string click in args)
{
    string[] xy = click.Split(',');
    Input.mousePosition = new(float.Parse(xy[0]), float.Parse(xy[1]), 0);
    Input.clicked = true;
    for (int frame = 0; frame < 50; frame++) MonoBehaviour.RunFrame();
    Console.WriteLine($"elf at {elf.position}");
}
