/*
 * Feeds files made by Recording to RecProcessor and checks the Game it builds, in both the older
 * and the newer layout. Process returns whether the file could be read, and Game then holds the
 * result. A file whose header doesn't match is rejected and leaves Game null. A player list with
 * an empty slot shows which values are counted and which are skipped.
 */
using System.IO;
using System.Linq;
using Aoe3RecRenamer.BL;
using Aoe3RecRenamer.DAL;
using Xunit;

namespace Aoe3RecRenamer.Tests
{
    public class RecProcessorTests : TempFolder
    {
        /// <summary>
        /// Single throws when the key is missing or repeated, so a misnamed or doubled entry fails
        /// the test.
        /// </summary>
        private static string detail(SortedBindingList<DetailItem> items, string key)
        {
            return items.Single(item => item.Key == key).Value;
        }

        [Fact]
        public void ReadsTheOlderLayout()
        {
            string path = Recording.Write(file("old.age3rec"), "GREAT plains", false, 2,
                new[] { "Bob", "1", "AB", "2" }, new[] { "Ann", "2", "", "8" });
            var proc = new RecProcessor();

            Assert.True(proc.Process(path));
            Game game = proc.Game;
            Assert.Equal(GameVersions.PRE_105, game.Version);
            // Map is title-cased, while the Name detail keeps the text as written.
            Assert.Equal("Great Plains", game.Map);
            Assert.Equal(new[] { "Name", "Type", "Restored", "Player count", "Map size", "Map", "Speed", "Cheats" },
                game.Detail.Select(item => item.Key));
            Assert.Equal("Game GREAT plains", detail(game.Detail, "Name"));
            Assert.Equal("False", detail(game.Detail, "Restored"));
            Assert.Equal("2", detail(game.Detail, "Player count"));
            Assert.Equal("25", detail(game.Detail, "Speed"));

            Assert.Equal(new[] { "Bob", "Ann" }, game.Players.Select(player => player.Name));
            Player bob = game.Players[0];
            Assert.Equal("1", bob.Team);
            Assert.Equal("AB", bob.Clan);
            // The written civ 2 comes back as Civ 1, and its name is British.
            Assert.Equal(1, bob.Civ);
            Assert.Equal("British", detail(bob.Detail, "Civ"));
            Assert.Equal("Ottoman", detail(game.Players[1].Detail, "Civ"));
            Assert.Equal("40", detail(bob.Detail, "Xp"));
            Assert.Equal("55", detail(bob.Detail, "WinRatio"));
            Assert.Equal("HC Bob", detail(bob.Detail, "HcName"));
            Assert.Equal("Explorer", detail(bob.Detail, "Explorer"));
            // The older layout has no PowerRating entry.
            Assert.DoesNotContain(bob.Detail, item => item.Key == "PowerRating");
            Assert.NotNull(bob.Flag);
        }

        [Fact]
        public void ReadsTheNewerLayoutWithPowerRating()
        {
            string path = Recording.Write(file("new.age3rec"), "texas", true, 1, new[] { "Carl", "1", "", "1" });
            var proc = new RecProcessor();

            Assert.True(proc.Process(path));
            // In the newer layout Recording writes one more slot field: 1500 where the older
            // layout has 40, with the rest shifted by one, so Xp and HcName must still be read
            // correctly after the shift.
            Assert.Equal(GameVersions.POST_105, proc.Game.Version);
            Player carl = proc.Game.Players.Single();
            Assert.Equal("Spanish", detail(carl.Detail, "Civ"));
            Assert.Equal("1500", detail(carl.Detail, "PowerRating"));
            Assert.Equal("40", detail(carl.Detail, "Xp"));
            Assert.Equal("HC Carl", detail(carl.Detail, "HcName"));
            // An empty clan shows as "?" in the detail.
            Assert.Equal("?", detail(carl.Detail, "Clan"));
        }

        [Fact]
        public void RejectsAFileWithoutTheHeader()
        {
            string path = file("notes.age3rec");
            // Starts with l34t instead of the l33t that Recording writes.
            File.WriteAllText(path, "l34t and more text");
            var proc = new RecProcessor();

            Assert.False(proc.Process(path));
            // Game stays null when the file is rejected.
            Assert.Null(proc.Game);
        }

        [Fact]
        public void SkipsEmptySlotsAndStopsAtTheEndOfTheData()
        {
            string path = Recording.Write(file("short.age3rec"), "yukon", false, 3,
                new[] { "Bob", "1", "", "3" }, new[] { "", "2", "XY", "4" }, new[] { "Eve", "2", "", "5" });
            var proc = new RecProcessor();

            Assert.True(proc.Process(path));
            // PlayerCount comes from the game part and counts the empty slot, while Players skips
            // it.
            Assert.Equal(3, proc.Game.PlayerCount);
            Assert.Equal(new[] { "Bob", "Eve" }, proc.Game.Players.Select(player => player.Name));
            // Eve keeps her own clan and civ, not the skipped slot's XY and 4.
            Assert.Equal("", proc.Game.Players[1].Clan);
            Assert.Equal("Dutch", detail(proc.Game.Players[1].Detail, "Civ"));
        }
    }
}
