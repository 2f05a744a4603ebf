// Stand-in for the scripting SDK's in-game menu and renderers, which no registry serves. There is no
// screen here: each renderer prints one line a call to the standard output, and the caches hold nothing.
using System;
using System.Collections.Generic;

using SharpDX;

namespace EnsoulSharp.SDK.MenuUI
{
    public abstract class MenuItem
    {
        protected MenuItem(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
        }

        public string Name { get; }
        public string DisplayName { get; }

        public T GetValue<T>() where T : MenuItem => (T)this;
    }

    public class Menu : MenuItem
    {
        private readonly Dictionary<string, MenuItem> items = new Dictionary<string, MenuItem>();

        public Menu(string name, string displayName) : base(name, displayName)
        {
        }

        public MenuItem this[string name] => items[name];

        public T Add<T>(T item) where T : MenuItem
        {
            items[item.Name] = item;
            return item;
        }

        /// <summary>Lists this root menu where the host shows it.</summary>
        public void Attach() => MenuGUI.RootMenus.Add(this);
    }

    public class MenuBool : MenuItem
    {
        public MenuBool(string name, string displayName) : base(name, displayName)
        {
        }

        public bool Enabled { get; set; } = true;
    }

    public static class MenuGUI
    {
        public static List<Menu> RootMenus { get; } = new List<Menu>();
        public static bool IsChatOpen { get; set; }
        public static bool IsShopOpen { get; set; }
    }
}

namespace EnsoulSharp.SDK.Rendering.Caches
{
    public class LineCache
    {
    }

    public class SpriteCache
    {
    }

    public class FontCache
    {
    }
}

namespace EnsoulSharp.SDK.Rendering
{
    using EnsoulSharp.SDK.Rendering.Caches;

    public static class CircleRender
    {
        public static void Draw(Vector3 position, float radius, Color color, int width) =>
            Console.WriteLine($"circle at {position}, radius {radius}, {color}, width {width}");
    }

    public static class LineRender
    {
        public static void Draw(LineCache line, Vector2 start, Vector2 end, Color color, int width) =>
            Console.WriteLine($"line from {start} to {end}, {color}, width {width}");
    }

    public static class SpriteRender
    {
        public static void Draw(SpriteCache sprite, Vector2 position) =>
            Console.WriteLine($"sprite at {position}");
    }

    public static class TextRender
    {
        public static void Draw(FontCache font, string text, Vector2 position, Color color) =>
            Console.WriteLine($"text \"{text}\" at {position}, {color}");
    }
}
