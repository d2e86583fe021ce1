/*
 * Holds the saved state of a searchlight block as plain fields that protobuf-net and XmlSerializer
 * can write and read, on top of the state it inherits from MyObjectBuilder_FunctionalBlock. Each
 * field has a ProtoMember tag that identifies it in the binary stream, and many also have a
 * DefaultValue that matches their initializer, so a newly created builder already holds the
 * declared defaults. Beside the fields sits one nested accessor class per field. Each accessor
 * implements IMemberAccessor with a Get and a Set that take the owner by reference and move the
 * value across unchanged. Beyond these defaults the class holds no logic, and it never checks the
 * values stored in it.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRage.Utils;
using MyStringHash = VRage.Utils.MyStringHash;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// ProtoContract makes the class serializable by protobuf-net through its tag numbers.
    /// XmlSerializerAssembly names a prebuilt assembly in which to look for the XML serializer.
    /// MyObjectBuilderDefinition marks the type as a VRage object builder, with both of its
    /// arguments left null.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_Searchlight : MyObjectBuilder_FunctionalBlock
    {
        /// <summary>
        /// Radius starts at -1, the same value its DefaultValue declares. XmlSerializer leaves out
        /// any field whose value equals its DefaultValue, so a radius still at -1 is not written to
        /// XML. When the XML is read back, the initializer restores -1.
        /// </summary>
        [DefaultValue(-1f)]
        [ProtoMember(1)]
        public float Radius = -1f;
        /// <summary>
        /// Uses the same -1 pattern as Radius: it is initialized to -1, declared as -1, and left
        /// out of the XML while it still holds that value.
        /// </summary>
        [DefaultValue(-1f)]
        [ProtoMember(4)]
        public float ReflectorRadius = -1f;
        /// <summary>
        /// The four colour channels each start at 1 and each declare 1 as their default. A builder
        /// that is never changed therefore holds 1 in every channel and writes none of them to XML.
        /// </summary>
        [DefaultValue(1f)]
        [ProtoMember(7)]
        public float ColorRed = 1f;
        [DefaultValue(1f)]
        [ProtoMember(10)]
        public float ColorGreen = 1f;
        [DefaultValue(1f)]
        [ProtoMember(13)]
        public float ColorBlue = 1f;
        [DefaultValue(1f)]
        [ProtoMember(16)]
        public float ColorAlpha = 1f;
        /// <summary>
        /// Falloff, Intensity, the three blink values and Offset follow the -1 pattern of Radius.
        /// Their tags run from 19 to 34 in steps of 3. Each tag number must stay fixed, because
        /// renumbering a member makes binary data written earlier load into the wrong field or be
        /// skipped.
        /// </summary>
        [DefaultValue(-1f)]
        [ProtoMember(19)]
        public float Falloff = -1f;
        [DefaultValue(-1f)]
        [ProtoMember(22)]
        public float Intensity = -1f;
        [DefaultValue(-1f)]
        [ProtoMember(25)]
        public float BlinkIntervalSeconds = -1f;
        /// <summary>
        /// The field is spelled BlinkLenght. XmlSerializer uses the field name as the element name,
        /// so renaming the field would stop existing XML from filling it.
        /// </summary>
        [DefaultValue(-1f)]
        [ProtoMember(28)]
        public float BlinkLenght = -1f;
        [DefaultValue(-1f)]
        [ProtoMember(31)]
        public float BlinkOffset = -1f;
        [DefaultValue(-1f)]
        [ProtoMember(34)]
        public float Offset = -1f;
        /// <summary>
        /// The field is nullable, so "no id" is a state distinct from an id of 0. It has no
        /// initializer and starts as null.
        /// </summary>
        [ProtoMember(37)]
        public long? PreviousControlledEntityId;
        /// <summary>
        /// RotationSpeed starts at -1 like the fields above but has no DefaultValue. XmlSerializer
        /// therefore writes it even when it still holds -1.
        /// </summary>
        [ProtoMember(39)]
        public float RotationSpeed = -1f;
        /// <summary>
        /// Rotation and Elevation have no initializer, so both start at 0.
        /// </summary>
        [ProtoMember(41)]
        public float Rotation;
        [ProtoMember(43)]
        public float Elevation;
        /// <summary>
        /// TargetCharacters starts as true but, unlike TargetLocking below, declares no
        /// DefaultValue. XmlSerializer therefore writes it whether it is true or false.
        /// </summary>
        [ProtoMember(45)]
        public bool TargetCharacters = true;

        /// <summary>
        /// Tags only need to be unique within this class, so the jump from 45 to 55 is allowed.
        /// Because of DefaultValue(true), XmlSerializer writes this field only when it is false.
        /// </summary>
        [ProtoMember(55)]
        [DefaultValue(true)]
        public bool TargetLocking = true;
        /// <summary>
        /// Flags starts as a new instance, so a builder created in code has non-null Flags unless a
        /// caller assigns null through the field or FlagsAccessor. The VRage Serialize attribute
        /// carries the Nullable flag for this member.
        /// </summary>
        [Serialize(MyObjectFlags.Nullable)]
        [ProtoMember(57)]
        public MyObjectBuilder_TargetingFlags Flags = new MyObjectBuilder_TargetingFlags();
        /// <summary>
        /// Range starts at 2000 and has no DefaultValue, so XmlSerializer always writes it.
        /// </summary>
        [ProtoMember(61)]
        public float Range = 2000f;
        /// <summary>
        /// TargetingGroup starts as MyStringHash.NullOrEmpty rather than as an uninitialized hash.
        /// </summary>
        [ProtoMember(63)]
        public MyStringHash TargetingGroup = MyStringHash.NullOrEmpty;
        /// <summary>
        /// Target is a non-nullable long with no initializer, so it holds 0 until something sets
        /// it.
        /// </summary>
        [ProtoMember(65)]
        public long Target;

        /// <summary>
        /// IsPotentialTarget has no initializer and starts as false.
        /// </summary>
        [ProtoMember(67)]
        public bool IsPotentialTarget;

        /// <summary>
        /// EnableIdleRotation and the PreviousIdleRotationState field below both start as true, and
        /// neither declares a DefaultValue.
        /// </summary>
        [ProtoMember(69)]
        public bool EnableIdleRotation = true;

        [ProtoMember(71)]
        public bool PreviousIdleRotationState = true;

        /// <summary>
        /// Each accessor pairs with one field. Set copies the incoming value into the owner's
        /// field, and Get copies the field into the out parameter. The owner is passed by ref and
        /// the value by in, yet neither method replaces the owner or checks the value, so any
        /// float, including -1 or NaN, is stored exactly as given.
        /// </summary>
        protected class RadiusAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            /// <summary>
            /// AggressiveInlining asks the JIT to inline this one-line method into its caller.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.Radius = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.Radius;
            }
        }
        /// <summary>
        /// Reads and writes ReflectorRadius with no range check, the same way RadiusAccessor
        /// handles Radius.
        /// </summary>
        protected class ReflectorRadiusAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.ReflectorRadius = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.ReflectorRadius;
            }
        }
        /// <summary>
        /// The four colour accessors treat each channel on its own. Setting one channel leaves the
        /// other three as they were.
        /// </summary>
        protected class ColorRedAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.ColorRed = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.ColorRed;
            }
        }
        protected class ColorGreenAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.ColorGreen = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.ColorGreen;
            }
        }
        protected class ColorBlueAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.ColorBlue = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.ColorBlue;
            }
        }
        protected class ColorAlphaAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.ColorAlpha = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.ColorAlpha;
            }
        }
        /// <summary>
        /// Gives direct access to Falloff. A value stored here is written to XML only when it is
        /// not -1.
        /// </summary>
        protected class FalloffAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.Falloff = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.Falloff;
            }
        }
        protected class IntensityAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.Intensity = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.Intensity;
            }
        }
        /// <summary>
        /// Reads and writes BlinkIntervalSeconds in its stored unit, with no conversion.
        /// </summary>
        protected class BlinkIntervalSecondsAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.BlinkIntervalSeconds = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.BlinkIntervalSeconds;
            }
        }
        /// <summary>
        /// Works on the field under its BlinkLenght spelling. If the field is renamed, this class
        /// must be changed to match.
        /// </summary>
        protected class BlinkLenghtAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.BlinkLenght = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.BlinkLenght;
            }
        }
        protected class BlinkOffsetAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.BlinkOffset = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.BlinkOffset;
            }
        }
        /// <summary>
        /// Reads and writes Offset, which is separate from BlinkOffset above.
        /// </summary>
        protected class OffsetAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.Offset = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.Offset;
            }
        }
        /// <summary>
        /// Works on long?, so calling Set with null clears the stored id, and Get reports null when
        /// no id is held.
        /// </summary>
        protected class PreviousControlledEntityIdAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, long?>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in long? value)
            {
                owner.PreviousControlledEntityId = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out long? value)
            {
                value = owner.PreviousControlledEntityId;
            }
        }
        /// <summary>
        /// Reads and writes RotationSpeed. A value of -1 passes through as is, even though
        /// XmlSerializer still writes it.
        /// </summary>
        protected class RotationSpeedAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.RotationSpeed = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.RotationSpeed;
            }
        }
        /// <summary>
        /// Reads and writes Rotation alone. Elevation has its own accessor below.
        /// </summary>
        protected class RotationAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.Rotation = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.Rotation;
            }
        }
        protected class ElevationAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.Elevation = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.Elevation;
            }
        }
        /// <summary>
        /// Sets TargetCharacters independently of TargetLocking and Flags. Nothing here keeps these
        /// three consistent with each other.
        /// </summary>
        protected class TargetCharactersAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, bool>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in bool value)
            {
                owner.TargetCharacters = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out bool value)
            {
                value = owner.TargetCharacters;
            }
        }
        protected class TargetLockingAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, bool>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in bool value)
            {
                owner.TargetLocking = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out bool value)
            {
                value = owner.TargetLocking;
            }
        }
        /// <summary>
        /// Set stores whatever value it receives, null included, and replaces the instance the
        /// field initializer created.
        /// </summary>
        protected class FlagsAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, MyObjectBuilder_TargetingFlags>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in MyObjectBuilder_TargetingFlags value)
            {
                owner.Flags = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out MyObjectBuilder_TargetingFlags value)
            {
                value = owner.Flags;
            }
        }
        /// <summary>
        /// Range accepts any float here, including 0 or a negative number, with no clamp.
        /// </summary>
        protected class RangeAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, float>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in float value)
            {
                owner.Range = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out float value)
            {
                value = owner.Range;
            }
        }
        /// <summary>
        /// Passes the MyStringHash through as is, by in on Set and by out on Get.
        /// </summary>
        protected class TargetingGroupAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, MyStringHash>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in MyStringHash value)
            {
                owner.TargetingGroup = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out MyStringHash value)
            {
                value = owner.TargetingGroup;
            }
        }
        /// <summary>
        /// Moves the long target id unchanged. A value of 0 is stored the same as any other.
        /// </summary>
        protected class TargetAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, long>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in long value)
            {
                owner.Target = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out long value)
            {
                value = owner.Target;
            }
        }

        /// <summary>
        /// Reads and writes IsPotentialTarget, which starts as false.
        /// </summary>
        protected class IsPotentialTargetAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, bool>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in bool value)
            {
                owner.IsPotentialTarget = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out bool value)
            {
                value = owner.IsPotentialTarget;
            }
        }

        /// <summary>
        /// Reads and writes EnableIdleRotation, separately from the PreviousIdleRotationState
        /// field.
        /// </summary>
        protected class EnableIdleRotationAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, bool>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in bool value)
            {
                owner.EnableIdleRotation = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out bool value)
            {
                value = owner.EnableIdleRotation;
            }
        }

        /// <summary>
        /// Last accessor in the class. Like the others, it moves its bool unchanged and does not
        /// update any related field.
        /// </summary>
        protected class PreviousIdleRotationStateAccessor : IMemberAccessor<MyObjectBuilder_Searchlight, bool>
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_Searchlight owner, in bool value)
            {
                owner.PreviousIdleRotationState = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_Searchlight owner, out bool value)
            {
                value = owner.PreviousIdleRotationState;
            }
        }
    }
}
