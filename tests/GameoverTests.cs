/*
 * Covers hits, explosions, the game over screen, replay, the level change and the score. Helpers
 * add bullets straight to the game's bullet lists on the game thread, so the next update treats
 * them as hits. Read from the tests: one player bullet leaves an enemy at 75 life, one enemy
 * bullet leaves the tank at 90, and a level holds 14 enemy tanks. GameOver reaches the game over
 * screen as a player would, through the menu's Play button.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;
using static WindowsGame2.Tests.Driver;

namespace WindowsGame2.Tests
{
    public partial class GameTests
    {
        /// <summary>Puts player bullets on an enemy tank, where Level.UpdateLevel meets them.</summary>
        static void Shoot(Enemytank enemy, int bullets)
        {
            OnGame(() =>
            {
                // Each bullet starts at the enemy's current position, so it already overlaps the
                // enemy on the next update; adding it from the queued action keeps the list from
                // changing in the middle of an update.
                for (int i = 0; i < bullets; i++)
                    Tank.listbullet.Add(new Bullet(enemy.vectortank.X, enemy.vectortank.Y, RunningGame.Content, "FilesImages/Tank/bulletblue"));
            });
        }

        /// <summary>Puts enemy bullets on the player's tank.</summary>
        static void ShootTank(int bullets)
        {
            OnGame(() =>
            {
                // The bullets go into the first enemy's list only to get onto the field; they
                // start at the tank's position, so they hit it on the next update.
                for (int i = 0; i < bullets; i++)
                    Enemies[0].enemybullets.Add(new Bullet(Tank.vectortank.X, Tank.vectortank.Y, RunningGame.Content, "FilesImages/Tank/bulletred"));
            });
        }

        /// <summary>
        /// The tank's life field is private, so it is read by reflection, and on the game thread so
        /// that no update runs during the read.
        /// </summary>
        static int Life => OnGame(() => Get<int>(Tank, "life"));

        /// <summary>Starts a game from the menu as a player does, and lets the tank be destroyed.</summary>
        static void GameOver()
        {
            Reset(Game1.GameState.StartMenu);
            Click(400, 190);
            // Ten bullets of 10 each take the tank from 100 to 0; game over only comes once the
            // explosion ends, hence the wait.
            ShootTank(10);
            WaitUntil(() => RunningGame.gameover);
        }

        [Fact]
        public void Player_bullets_cost_an_enemy_25_life_and_at_0_it_explodes_then_leaves()
        {
            Reset(Game1.GameState.Playing);
            // The reference is kept so the test can still follow this tank after it leaves the
            // list.
            Enemytank enemy = OnGame(() => Enemies[3]);
            Shoot(enemy, 1);
            WaitUntil(() => enemy.life == 75);
            // The bullet that hit is removed from the player's list.
            Assert.Empty(OnGame(() => Tank.listbullet));
            Shoot(enemy, 3);
            WaitUntil(() => enemy.canexplode);
            // An exploding enemy stays in the list until its explosion ends; afterwards 14 - 1
            // leaves 13.
            Assert.Contains(enemy, OnGame(() => Enemies));
            WaitUntil(() => !Enemies.Contains(enemy));
            Assert.Equal(13, OnGame(() => Enemies.Count));
        }

        [Fact]
        public void Enemy_bullets_cost_the_tank_10_life_and_at_0_its_explosion_ends_in_game_over()
        {
            Reset(Game1.GameState.Playing);
            Game1 game = RunningGame;
            ShootTank(1);
            WaitUntil(() => Get<int>(Tank, "life") == 90);
            ShootTank(9);
            WaitUntil(() => Tank.canexplode);
            // At 0 life the tank explodes first, and game over waits for the explosion to end.
            Assert.False(game.gameover);
            WaitUntil(() => game.gameover);
            // Game over is a flag shown over the Playing state, not a state of its own.
            Assert.Equal(Game1.GameState.Playing, game.gameState);
        }

        [Fact]
        public void Game_over_button_under_the_pointer_grows()
        {
            GameOver();
            Gameover over = OnGame(() => Get<Gameover>(RunningGame, "Overgm"));
            Hover(400, 235);
            Assert.Equal("FilesImages/Gameover/Hover/Playhover", OnGame(() => Get<Texture2D>(over, "playagain").Name));
            // The hovered button's rectangle is the grown size; the other button keeps its plain
            // picture.
            Assert.Equal(new Rectangle(180, 193, 440, 85), OnGame(() => Get<Rectangle>(over, "rctplay")));
            Assert.Equal("FilesImages/Gameover/Backtomenu", OnGame(() => Get<Texture2D>(over, "backtomenu").Name));
        }

        [Fact]
        public void Play_again_starts_the_level_afresh()
        {
            GameOver();
            Game1 game = RunningGame;
            // One enemy is removed so that a count of 14 afterwards proves Play again rebuilt the
            // level.
            OnGame(() => Enemies.RemoveAt(0));
            Click(400, 235);
            WaitUntil(() => !game.gameover);
            Assert.Equal(Game1.GameState.Playing, game.gameState);
            Assert.Equal(100, Life);
            Assert.Equal(14, OnGame(() => Enemies.Count));
        }

        [Fact]
        public void Back_to_menu_returns_to_the_start_menu_and_Play_starts_a_new_game()
        {
            GameOver();
            Game1 game = RunningGame;
            Click(400, 355);
            Assert.Equal(Game1.GameState.StartMenu, game.gameState);
            Assert.False(game.gameover);
            Click(400, 190);
            Assert.Equal(Game1.GameState.Playing, game.gameState);
            Assert.False(game.gameover);
            Assert.Equal(100, Life);
        }

        [Fact]
        public void Game_over_Exit_ends_the_game()
        {
            GameOver();
            // Loop.Join returns once the shared game's thread ends; ExitLast runs this test last
            // because no game is left afterwards.
            Click(400, 475);
            Assert.True(Loop.Join(20000));
        }

        [Fact]
        public void Level_two_starts_when_the_last_enemy_tank_has_left()
        {
            Reset(Game1.GameState.Playing);
            // A snapshot is taken because enemies leave the list as they are destroyed; four
            // bullets each are enough to destroy every tank.
            foreach (Enemytank enemy in OnGame(() => Enemies.ToArray()))
                Shoot(enemy, 4);
            // The level's terrain picture tells level two apart, and it comes with a new set of 14
            // enemies.
            WaitUntil(() => Get<Texture2D>(Get<Level>(RunningGame, "LevelGame"), "texture").Name == "FilesImages/Levels/Terrain");
            Assert.Equal(14, OnGame(() => Enemies.Count));
            Assert.Equal(Game1.GameState.Playing, RunningGame.gameState);
        }

        [Fact]
        public void Each_destroyed_enemy_tank_adds_one_to_the_score()
        {
            Reset(Game1.GameState.Playing);
            Assert.Equal(0, OnGame(() => Tank.score));
            Shoot(OnGame(() => Enemies[0]), 4);
            WaitUntil(() => Enemies.Count == 13);
            Assert.Equal(1, OnGame(() => Tank.score));
            Shoot(OnGame(() => Enemies[0]), 4);
            WaitUntil(() => Enemies.Count == 12);
            Assert.Equal(2, OnGame(() => Tank.score));
        }
    }
}
