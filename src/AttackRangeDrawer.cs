using System;
using System.Drawing;
using System.Linq;

using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;
using EnsoulSharp.SDK.Rendering;

using SharpDX;
using Color = System.Drawing.Color;

/// <summary>
/// Draws turret and hero attack-range circles every frame, red for enemies and blue for allies.
/// </summary>
internal sealed class AttackRangeDrawer
{
    private readonly Menu turretMenu;
    private readonly Menu heroMenu;

    public AttackRangeDrawer(Menu rootMenu)
    {
        var attackRangeMenu = rootMenu.Add(new Menu("ShowAttackRange", "Attack range"));

        turretMenu = attackRangeMenu.Add(new Menu("Turret", "Turret attack range"));
        turretMenu.Add(new MenuBool("Ally", "Displays the attack range of ally turrets"));
        turretMenu.Add(new MenuBool("Enemy", "Displays the attack range of enemy turrets"));
        turretMenu.Add(new MenuBool("Enabled", "Enabled"));

        heroMenu = attackRangeMenu.Add(new Menu("Hero", "Hero attack range"));
        heroMenu.Add(new MenuBool("Ally", "Displays the attack range of allied heroes"));
        heroMenu.Add(new MenuBool("Enemy", "Show enemy hero attack range"));
        heroMenu.Add(new MenuBool("Enabled", "Enabled"));

        // Each constructed instance registers its own draw handler, so building two would draw
        // every circle twice.
        EventHub.AddDrawHandler(OnDraw);
    }

    public void OnDraw(EventArgs args)
    {
        if (Hacks.DisableDrawings)
            return;

        // Nothing is drawn while the chat or shop is open.
        if (MenuGUI.IsChatOpen || MenuGUI.IsShopOpen)
            return;

        // The Enabled entry gates both the Ally and Enemy toggles; with it off, neither has any
        // effect.
        if (turretMenu["Enabled"].GetValue<MenuBool>().Enabled)
        {
            if (turretMenu["Enemy"].GetValue<MenuBool>().Enabled)
            {
                // Only turrets within 1500 units of the player are drawn, with a fixed 900-unit
                // radius.
                foreach (var turret in GameObjects.EnemyTurrets.Where(t => t?.IsValid == true && t.IsValid() && !t.IsDead
                    && t.Distance(GameObjects.Player) < 1500))
                {
                    CircleRender.Draw(turret.Position, 900f, Color.FromArgb(255, 255, 0, 0).ToSharpDxColor(), 2);
                }
            }

            if (turretMenu["Ally"].GetValue<MenuBool>().Enabled)
            {

                foreach (var turret in GameObjects.AllyTurrets.Where(t => t?.IsValid == true && t.IsValid() && !t.IsDead
                       && t.Distance(GameObjects.Player) < 1500))
                {
                    CircleRender.Draw(turret.Position, 900f, Color.FromArgb(255, 0, 149, 255).ToSharpDxColor(), 2);
                }
            }
        }

        if (heroMenu["Enabled"].GetValue<MenuBool>().Enabled)
        {
            if (heroMenu["Enemy"].GetValue<MenuBool>().Enabled)
            {
                foreach (var enemy in GameObjects.EnemyHeroes.Where(h => h?.IsValid == true && h.IsValidTarget(2000f)))
                {
                    // The radius is measured against the player, so the circle shows how far this
                    // enemy can reach the player.
                    CircleRender.Draw(enemy.Position, enemy.GetRealAutoAttackRange(GameObjects.Player), Color.FromArgb(255, 255, 0, 0).ToSharpDxColor(), 2);
                }
            }

            if (heroMenu["Ally"].GetValue<MenuBool>().Enabled)
            {
                // The player's own hero is left out.
                foreach (var ally in GameObjects.AllyHeroes.Where(h => h?.IsValid == true && !h.IsMe && h.IsValidTarget(2000f, false)))
                {
                    CircleRender.Draw(ally.Position, ally.GetRealAutoAttackRange(), Color.FromArgb(255, 0, 149, 255).ToSharpDxColor(), 2);
                }
            }
        }
    }
}
