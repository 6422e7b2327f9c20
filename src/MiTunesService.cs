/*
 * Exposes the shared song library as SOAP web methods: two queries that return the library's lists
 * as arrays, and one that builds a SongBean from its arguments and stores it. Each call goes
 * through SongLibrary.getInstance, so the first request in the process also seeds the library.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace MiTunes
{
    [WebService(Namespace = "http://www.songstore.example/gi/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class MiTunesService : System.Web.Services.WebService
    {

        [WebMethod]
        public SongBean [] getSongList() {
            return SongLibrary.getInstance().getSongList().ToArray();
        }

        [WebMethod]
        public SongBean[] getSongListByArtist(string artist)
        {
            return SongLibrary.getInstance().getSongListByArtist(artist).ToArray();
        }

        [WebMethod]
        public String addSong(string artist, string title, string album, double price)
        {
            SongBean sb = new SongBean(artist, title, album, price);
            String resultStr = "";

            try
            {
                SongLibrary.getInstance().addSong(sb);
                resultStr = "New song successfully added to library";
            }
            catch (Exception e)
            {
                // Failures from the library, such as a null artist rejected as a map key, come
                // back to the client as this message instead of as a fault.
                resultStr = "Could not add new song - exception occurred:" + e.Message; 
            }
            return resultStr;
        }

    }
}
