// Engine stand-in: a filter of inventory items: the ids and builder types it lists, as a whitelist or a blacklist.
using System.Collections.Generic;
using VRage.Game;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Game
{
    public partial class MyInventoryConstraint
    {
        public MyInventoryConstraint(MyStringId description, string icon = null, bool whitelist = true)
            : this(description.String, icon, whitelist)
        {
        }

        public MyInventoryConstraint(string description, string icon = null, bool whitelist = true)
        {
            Description = description;
            Icon = icon;
            IsWhitelist = whitelist;
        }

        public string Description { get; }

        public string Icon { get; }

        public bool IsWhitelist { get; }

        public HashSet<MyDefinitionId> ConstrainedIds { get; } = new HashSet<MyDefinitionId>();

        public HashSet<MyObjectBuilderType> ConstrainedTypes { get; } = new HashSet<MyObjectBuilderType>();

        public MyInventoryConstraint Add(MyDefinitionId id)
        {
            ConstrainedIds.Add(id);
            return this;
        }

        public MyInventoryConstraint AddObjectBuilderType(MyObjectBuilderType type)
        {
            ConstrainedTypes.Add(type);
            return this;
        }
    }
}
