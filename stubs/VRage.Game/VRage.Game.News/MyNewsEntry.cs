// Engine stand-in: an entry of the game's news feed.
namespace VRage.Game.News
{
    public partial class MyNewsEntry
    {
        public string Title { get; set; }
        public string Date { get; set; }
        public string Text { get; set; }
    }
}
