/*
 * Drives the mod's Main through stubbed BoneLib statics. A static constructor initializes it once,
 * and helpers find the menu switch and place a 40/100 player under Player.RigManager. Each test
 * compares health as a "mode current/max" string. Page.Root, Player.RigManager and the console
 * writer are shared statics, so the switch test presses twice to leave the switch on.
 */
using System;
using System.IO;
using BoneLib;
using BoneLib.BoneMenu;
using Il2CppSLZ.Marrow;
using Xunit;

namespace GodLab.Tests
{
    public class MainTests
    {
        /// <summary>
        /// Runs once before the first test, so the menu is built only one time for the whole class.
        /// </summary>
        static MainTests()
        {
            new Main().OnInitializeMelon();
        }

        /// <summary>
        /// Find gives null when nothing matches, so a renamed page or switch turns into a
        /// NullReferenceException here.
        /// </summary>
        private static BoolElement FindSwitch()
        {
            return Page.Root.Pages.Find(page => page.Name == "GodLab").Elements.Find(element => element.Name == "God Mode Enabled");
        }

        /// <summary>
        /// Starting below the maximum makes both the 999999 heal and the 100/100 restore visible as
        /// changes.
        /// </summary>
        private static Player_Health SpawnDamagedPlayer()
        {
            var health = new Player_Health { max_Health = 100f, curr_Health = 40f };
            Player.RigManager = new RigManager();
            Player.RigManager.children.Add(health);
            return health;
        }

        private static string Describe(Health health)
        {
            return $"{health.healthMode} {health.curr_Health}/{health.max_Health}";
        }

        [Fact]
        public void LoadingMakesTheSwitchOn()
        {
            Assert.True(FindSwitch().Value);
        }

        [Fact]
        public void FramesAndLevelLoadsMakeThePlayerInvincible()
        {
            // With no rig, OnUpdate must return without throwing, or the test fails here.
            Player.RigManager = null;
            new Main().OnUpdate();
            var health = SpawnDamagedPlayer();
            new Main().OnUpdate();
            Assert.Equal("Invincible 999999/999999", Describe(health));
            // A fresh 40/100 player, so only the level-load callback can raise it to 999999.
            health = SpawnDamagedPlayer();
            Hooking.OnLevelLoaded(new LevelInfo());
            Assert.Equal("Invincible 999999/999999", Describe(health));
        }

        [Fact]
        public void TheSwitchTurnsGodModeOffAndOn()
        {
            // Captures console output so the notifications the stub Notifier prints can be
            // checked.
            var output = new StringWriter();
            Console.SetOut(output);
            var health = SpawnDamagedPlayer();
            new Main().OnUpdate();
            // Turning god mode off restores 100/100 rather than leaving 999999.
            FindSwitch().Press();
            Assert.Equal("Mortal 100/100", Describe(health));
            Assert.Contains("[Warning] GodLab Mod: God Mode: OFF", output.ToString());
            // Damage taken while the switch is off must survive a frame: 40/100 shows OnUpdate no
            // longer heals.
            health.curr_Health = 40f;
            new Main().OnUpdate();
            Assert.Equal("Mortal 40/100", Describe(health));
            // The second press turns the switch back on and leaves it on for the other tests.
            FindSwitch().Press();
            Assert.Equal("Invincible 999999/999999", Describe(health));
            Assert.Contains("[Information] GodLab Mod: God Mode: ON", output.ToString());
        }
    }
}
