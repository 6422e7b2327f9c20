/*
 * Holds one song's artist, title, album and price as plain settable properties, which the service
 * hands back in arrays.
 */
using System;

namespace MiTunes
{
    public class SongBean
    {
        public string Artist { get; set; }
        public string Title { get; set; }
        public string Album { get; set; }
        public double Price { get; set; }

        /// <summary>
        /// Leaves the strings null and the price zero.
        /// </summary>
        public SongBean()
        {
        }

        public SongBean(string artist, string title, string album, double price)
        {
            Artist = artist;
            Title = title;
            Album = album;
            Price = price;
        }
    }
}
