// Engine stand-in: a colour as definitions write it (bytes R, G, B, A).
using System.Xml.Serialization;
using VRageMath;

namespace VRage.Game
{
    public partial struct ColorDefinitionRGBA
    {
        [XmlAttribute] public byte R;
        [XmlAttribute] public byte G;
        [XmlAttribute] public byte B;
        [XmlAttribute] public byte A;

        public static implicit operator Color(ColorDefinitionRGBA color) => new Color(color.R, color.G, color.B, color.A);
    }
}
