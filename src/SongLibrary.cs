/*
 * Keeps an in-memory song catalogue grouped by artist, shared by the whole process as one lazily
 * created instance. getInstance creates it under a static lock, and creation seeds it from the
 * built-in colon-separated entries through the string parser, which builds SongBean objects and
 * hands them to the public addSong. All reads and writes of the artist map happen under
 * libraryLock, and readers return new lists rather than the stored ones. Errors go to the console
 * and become empty results, except in the public addSong, which lets them reach its caller.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace MiTunes
{
    public class SongLibrary
    {
        /// <summary>
        /// Set once, under instanceLock, by getInstance, and then shared by every caller.
        /// </summary>
        private static SongLibrary instance = null;

        private static readonly object instanceLock = new object();

        private readonly object libraryLock = new object();

        /// <summary>
        /// Seed entries in the form artist:title:album:price, parsed by loaddata when the instance
        /// is first created.
        /// </summary>
        private string[] songs = { 
            "Fergie:Big Girls Dont Cry:The Dutches:0.99",
            "Fergie:Fergalicious:The Dutches:0.99",
            "Fergie:Glamorous:The Dutches:0.99",
            "Rihanna:Dont Stop The Music:Good girl gone bad:0.99",
            "Chris Brown:With You:Exclusive:0.99",
            "Fall Out Boy:This aint a scene:Infinity on High:0.99",
            "Nickelback:Savin Me:All the Right Reasons:0.99"
       };


        /// <summary>
        /// Maps each artist to that artist's songs in the order they were added. Keys stay sorted
        /// by the default string comparer, which sets the order getSongList returns.
        /// </summary>
        private SortedDictionary<string, List<SongBean>> songLibrary;

        private SongLibrary()
        {
            songLibrary = new SortedDictionary<string, List<SongBean>>();
        }

        /// <summary>
        /// Called only from getInstance while instanceLock is held, so seeding runs once. Seeding
        /// then takes libraryLock inside it, so the lock order is instanceLock before libraryLock.
        /// </summary>
        private static SongLibrary createInstance()
        {
            if (instance == null)
            {
                instance = new SongLibrary();
                instance.loaddata();
            }
            return instance;
        }

        /// <summary>
        /// A bad entry is reported inside addSong(string), so the entries after it still load.
        /// </summary>
        private void loaddata()
        {
            try
            {
                for (int i = 0; i < songs.Length; i++)
                {
                    addSong(songs[i]);
                }
            }
            catch (Exception exp) {
                Console.WriteLine(exp.Message);
            }
        }


        private void addSong(String songData) {
            try{
                // parse string songData to format: artist:title:album:price
                char[] delimiter = { ':' };
                String[] songAttributes = songData.Split(delimiter);
                // Lines with fewer than four fields are skipped. Extra fields are ignored, so a
                // colon inside a title shifts the columns.
                if (songAttributes.Length < 4)
                {
                    Console.WriteLine("Invalid line format");
                    return;
                }
                // If parsing fails, the price stays 0 and the song is still added. With the
                // invariant culture, "0.99" parses to 0.99 on a server of any culture.
                double price = 0;
                try
                {
                    price = Double.Parse(songAttributes[3], System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception) {
                    Console.WriteLine("Invalid price format");
                }
                SongBean sb = new SongBean(songAttributes[0], songAttributes[1], songAttributes[2], price);
                addSong(sb);
            }
            catch (Exception e) {
                Console.WriteLine(e.Message);
            }
        }

        public List<SongBean> getSongListByArtist(String artist) {
            List<SongBean> songList = new List<SongBean>();
            
            try
            {
                lock (libraryLock)
                {
                    // An unknown artist throws KeyNotFoundException and a null one throws
                    // ArgumentNullException. Both are caught below, and the empty list is
                    // returned. A known artist yields a copy, so callers cannot change the stored
                    // list.
                    songList = new List<SongBean>(songLibrary[artist]);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return songList;
        }

        public List<SongBean> getSongList() {
            List<SongBean> songList = new List<SongBean>();

            try
            {
                lock (libraryLock)
                {
                    // Flattens artists in key order, with each artist's songs in the order they
                    // were added.
                    foreach (KeyValuePair<string, List<SongBean>> kvp in songLibrary)
                    {
                        foreach (SongBean sb in kvp.Value) {
                            songList.Add(sb);
                        }

                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
       
            return songList;
        }


        public void addSong(SongBean sb) {
            lock (libraryLock)
            {
                // see if an entry already exists for the artist -- if yes, get it
                List<SongBean> songsForArtist = null;
                try
                {
                    // Unlike in the readers, a null sb or a null Artist throws out of this method
                    // to the caller.
                    songsForArtist = songLibrary[sb.Artist];
                }
                catch (KeyNotFoundException)
                {
                    // no entry for sb.Artist
                    // create a new empty list corresponding to this Artist
                    songsForArtist = new List<SongBean>();
                }
                // add new song bean
                songsForArtist.Add(sb);
                // This stores a newly created list. An existing list is stored back under the same
                // key.
                songLibrary[sb.Artist] = songsForArtist;
            }

        }

        public static SongLibrary getInstance()
        {
            // The lock makes the null check and the creation atomic, so concurrent first calls get
            // one instance.
            lock (instanceLock)
            {
                if (instance == null)
                {
                    instance = createInstance();
                }
                return instance;
            }

        }

    }
    
}
