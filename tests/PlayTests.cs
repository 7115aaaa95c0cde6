/*
 * Checks movement, firing, enemy motion and pause through real keys and clicks sent by xdotool,
 * reading positions on the game thread between updates. Each test resets to level 1 first, so
 * positions and bullet lists start from a fresh level.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;
using static WindowsGame2.Tests.Driver;

namespace WindowsGame2.Tests
{
    public partial class GameTests
    {
        static Vector2 TankAt() => OnGame(() => Tank.vectortank);

        [Fact]
        public void WASD_move_the_tank_one_key_at_a_time_and_it_stays_in_the_field()
        {
            Reset(Game1.GameState.Playing);
            Vector2 start = TankAt();
            Hold("d", 400);
            Vector2 right = TankAt();
            Assert.True(right.X > start.X && right.Y == start.Y);
            // The black strip under the bar is built once, not on every draw.
            Texture2D strip = OnGame(() => Get<Texture2D>(Tank, "rect"));
            Hold("s", 400);
            Vector2 down = TankAt();
            Assert.True(down.Y > right.Y && down.X == right.X);
            Hold("a", 400);
            Vector2 left = TankAt();
            Assert.True(left.X < down.X && left.Y == down.Y);
            Hold("w", 400);
            Vector2 up = TankAt();
            Assert.True(up.Y < left.Y && up.X == left.X);
            // D comes first when keys are held together.
            Hold("a d", 400);
            // With A and D both held the tank moves right.
            Assert.True(TankAt().X > up.X);

            // The tank is moved near the left edge, so holding A for 600 ms must stop it at the
            // field's edge.
            OnGame(() => Tank.vectortank.X = 1);
            Hold("a", 600);
            Assert.InRange(TankAt().X, -0.2f, 1f);
            // Reading the strip texture again returns the same object after all the moves.
            Assert.Same(strip, OnGame(() => Get<Texture2D>(Tank, "rect")));
        }

        [Fact]
        public void J_or_the_left_button_fires_up_at_most_once_per_0_4_s_until_past_the_map()
        {
            Reset(Game1.GameState.Playing);
            Vector2 tank = TankAt();
            // Shots come at most every 0.4 s, so a 1 s hold fires at about 0, 0.4 and 0.8 s, three
            // bullets.
            Hold("j", 1000);
            List<Bullet> bullets = OnGame(() => Tank.listbullet.ToList());
            Assert.Equal(3, bullets.Count);
            Vector2 first = OnGame(() => bullets[0].vector);
            // Each bullet starts 28 pixels right of the tank's X; the oldest bullet has already
            // moved up past the newest one.
            Assert.Equal(tank.X + 28, first.X);
            Assert.True(first.Y < tank.Y - 10 && first.Y < OnGame(() => bullets[2].vector.Y));

            // A 400 ms left click fires one more bullet, which makes four.
            Click(400, 300, 1, 400);
            Assert.Equal(4, OnGame(() => Tank.listbullet.Count));

            // Y = -510 puts the bullet past the map, and the next update removes it.
            OnGame(() => bullets[0].vector.Y = -510);
            WaitUntil(() => !Tank.listbullet.Contains(bullets[0]));
        }

        [Fact]
        public void Enemy_tanks_move_side_to_side_and_fire_downward()
        {
            Reset(Game1.GameState.Playing);
            Enemytank enemy = OnGame(() => Enemies[0]);
            float x = OnGame(() => enemy.vectortank.X);
            WaitUntil(() => enemy.vectortank.X > x + 2);
            // Just short of 730 the enemy turns back, so its X soon drops below 729.
            OnGame(() => enemy.vectortank.X = 729.99f);
            WaitUntil(() => enemy.vectortank.X < 729);

            Bullet bullet = OnGame(() => enemy.enemybullets[0]);
            float y = OnGame(() => bullet.vector.Y);
            WaitUntil(() => bullet.vector.Y > y + 2);
            // Enemies already have a bullet after reset; a second one is expected within 5 s.
            WaitUntil(() => enemy.enemybullets.Count > 1, 5);
        }

        [Fact]
        public void P_pauses_everything_and_P_again_resumes()
        {
            Reset(Game1.GameState.Playing);
            Game1 game = RunningGame;
            Enemytank enemy = OnGame(() => Enemies[0]);
            // Pause is toggled by the key press, and while paused neither the tank nor the enemies
            // move.
            Hold("p", 200);
            WaitUntil(() => game.ispaused);
            Vector2 tank = TankAt();
            float x = OnGame(() => enemy.vectortank.X);
            Hold("d", 400);
            Assert.Equal(tank, TankAt());
            Assert.Equal(x, OnGame(() => enemy.vectortank.X));

            Hold("p", 200);
            WaitUntil(() => !game.ispaused);
            Hold("d", 400);
            Assert.True(TankAt().X > tank.X);
        }
    }
}
