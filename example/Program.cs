/*
 * Runs the mod step by step against stub objects: load, spawn, level load, damage and frames with
 * the switch on, then off. After each step it prints the player's health mode and current and
 * maximum health.
 */
using System;
using BoneLib;
using BoneLib.BoneMenu;
using GodLab;
using Il2CppSLZ.Marrow;

var health = new Player_Health { max_Health = 100f, curr_Health = 100f };
var mod = new Main();
mod.OnInitializeMelon();
Show("Mod loaded");
Player.RigManager = new RigManager();
Player.RigManager.children.Add(health);
Show("Player spawned");
Hooking.OnLevelLoaded(new LevelInfo());
Show("Level loaded");
health.curr_Health -= 30f;
mod.OnUpdate();
Show("Damage, frame");
// Find gives null when a page or element name doesn't match, so renaming either makes this line
// throw.
var godSwitch = Page.Root.Pages.Find(page => page.Name == "GodLab").Elements.Find(element => element.Name == "God Mode Enabled");
godSwitch.Press();
Show("Switch off");
health.curr_Health -= 30f;
mod.OnUpdate();
Show("Damage, frame");
godSwitch.Press();
Show("Switch on");

void Show(string step)
{
    Console.WriteLine($"{step}: {health.healthMode} {health.curr_Health}/{health.max_Health}");
}
