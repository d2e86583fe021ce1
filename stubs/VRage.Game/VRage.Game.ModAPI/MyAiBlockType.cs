// Engine stand-in: the kinds of AI block a grid may hold (the game's files name each kind in several ways).
namespace VRage.Game.ModAPI
{
    public enum MyAiBlockType
    {
        Movement, Basic, Offensive, Defensive, Recorder,
        MOVEMENT = Movement, MOVEMENT_CONTROL = Movement, FLIGHT_BLOCK = Movement, FlightBlock = Movement, MovementBlock = Movement, Autopilot = Movement,
        BASIC = Basic, CONTACT = Basic,
        Combat = Offensive, WEAPONS = Offensive, TARGET = Offensive, Attack = Offensive, AgileScatter = Offensive, Approach = Offensive, Default = Offensive,
        DEFENSIVE = Defensive,
    }
}
