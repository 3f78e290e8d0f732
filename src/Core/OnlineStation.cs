/*
 * Record of one internet radio station from a search: numeric id, name, genre and the title
 * currently playing, all set once in the constructor. ToString returns the name, so lists that
 * display the object show the station name.
 */
namespace SmartPlay.Core
{
    public class OnlineStation
    {
        private int id;
        private string name = "";
        private string curPlaying = "";
        private string genre = "";

        public OnlineStation(int id, string name, string genre, string curPlaying)
        {
            this.id = id;
            this.name = name;
            this.genre = genre;
            this.curPlaying = curPlaying;
        }

        public int Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        public string Genre
        {
            get { return genre; }
        }

        public string CurPlaying
        {
            get { return curPlaying; }
        }

        public override string ToString()
        {
            return this.name;
        }
    }
}
