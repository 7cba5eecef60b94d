/*
 * Gives the local player invincibility in a MelonLoader mod, controlled by one static flag. A
 * BoneMenu toggle writes the flag, then at once applies or reverts the player's health settings
 * and shows a notification. While the flag is on, the settings are written again every frame and
 * after each level load, so a rig spawned later is also covered. The flag starts true, so god mode
 * is active without using the menu.
 */
using MelonLoader;
using System;
using UnityEngine;
using BoneLib;
using BoneLib.BoneMenu;
using BoneLib.Notifications;
using Il2CppSLZ.Marrow;

namespace GodLab
{
    public class Main : MelonMod
    {
        /// <summary>
        /// Shared by the menu callback, the per-frame update and the level-load hook; starting true
        /// means the callback only runs when the user changes it.
        /// </summary>
        private static bool isGodModeEnabled = true;

        public override void OnInitializeMelon()
        {
            Hooking.OnLevelLoaded += OnLevelLoaded;
            SetupBoneMenu();
        }

        private void SetupBoneMenu()
        {
            var rootPage = BoneLib.BoneMenu.Page.Root;

            var ourPage = rootPage.CreatePage("GodLab", Color.yellow);

            ourPage.CreateBool(
                "God Mode Enabled",
                Color.green,
                isGodModeEnabled,
                (bool value) =>
                {
                    isGodModeEnabled = value;

                    if (isGodModeEnabled)
                    {
                        ApplyInfiniteHealth();

                        Notifier.Send(new Notification()
                        {
                            Title = new NotificationText("GodLab Mod"),
                            Message = new NotificationText("God Mode: ON\nMade by solnetra add me on discord for any questions :D"),
                            Type = NotificationType.Information
                        });
                    }
                    else
                    {
                        // Runs only at the moment of switching off; afterwards OnUpdate sees the
                        // flag false and stops rewriting health.
                        DisableGodMode();

                        Notifier.Send(new Notification()
                        {
                            Title = new NotificationText("GodLab Mod"),
                            Message = new NotificationText("God Mode: OFF\nMade by solnetra add me on discord for any questions :D"),
                            Type = NotificationType.Warning
                        });
                    }
                }
            );
        }

        public override void OnUpdate()
        {
            if (isGodModeEnabled)
            {
                // Overwrites current health each frame, so any drop since the previous frame is
                // restored to the maximum.
                ApplyInfiniteHealth();
            }
        }

        private void OnLevelLoaded(LevelInfo levelInfo)
        {
            if (isGodModeEnabled)
            {
                ApplyInfiniteHealth();
            }
        }

        private static void ApplyInfiniteHealth()
        {
            // Before a rig exists this returns quietly, and OnUpdate simply retries next frame.
            if (BoneLib.Player.RigManager == null) return;

            var playerHealth = BoneLib.Player.RigManager.GetComponentInChildren<Player_Health>();
            if (playerHealth != null)
            {
                playerHealth.healthMode = Health.HealthMode.Invincible;
                playerHealth.max_Health = 999999f;
                playerHealth.curr_Health = 999999f;
            }
        }

        private static void DisableGodMode()
        {
            if (BoneLib.Player.RigManager == null) return;

            var playerHealth = BoneLib.Player.RigManager.GetComponentInChildren<Player_Health>();
            if (playerHealth != null)
            {
                // Reverts to fixed values of 100 max and full current health, not to whatever the
                // player had before god mode.
                playerHealth.healthMode = Health.HealthMode.Mortal;
                playerHealth.max_Health = 100f;
                playerHealth.curr_Health = 100f;
            }
        }
    }
}
