// Engine stand-in: a model the generated views bind to; plain properties.
using EmptyKeys.UserInterface.Media.Imaging;
using System;
using System.Collections.Generic;

namespace Sandbox.Game.Screens.Models
{
    public partial class MyWorkshopItemModel
    {
        public ulong NumSubscriptions { get; set; }
        public List<BitmapImage> Rating { get; set; }
        public DateTime TimeCreated { get; set; }
    }
}
