/*
 * Tests the song library service for seeded listing, filtering by artist, and adding songs,
 * including the failure text for a null artist. xUnit builds a new instance of this class for each
 * test, so every test gets its own service and its own culture setting.
 */
using System.Globalization;
using System.Linq;
using Xunit;

namespace MiTunes.Tests
{
    public class MiTunesServiceTests
    {
        private readonly MiTunesService service = new MiTunesService();

        public MiTunesServiceTests()
        {
            // the library is seeded under a comma-decimal culture; seed prices must still read 0.99
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        }

        [Fact]
        public void GetSongListReturnsSeededSongsOrderedByArtist()
        {
            // Entries named "Test Artist" are dropped so the check holds whether or not an added
            // song is visible here.
            string[] artists = service.getSongList().Select(s => s.Artist).Where(a => a != "Test Artist").ToArray();
            // The three Fergie entries compare equal by artist, so their order among themselves is
            // checked by the next test instead.
            Assert.Equal(new[] { "Chris Brown", "Fall Out Boy", "Fergie", "Fergie", "Fergie", "Nickelback", "Rihanna" }, artists);
        }

        [Fact]
        public void GetSongListByArtistReturnsOnlyThatArtist()
        {
            SongBean[] songs = service.getSongListByArtist("Fergie");
            Assert.Equal(new[] { "Big Girls Dont Cry", "Fergalicious", "Glamorous" }, songs.Select(s => s.Title));
            Assert.Equal("The Dutches", songs[0].Album);
            Assert.Equal(0.99, songs[0].Price);
            Assert.Empty(service.getSongListByArtist("Nobody"));
        }

        [Fact]
        public void AddSongShowsInBothListsAndRejectsNullArtist()
        {
            Assert.Equal("New song successfully added to library", service.addSong("Test Artist", "Song", "Album", 1.5));
            Assert.Contains(service.getSongList(), s => s.Artist == "Test Artist" && s.Title == "Song");
            SongBean added = Assert.Single(service.getSongListByArtist("Test Artist"));
            Assert.Equal(1.5, added.Price);

            int count = service.getSongList().Length;
            // A null artist must come back as the error message rather than an exception.
            Assert.StartsWith("Could not add new song - exception occurred:", service.addSong(null, "Song", "Album", 1.5));
            // The unchanged count shows the failed add left no partial entry.
            Assert.Equal(count, service.getSongList().Length);
        }
    }
}
