/*
 * ExitLast orders the test cases so that the one that ends the shared game runs last. GameTests
 * covers the start menu: the first screen, hover pictures, bullet holes and shots off the buttons,
 * Play with its sounds, Settings and Score with their back arrow, and Exit. Exit is checked in a
 * second copy of the game started as a child process, so the shared game keeps running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using static WindowsGame2.Tests.Driver;

namespace WindowsGame2.Tests
{
    /// <summary>Runs the test that ends the shared game after all the others.</summary>
    public class ExitLast : ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
        {
            // OrderBy puts false before true and keeps the order of equal keys, so only the exit
            // test moves to the end.
            return testCases.OrderBy(test => test.TestMethod.Method.Name == nameof(GameTests.Game_over_Exit_ends_the_game));
        }
    }

    [TestCaseOrderer("WindowsGame2.Tests.ExitLast", "WindowsGame2.Tests")]
    public partial class GameTests
    {
        [Fact]
        public void Game_starts_on_the_start_menu_with_its_content()
        {
            Game1 game = RunningGame;
            // FirstState is recorded by the hook on the game's first update, before any reset.
            Assert.Equal(Game1.GameState.StartMenu, FirstState);
            Assert.True(Loop.IsAlive);
            // An 800-pixel-wide menu background shows the content was loaded.
            Assert.Equal(800, OnGame(() => Get<Texture2D>(Get<StartMenu>(game, "startmenu"), "backgroundmenu").Width));
        }

        [Fact]
        public void Hovered_menu_button_shows_its_hover_picture()
        {
            Reset(Game1.GameState.StartMenu);
            // Y 370 is the Score button; the Play button keeps its plain picture.
            Hover(400, 370);
            StartMenu menu = OnGame(() => Get<StartMenu>(RunningGame, "startmenu"));
            Assert.Equal("FilesImages/MenuHover/ScoremenuHover", OnGame(() => Get<Texture2D>(menu, "Scorebtn").Name));
            Assert.Equal("FilesImages/Menu/Playmenu", OnGame(() => Get<Texture2D>(menu, "Playbtn").Name));
        }

        [Fact]
        public void Click_off_the_buttons_leaves_a_hole_and_a_shot_each_half_second_held()
        {
            Reset(Game1.GameState.StartMenu);
            Game1 game = RunningGame;
            // Clearing the shot sound lets the later NotNull check prove the click created one.
            OnGame(() => game.shotinstance = null);
            // A 1200 ms hold gives a hole at about 0, 0.5 and 1.0 s, three holes.
            Click(100, 450, 1, 1200);
            List<BulletHole> holes = OnGame(() => Get<List<BulletHole>>(Get<StartMenu>(game, "startmenu"), "ListBulletHoles").ToList());
            Assert.Equal(3, holes.Count);
            // The hole's rectangle starts 25 pixels left of and 24 pixels above the click point.
            Assert.Equal(new Rectangle(75, 426, 51, 50), Get<Rectangle>(holes[0], "rectangle"));
            Assert.NotNull(game.shotinstance);
            Assert.Equal(Game1.GameState.StartMenu, game.gameState);
        }

        [Fact]
        public void Play_stops_the_music_plays_the_snare_and_starts_level_one()
        {
            Reset(Game1.GameState.StartMenu);
            Game1 game = RunningGame;
            // The wait makes sure the menu music is playing, so the Stopped check shows Play
            // stopped it.
            WaitUntil(() => game.loopmusic.State == SoundState.Playing);
            Click(400, 190);
            Assert.Equal(Game1.GameState.Playing, game.gameState);
            Assert.Equal(SoundState.Stopped, game.loopmusic.State);
            Assert.Equal("snare", game.startlevelsd.Name);
            Assert.Equal(14, OnGame(() => Enemies.Count));
        }

        [Fact]
        public void Settings_and_Score_open_and_their_back_arrow_returns_to_the_menu()
        {
            Game1 game = RunningGame;
            // The menu opens Settings at y 280 and Score at y 370; a click elsewhere on the screen
            // keeps it open, and the arrow at (60, 70) goes back.
            foreach (var (y, screen) in new[] { (280, Game1.GameState.Settings), (370, Game1.GameState.Score) })
            {
                Reset(Game1.GameState.StartMenu);
                Click(400, y);
                Assert.Equal(screen, game.gameState);
                Click(200, 300);
                Assert.Equal(screen, game.gameState);
                Click(60, 70);
                Assert.Equal(Game1.GameState.StartMenu, game.gameState);
            }
        }

        [Fact]
        public void Exit_ends_the_program()
        {
            // Clicks reach this game too: on Settings, the Exit button's place does nothing.
            Reset(Game1.GameState.Settings);
            // A second copy of the game is started from the same assembly so that its exit ends
            // only that process.
            using (Process child = Process.Start("dotnet", typeof(Game1).Assembly.Location))
            {
                try
                {
                    Xdotool($"search --sync --onlyvisible --pid {child.Id}");
                    DateTime deadline = DateTime.Now.AddSeconds(30);
                    // Clicks repeat every second, for up to 30 s, until the child exits, since its
                    // window may not take input at once.
                    do Click(400, 490);
                    while (!child.WaitForExit(1000) && DateTime.Now < deadline);
                    Assert.True(child.HasExited);
                    Assert.Equal(0, child.ExitCode);
                }
                finally
                {
                    // A child still running after a failed assertion is killed so it does not
                    // outlive the test.
                    if (!child.HasExited)
                        child.Kill();
                }
            }
            Assert.Equal(Game1.GameState.Settings, RunningGame.gameState);
        }
    }
}
