// Plain stand-ins for the MelonLoader loader, the Unity engine, the game's Il2CppSLZ.Marrow classes
// and the BoneLib library, whose notifications are written to the console.
using System;
using System.Collections.Generic;
using System.Linq;
using Il2CppSLZ.Marrow;
using UnityEngine;

namespace MelonLoader
{
    public abstract class MelonMod
    {
        public virtual void OnInitializeMelon()
        {
        }

        public virtual void OnUpdate()
        {
        }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// Unity's Color is a struct with static yellow and green properties, not an enum as in this
    /// stub.
    /// </summary>
    public enum Color
    {
        yellow,
        green
    }

    public class Component
    {
        public List<Component> children = new List<Component>();

        /// <summary>
        /// This stub has no inactive objects, unlike Unity, whose default call skips components on
        /// inactive GameObjects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class
        {
            return this as T ?? children.Select(child => child.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
        }
    }
}

namespace Il2CppSLZ.Marrow
{
    public class RigManager : Component
    {
    }

    public class Health : Component
    {
        public enum HealthMode
        {
            Mortal,
            Invincible
        }

        public HealthMode healthMode;
        public float max_Health;
        public float curr_Health;
    }

    public class Player_Health : Health
    {
    }
}

namespace BoneLib
{
    public class LevelInfo
    {
    }

    public static class Hooking
    {
        public static Action<LevelInfo> OnLevelLoaded;
    }

    public static class Player
    {
        public static RigManager RigManager;
    }
}

namespace BoneLib.BoneMenu
{
    public class Page
    {
        public static Page Root = new Page();
        public string Name;
        public List<Page> Pages = new List<Page>();
        public List<BoolElement> Elements = new List<BoolElement>();

        public Page CreatePage(string name, Color color)
        {
            var page = new Page { Name = name };
            Pages.Add(page);
            return page;
        }

        public void CreateBool(string name, Color color, bool value, Action<bool> callback)
        {
            Elements.Add(new BoolElement(name, value, callback));
        }
    }

    public class BoolElement(string name, bool value, Action<bool> callback)
    {
        public string Name = name;
        public bool Value = value;

        public void Press()
        {
            Value = !Value;
            callback(Value);
        }
    }
}

namespace BoneLib.Notifications
{
    public enum NotificationType
    {
        Information,
        Warning
    }

    public record NotificationText(string Text);

    public class Notification
    {
        public NotificationText Title;
        public NotificationText Message;
        public NotificationType Type;
    }

    public static class Notifier
    {
        public static void Send(Notification notification)
        {
            Console.WriteLine($"[{notification.Type}] {notification.Title.Text}: {notification.Message.Text}");
        }
    }
}
