// Engine stand-in: the base of definitions (the game's data, loaded from the definitions file).
using VRage.ObjectBuilders;
using VRage.Utils;

namespace VRage.Game
{
    public class MyDefinitionBase
    {
        public MyDefinitionId Id;

        public string DisplayNameText;

        public string DescriptionText;

        public bool Enabled = true;

        public bool Public = true;

        /// <summary>Called by the host (MyDefinitionManager) for the builder the definition is loaded from.</summary>
        public void InitFromBuilder(MyObjectBuilder_DefinitionBase builder) => Init(builder);

        protected virtual void Init(MyObjectBuilder_DefinitionBase builder)
        {
            Id = builder.Id;
            DisplayNameText = builder.DisplayName;
            DescriptionText = builder.Description;
            Enabled = builder.Enabled;
            Public = builder.Public;
        }

        public virtual MyObjectBuilder_DefinitionBase GetObjectBuilder()
        {
            var builder = (MyObjectBuilder_DefinitionBase)MyObjectBuilderSerializer.CreateNewObject(
                VRage.Game.Definitions.MyDefinitionTypeAttribute.GetBuilderType(GetType()) ?? typeof(MyObjectBuilder_DefinitionBase));
            builder.Id = Id;
            builder.DisplayName = DisplayNameText;
            builder.Description = DescriptionText;
            builder.Enabled = Enabled;
            builder.Public = Public;
            return builder;
        }

        public override string ToString() => Id.ToString();

        public MyStringId? DisplayNameEnum;
    }
}
