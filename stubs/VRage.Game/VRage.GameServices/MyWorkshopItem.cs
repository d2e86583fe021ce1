// Engine stand-in: an item of the workshop: its texts, folder and the player's rating.
using System;

namespace VRage.GameServices
{
    public partial class MyWorkshopItem
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Folder { get; set; }
        public string ServiceName { get; set; }
        public float Score { get; set; }
        public int MyRating { get; set; }
        public DateTime TimeCreated { get; set; }
        public DateTime TimeUpdated { get; set; }

        public void Rate(bool positive) => MyRating = positive ? 1 : -1;

        public void ChangeRatingValue(bool positive) { }

        public void UpdateRating() { }

        public string GetItemUrl() => null;
    }
}
